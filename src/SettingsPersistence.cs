/*
 * Saves and loads the settings in Config through a JSON file beside the executing assembly, using
 * reflection over Config's public static fields. Save writes one JSON object keyed by field name.
 * Load accepts a file only when its keys match those fields one for one, then converts each value
 * back to the field's type and assigns it. Both methods return false on any failure and report it
 * by logging or, when access is denied, by an error box.
 */
using Newtonsoft.Json;

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using Timer;

public static class SettingsPersistence
{
    /// <summary>
    /// Fixed once at type initialization from the assembly's folder; both SaveSettings and
    /// LoadSettings use it.
    /// </summary>
    public static string SettingsPath = Path.Combine(Path.GetDirectoryName
        (Assembly.GetExecutingAssembly().Location), StringResources.DecodeString(633373476));

    /// <summary>
    /// Serializes Config
    /// </summary>
    public static bool SaveSettings()
    {
        try
        {
            // Only public static fields without InvisibleSetting are collected; LoadSettings must
            // pick the same set, or the count check fails.
            FieldInfo[] fields = typeof(Config).GetFields(BindingFlags.Static
                | BindingFlags.Public).Where(field => field.CustomAttributes.
                Where(prop => prop.AttributeType == typeof(Config.InvisibleSettingAttribute))
                .Count() == 0).ToArray();

            // Keys are field names, so the JSON object gets one property per saved field, in
            // reflection order.
            var keyValuePairs = new Dictionary<object, object>();
            foreach (var field in fields)
            {
                keyValuePairs.Add(field.Name, field.GetValue(null));
            }

            // CreateText replaces any existing file, and using closes the file even when writing
            // throws.
            using (StreamWriter file = File.CreateText(SettingsPath))
            {
                file.Write(JsonConvert.SerializeObject(keyValuePairs, Formatting.Indented));
            }
        }
        catch (Exception e)
        {
            Program.LogException(e);
            if (e is UnauthorizedAccessException)
            {
                MessageBox.Show(StringResources.DecodeString(633373464) + e.Message
                    + StringResources.DecodeString(633373565), StringResources.DecodeString(633373602),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                Program.LogException(e);
            }

            return false;
        }

        // Returns true only after the whole JSON text has been written; every caught failure
        // returns false.
        return true;
    }

    /// <summary>
    /// Deserializes Config
    /// </summary>
    public static bool LoadSettings()
    {
        try
        {
            // A missing file is not logged; it returns false and Config keeps its current values.
            if (!File.Exists(SettingsPath))
            {
                return false;
            }

            FieldInfo[] fields = typeof(Config).GetFields(BindingFlags.Static | BindingFlags.Public);
            fields = fields.Where(field => field.CustomAttributes
                                         .Where(prop => prop.AttributeType == 
                                         typeof(Config.InvisibleSettingAttribute))
                                         .Count() == 0).ToArray();

            // With object values, Json.NET yields primitives such as long for numbers and JObject
            // for nested objects like Hotkey or Rectangle. A file holding only null gives null
            // here, the Count access throws, and the catch returns false.
            var deserializedObject = JsonConvert.DeserializeObject<Dictionary<object, object>>
                (File.ReadAllText(SettingsPath));

            // If the count differs or a field's key is missing, nothing is applied, so a file from
            // a build with other fields is ignored as a whole.
            if (deserializedObject.Count != fields.Length || fields.Any(field => !deserializedObject.ContainsKey(field.Name)))
            {
                return false;
            }

            foreach (var field in fields)
            {
                // Each value is round-tripped through JSON to convert the loosely typed value back
                // to the field's declared type.
                var deserialized = JsonConvert.DeserializeObject(JsonConvert.
                    SerializeObject(deserializedObject[field.Name]), field.FieldType);
                // Example: the stored 21 for NbIntervalTimer comes back as long 21, is written as
                // "21" and read as int 21. Fields are set one at a time, so an exception partway
                // leaves earlier fields already changed when false is returned.
                field.SetValue(null, deserialized);
            }
        }
        catch (Exception e)
        {
            if (e is UnauthorizedAccessException)
            {
                MessageBox.Show(StringResources.DecodeString(633373464) + e.Message + StringResources.DecodeString(633373565),
                    StringResources.DecodeString(633373602), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                Program.LogException(e);
            }

            return false;
        }

        return true;
    }
}
