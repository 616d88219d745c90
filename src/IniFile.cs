/*
 * Keeps settings in memory as named sections of key-value pairs, read from the file once at
 * construction. A line is taken as a section header when it is bracketed, or as a key and value
 * when it holds "=". IniReadValue only looks up the pairs. IniWriteValue stores the pair, then
 * rewrites the whole file from memory.
 */
using System.Collections.Generic;
using System.IO;

namespace CalroDor
{
    /// <summary>
    /// The program's settings file: plain "[section]" and "key=value" lines, read once and written
    /// back whole on every change.
    /// </summary>
    public class IniFile
    {
        readonly string path;
        /// <summary>
        /// When a key appears twice in a section, the later line wins.
        /// </summary>
        readonly Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>();

        public IniFile(string _path)
        {
            path = _path;
            // With no file, all reads return "" until the first write creates it.
            if (!File.Exists(path))
                return;
            Dictionary<string, string> section = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    section = getSection(line.Substring(1, line.Length - 2));
                else if (section != null && line.Contains("="))
                    section[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            }
        }

        Dictionary<string, string> getSection(string name)
        {
            if (!sections.ContainsKey(name))
                sections[name] = new Dictionary<string, string>();
            return sections[name];
        }

        /// <summary>
        /// Returns "" for a missing section or key.
        /// </summary>
        public string IniReadValue(string section, string key)
        {
            string value;
            // Reading checks ContainsKey instead of calling getSection, so a lookup never adds an
            // empty section.
            if (sections.ContainsKey(section) && sections[section].TryGetValue(key, out value))
                return value;
            return "";
        }

        public void IniWriteValue(string section, string key, string value)
        {
            getSection(section)[key] = value;
            // Only sections and pairs are written back, so other lines from the original file are
            // lost.
            using (StreamWriter writer = new StreamWriter(path))
            {
                foreach (KeyValuePair<string, Dictionary<string, string>> s in sections)
                {
                    writer.WriteLine("[" + s.Key + "]");
                    foreach (KeyValuePair<string, string> kv in s.Value)
                        writer.WriteLine(kv.Key + "=" + kv.Value);
                }
            }
        }
    }
}
