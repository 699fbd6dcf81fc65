using System;
using System.IO;
using IniParser;
using IniParser.Model;

namespace PrivoVan
{
    /// <summary>
    /// Reads and writes keys of an ini file, such as the test parameters file. Sections and keys
    /// are matched without regard to case; a missing file, section or key reads as "".
    /// </summary>
    public class IniFile
    {
        private string path;

        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        private static FileIniDataParser Parser()
        {
            FileIniDataParser parser = new FileIniDataParser();
            parser.Parser.Configuration.CaseInsensitive = true;
            parser.Parser.Configuration.SkipInvalidLines = true;
            parser.Parser.Configuration.AllowDuplicateKeys = true;
            parser.Parser.Configuration.AllowDuplicateSections = true;
            return parser;
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            FileIniDataParser parser = Parser();
            IniData data = File.Exists(path) ? parser.ReadFile(path) : new IniData();
            data[Section][Key] = Value;
            parser.WriteFile(path, data);
        }

        public string IniReadValue(string Section, string Key)
        {
            if (!File.Exists(path))
                return "";
            string value = Parser().ReadFile(path)[Section][Key];
            return value == null ? "" : value;
        }
    }
}
