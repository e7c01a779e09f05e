/*
 * Saves any object as indented JSON text to a file, replacing its contents, and reads such a file
 * back into a requested type; file and parse errors reach the caller.
 */
using Newtonsoft.Json;
using System.IO;

namespace BridaVex.setup
{
    public class JsonObject
    {
        public static void SaveObjectToFile<T>(string filePath, T obj)
        {
            string json = JsonConvert.SerializeObject(obj, Formatting.Indented);
            File.WriteAllText(filePath, json);
        }
        public static T LoadObjectFromFile<T>(string filePath)
        {
            string json = File.ReadAllText(filePath);
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
