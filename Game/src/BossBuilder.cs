using Microsoft.Xna.Framework;
using VikingEngine;

namespace Game{
    /// <summary>
    /// The boss, named "boss", standing by the gun.
    /// </summary>
    class BossBuilder : GameObjectBuilder{
        public BossBuilder(){
            Name = "boss";
            Transform.Size = new Vector2(1.2f, 2.4f);
            AddSprite("Sprites/Cinematics/Boss/boss", (int)GameObjectLayers.Characters);
        }
    }
}
