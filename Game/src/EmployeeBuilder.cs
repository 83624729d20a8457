using Microsoft.Xna.Framework;
using VikingEngine;

namespace Game{
    /// <summary>
    /// One of the boss's employees.
    /// </summary>
    class EmployeeBuilder : GameObjectBuilder{
        public EmployeeBuilder(){
            Transform.Size = new Vector2(1, 2);
            AddSprite("Sprites/Cinematics/Employee/employee", (int)GameObjectLayers.Characters);
        }
    }
}
