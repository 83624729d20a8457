/*
 * Spins its object at RotationSpeed per second by adding the frame-scaled amount to its rotation
 * each update.
 */
using VikingEngine;

namespace Game
{
    class RotatingComponent : Component, IScriptable
    {
        public float RotationSpeed { get; set; }

        public void Update()
        {
            gameObject.Transform.Rotation += RotationSpeed * Engine.DeltaTime;
        }

        public void Start()
        {
        }

        public void Removed()
        {
        }
    }
}
