// Stand-in for the platform's log: writes "tag: message" lines to standard error.
using System;

namespace Tizen
{
    public static class Log
    {
        public static void Debug(string tag, string message) => Console.Error.WriteLine($"{tag}: {message}");
        public static void Info(string tag, string message) => Console.Error.WriteLine($"{tag}: {message}");
        public static void Error(string tag, string message) => Console.Error.WriteLine($"{tag}: {message}");
    }
}

namespace Tizen.Applications
{
    /// <summary>
    /// Stand-in for the platform's bundle: string items, encoded to JSON and decoded from it.
    /// </summary>
    public class Bundle
    {
        private readonly System.Collections.Generic.Dictionary<string, string> _items = new();

        public void AddItem(string key, string value) => _items.Add(key, value);

        public string Encode() => System.Text.Json.JsonSerializer.Serialize(_items);

        public static Bundle Decode(string bundleRaw)
        {
            var bundle = new Bundle();
            if (!string.IsNullOrEmpty(bundleRaw))
            {
                foreach (var item in System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.Dictionary<string, string>>(bundleRaw))
                {
                    bundle.AddItem(item.Key, item.Value);
                }
            }
            return bundle;
        }
    }
}
