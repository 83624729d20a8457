/*
 * Draw layers, cast to int; ShowSpeechBubble draws on Effects.
 */
namespace Game
{
    enum GameObjectLayers
    {
        Background = 0,
        Blocks = 1,
        Objects = 2,
        Characters = 3,
        Effects = 4,
        Player = 5
    }
}
