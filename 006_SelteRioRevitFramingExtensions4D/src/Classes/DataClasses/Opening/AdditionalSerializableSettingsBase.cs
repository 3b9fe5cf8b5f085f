using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.Opening
{
    /// <summary>
    /// Settings of any type, each kept under its key as the XML of its value, so the whole set
    /// serializes as plain text.
    /// </summary>
    public class AdditionalSerializableSettingsBase
    {
        public List<SerializedSetting> SerializedSettings { get; set; } = new List<SerializedSetting>();

        public void SetSerializedSetting<T>(string key, T value)
        {
            var writer = new StringWriter();
            new XmlSerializer(typeof(T)).Serialize(writer, value);
            SerializedSettings.RemoveAll(s => s.Key == key);
            SerializedSettings.Add(new SerializedSetting { Key = key, Value = writer.ToString() });
        }

        /// <summary>
        /// The value stored under the key; the type's default when there is none.
        /// </summary>
        public T GetSerializedSetting<T>(string key)
        {
            var setting = SerializedSettings.FirstOrDefault(s => s.Key == key);
            if (setting == null)
                return default;
            using var reader = new StringReader(setting.Value);
            return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }

    public class SerializedSetting
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
