using System;
using System.Collections.Generic;
using System.IO;
using FontStashSharp;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace VikingEngine
{
    /// <summary>
    /// Loads content from plain files under the Content folder: pictures from .png, sounds from
    /// .wav and fonts from .ttf. Each file is read once and kept.
    /// </summary>
    public class ContentLoader
    {
        private static readonly Dictionary<Type, string> extensions = new Dictionary<Type, string>
        {
            { typeof(Texture2D), ".png" },
            { typeof(SoundEffect), ".wav" },
            { typeof(FontSystem), ".ttf" }
        };

        private readonly IServiceProvider services;
        private readonly Dictionary<string, object> loaded = new Dictionary<string, object>();

        public string RootDirectory { get; }

        public ContentLoader(IServiceProvider services, string rootDirectory)
        {
            this.services = services;
            RootDirectory = rootDirectory;
        }

        /// <summary>
        /// True when a picture, sound or font of that name is there.
        /// </summary>
        public bool Exists(string name)
        {
            foreach (string extension in extensions.Values)
            {
                if (File.Exists(GetPath(name, extension)))
                {
                    return true;
                }
            }
            return false;
        }

        public T Load<T>(string name)
        {
            string key = typeof(T).Name + ":" + name;
            if (loaded.TryGetValue(key, out object asset))
            {
                return (T)asset;
            }

            string path = GetPath(name, extensions[typeof(T)]);
            if (typeof(T) == typeof(FontSystem))
            {
                FontSystem fontSystem = new FontSystem();
                fontSystem.AddFont(File.ReadAllBytes(path));
                asset = fontSystem;
            }
            else
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    if (typeof(T) == typeof(Texture2D))
                    {
                        IGraphicsDeviceService graphics = (IGraphicsDeviceService)services.GetService(typeof(IGraphicsDeviceService));
                        asset = Texture2D.FromStream(graphics.GraphicsDevice, stream);
                    }
                    else
                    {
                        asset = SoundEffect.FromStream(stream);
                    }
                }
            }
            loaded[key] = asset;
            return (T)asset;
        }

        private string GetPath(string name, string extension)
        {
            return Path.Combine(RootDirectory, name + extension);
        }
    }
}
