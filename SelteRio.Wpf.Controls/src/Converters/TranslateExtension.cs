/*
 * Markup extension that resolves a localized string by key once, while the markup loads. It then
 * appends a postfix and can upper-case the result. The key and default come from the two-argument
 * constructor or from the properties.
 */
using System;
using Ac.Mui;
using System.Windows.Markup;

namespace SelteRio.Wpf.Controls.Converters
{
    public class TranslateExtension : MarkupExtension
    {
        private string _key;
        private string _defaultValue;

        [ConstructorArgument("defaultValue")]
        public string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        private string _postfix = "";
        public TranslateExtension()
        {
        }

        public TranslateExtension(string key, string defaultValue)
        {
            _key = key;
            _defaultValue = defaultValue;
        }

        [ConstructorArgument("key")]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string Postfix
        {
            get { return _postfix; }
            set { _postfix = value; }
        }

        public bool ToUpper
        {
            get;
            set;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // When a default is given, the lookup receives it as a fallback; otherwise the
            // key-only overload runs. For example, Postfix ":" yields the translated text followed
            // by a colon, and concatenation turns a null lookup result into a string.
            var translated = _defaultValue != null ? Localization.GetString(_key, _defaultValue) + _postfix : Localization.GetString(_key) + _postfix;
            if (ToUpper)
            {
                // The overload without arguments upper-cases by the current culture's rules.
                translated = translated.ToUpper();
            }

            return translated;
        }
    }
}
