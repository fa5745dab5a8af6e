/*
 * Keeps one player-data field as a JSON object in memory. It is loaded once, from <field>.json
 * under persistentDataPath if that file exists, otherwise from that field's section of the bundled
 * Config/ValueData defaults. Sets change only memory. commitChange writes the whole object back,
 * so the defaults become the saved file on the first commit.
 */
using System.Collections.Generic;
using System.IO;
using BDFramework.ResourceMgr;
using LitJson;
using UnityEngine;

namespace DistortionMission
{
    /// <summary>
    /// One field of the player's data: read from its saved file, else from the defaults in Config/ValueData.
    /// </summary>
    public class ValueData : IValueData
    {
        private readonly string savePath;
        private readonly JsonData data;

        public ValueData(ValueDataEnum field)
        {
            // For example, GameInfo maps to <persistentDataPath>/GameInfo.json.
            savePath = Path.Combine(Application.persistentDataPath, field + ".json");
            if (File.Exists(savePath))
            {
                data = JsonMapper.ToObject(File.ReadAllText(savePath));
            }
            else
            {
                data = JsonMapper.ToObject(BResources.Load<TextAsset>("Config/ValueData", LoadPathType.Bridle).text)[field.ToString()];
            }
        }

        public ValueDataResult getValue(string key)
        {
            var value = data[key];
            var result = new ValueDataResult();
            // An array fills only multipleResult and anything else fills only singleResult, so
            // callers must know which the key holds. For example, ["a","b"] gives a two-item list.
            if (value.IsArray)
            {
                result.multipleResult = JsonMapper.ToObject<List<string>>(value.ToJson());
            }
            else
            {
                result.singleResult = value.ToString();
            }
            return result;
        }

        public void setValue(string key, string value)
        {
            data[key] = value;
        }

        public void setValue(string key, List<string> value)
        {
            // Round-trips through JSON text to turn the list into a JsonData array.
            data[key] = JsonMapper.ToObject(JsonMapper.ToJson(value));
        }

        public void commitChange()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(savePath));
            File.WriteAllText(savePath, data.ToJson());
        }
    }
}
