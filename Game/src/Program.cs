/*
 * Entry point: starts the engine with a new GameWorld.
 */
using System;

using VikingEngine;

namespace Game{
    public static class Program{
        [STAThread]
        static void Main(){
            Engine.LetTheFunBegin(new GameWorld());  
        }
    }
}
