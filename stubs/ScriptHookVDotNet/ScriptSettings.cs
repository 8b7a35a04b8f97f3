// Stand-in for GTA.ScriptSettings of the game's script host (ScriptHookVDotNet, v2 API): a real INI file whose
// sections and keys compare without case; a path with backslashes is found too.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace GTA
{
    public sealed class ScriptSettings
    {
        readonly string path;
        readonly Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        ScriptSettings(string path)
        {
            this.path = path;
        }

        /// <summary>The settings in the file; a missing file gives empty settings.</summary>
        public static ScriptSettings Load(string filename)
        {
            var settings = new ScriptSettings(filename.Replace('\\', Path.DirectorySeparatorChar));
            if (!File.Exists(settings.path))
            {
                return settings;
            }
            string section = "";
            foreach (string raw in File.ReadAllLines(settings.path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = line.Substring(1, line.Length - 2).Trim();
                }
                else if (line.Contains("=") && !line.StartsWith(";"))
                {
                    int equals = line.IndexOf('=');
                    settings.Section(section)[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            }
            return settings;
        }

        Dictionary<string, string> Section(string name)
        {
            Dictionary<string, string> section;
            if (!sections.TryGetValue(name, out section))
            {
                section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                sections[name] = section;
            }
            return section;
        }

        public T GetValue<T>(string section, string name, T defaultvalue)
        {
            string value;
            if (!Section(section).TryGetValue(name, out value))
            {
                return defaultvalue;
            }
            try
            {
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
            }
            catch (Exception)
            {
                return defaultvalue;
            }
        }

        public void SetValue<T>(string section, string name, T value)
        {
            Section(section)[name] = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public bool Save()
        {
            var text = new StringBuilder();
            foreach (var section in sections)
            {
                if (section.Value.Count == 0)
                {
                    continue;
                }
                text.AppendLine("[" + section.Key + "]");
                foreach (var pair in section.Value)
                {
                    text.AppendLine(pair.Key + "=" + pair.Value);
                }
                text.AppendLine();
            }
            // A failed write throws here; the script host's Save catches it and returns false.
            File.WriteAllText(path, text.ToString());
            return true;
        }
    }
}
