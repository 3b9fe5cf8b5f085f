using System;
using System.ComponentModel;
using System.Reflection;

namespace SelteRio.Revit.FramingExtensions4D.Classes.Utils
{
    public static class EnumHellper
    {
        /// <summary>
        /// The text of the value's Description attribute, else the value's name.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            var attribute = value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>();
            return attribute?.Description ?? value.ToString();
        }
    }
}
