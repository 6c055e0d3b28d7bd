/*
 * Builds the theme resources available at construction: one common set, plus a light and a dark
 * set keyed by theme type.
 */
using System.Collections.Generic;

namespace VelnoRex.Wpf.Styles
{
    internal class AvailableThemeResources
    {
        public IThemeResources CommonResources { get; set; }

        public Dictionary<ThemeType, IThemeResources> ThemesResources { get; set; } = new Dictionary<ThemeType, IThemeResources>();

        public AvailableThemeResources()
        {
            CommonResources = new CommonTheme();
            // Dictionary.Add throws on a repeated key, so each theme type maps to one resource
            // set.
            ThemesResources.Add(ThemeType.Light, new LightTheme());
            ThemesResources.Add(ThemeType.Dark, new DarkTheme());
        }

    }

}
