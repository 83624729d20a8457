using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace VikingEngine
{
    /// <summary>
    /// Values kept by key in a file, so they are there again on the next run.
    /// </summary>
    public static class QuickSave
    {
        private static string filePath = Path.Combine(AppContext.BaseDirectory, "quicksave.json");
        private static Dictionary<string, string> values;

        /// <summary>
        /// Setting it reads the values from that file on the next use.
        /// </summary>
        public static string FilePath
        {
            get => filePath;
            set
            {
                filePath = value;
                values = null;
            }
        }

        public static T GetValue<T>(string key, T defaultValue)
        {
            if (!Values.TryGetValue(key, out string text))
            {
                return defaultValue;
            }
            return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
        }

        public static void SetValue<T>(string key, T value)
        {
            Values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
            File.WriteAllText(filePath, JsonSerializer.Serialize(values));
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(filePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(filePath))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }
    }
}
