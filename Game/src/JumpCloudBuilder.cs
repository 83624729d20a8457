/*
 * Builds the puff as a small sprite on the effects layer, with its JumpCloudBehaviour given a 0.4
 * second lifetime and a movement speed of 2.
 */
using Microsoft.Xna.Framework;
using VikingEngine;

namespace Game{
    /// <summary>
    /// A puff left behind by a jump.
    /// </summary>
    class JumpCloudBuilder : GameObjectBuilder{
        public JumpCloudBuilder(){
            Transform.Size = new Vector2(0.8f, 0.5f);
            AddSprite("Sprites/Game/jump_cloud", (int)GameObjectLayers.Effects);
            JumpCloudBehaviour jumpCloudBehaviour = AddComponent<JumpCloudBehaviour>();
            jumpCloudBehaviour.Lifetime = 0.4f;
            jumpCloudBehaviour.MovementSpeed = 2;
        }
    }
}
