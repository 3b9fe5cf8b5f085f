using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using SelteRio.Utilities.AppDomainUtils;

namespace Ac.Mui
{
    /// <summary>
    /// Looks a string up by its code in the string table of the desired language
    /// (ConfigAppDomain.GetDesiredLanguage). A table is an embedded resource named
    /// "Strings.{language}.xml" of <c>&lt;string code="..."&gt;text&lt;/string&gt;</c> entries; the
    /// shared tables are in this assembly, and an assembly handed in is searched before them.
    /// When a code is found in none, the default comes back, else the code itself.
    /// </summary>
    public static class Localization
    {
        private static readonly ConcurrentDictionary<(Assembly, string), Dictionary<string, string>> Tables =
            new ConcurrentDictionary<(Assembly, string), Dictionary<string, string>>();

        public static string GetString(string code)
        {
            return GetString(code, null);
        }

        public static string GetString(string code, string defaultValue)
        {
            return GetString(null, code, defaultValue, null, false, false);
        }

        /// <summary>
        /// Looks in the given assembly's table first. A null language means the desired one.
        /// </summary>
        public static string GetString(Assembly assembly, string code, string defaultValue, string language, bool toUpper, bool trim)
        {
            string value = Find(assembly, code, language ?? ConfigAppDomain.GetDesiredLanguage())
                           ?? (string.IsNullOrEmpty(defaultValue) ? code : defaultValue);
            if (value != null && trim)
                value = value.Trim();
            return value != null && toUpper ? value.ToUpper() : value;
        }

        /// <summary>
        /// The found text is a format string whose placeholders take the arguments.
        /// </summary>
        public static string GetString(Assembly assembly, string code, object[] arguments, string language, string defaultValue, bool toUpper, bool trim)
        {
            string format = GetString(assembly, code, defaultValue, language, toUpper, trim);
            return arguments == null || arguments.Length == 0 ? format : string.Format(format, arguments);
        }

        /// <summary>
        /// Replaces the text of the container and of every control inside it whose text is a
        /// code found in the string table.
        /// </summary>
        public static void SetControlsText(System.Windows.Forms.Control container)
        {
            string language = ConfigAppDomain.GetDesiredLanguage();
            string text = Find(null, container.Text, language);
            if (text != null)
                container.Text = text;
            foreach (System.Windows.Forms.Control control in container.Controls)
                SetControlsText(control);
        }

        private static string Find(Assembly assembly, string code, string language)
        {
            if (string.IsNullOrEmpty(code))
                return null;
            foreach (var source in new[] { assembly, typeof(Localization).Assembly }.Where(a => a != null).Distinct())
            {
                if (Table(source, language).TryGetValue(code, out string text))
                    return text;
            }
            return null;
        }

        private static Dictionary<string, string> Table(Assembly assembly, string language)
        {
            return Tables.GetOrAdd((assembly, language), key =>
            {
                string suffix = "Strings." + key.Item2 + ".xml";
                string name = key.Item1.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(suffix, StringComparison.OrdinalIgnoreCase));
                if (name == null)
                    return new Dictionary<string, string>();
                using Stream stream = key.Item1.GetManifestResourceStream(name);
                return XDocument.Load(stream).Root.Elements("string")
                    .ToDictionary(e => (string)e.Attribute("code"), e => e.Value);
            });
        }
    }
}
