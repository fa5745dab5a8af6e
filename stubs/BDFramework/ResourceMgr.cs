// Replacement for BDFramework's resource loader (BDFramework.ResourceMgr), written from its callers.
// Text assets are the JSON files under the Resources folder beside the program; any other asset
// (prefabs, sprites, clips) is engine art that is not here, so it is a blank placeholder named after
// its path.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace BDFramework.ResourceMgr
{
    public enum LoadPathType
    {
        Bridle,
    }

    public static class BResources
    {
        private static readonly Dictionary<string, TextAsset> textAssetMap = new Dictionary<string, TextAsset>();

        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path, LoadPathType loadPathType = LoadPathType.Bridle) where T : UnityEngine.Object, new()
        {
            if (typeof(T) != typeof(TextAsset))
            {
                return new T { name = path };
            }
            lock (textAssetMap)
            {
                if (!textAssetMap.ContainsKey(path))
                {
                    var file = Path.Combine(root, path + ".json");
                    if (!File.Exists(file))
                    {
                        BDebug.LogError("no resource " + path);
                        return null;
                    }
                    textAssetMap[path] = new TextAsset { name = path, text = File.ReadAllText(file) };
                }
                return textAssetMap[path] as T;
            }
        }

        public static void UnloadAsset(string path)
        {
            lock (textAssetMap)
            {
                textAssetMap.Remove(path);
            }
        }
    }
}
