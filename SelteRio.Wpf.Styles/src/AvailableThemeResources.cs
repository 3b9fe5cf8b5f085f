/*
 * Holds one resource set shared by all themes plus one set per theme type, filled at construction
 * with a common theme and the light and dark themes.
 */
using System.Collections.Generic;

namespace SelteRio.Wpf.Styles
{
    internal class AvailableThemeResources
    {
        public IThemeResources CommonResources { get; set; }
        public Dictionary<ThemeType, IThemeResources> ThemesResources { get; set; } = [];

        public AvailableThemeResources()
        {
            CommonResources = new CommonTheme();
            ThemesResources.Add(ThemeType.Light, new LightTheme());
            ThemesResources.Add(ThemeType.Dark, new DarkTheme());
        }

    }
}
