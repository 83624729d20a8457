using VikingEngine;

namespace Game{
    /// <summary>
    /// King Levi, known to PlayerEasterEgg as "king_obberio".
    /// </summary>
    class KingLeviBuilder : GameObjectBuilder{
        public KingLeviBuilder(){
            Name = "king_obberio";
            AddTag("secret");
            AddSprite("Sprites/Game/king_levi", (int)GameObjectLayers.Objects);
            AddComponent<Collider>().isSolid = false;
        }
    }
}
