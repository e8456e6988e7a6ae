namespace Prog
{
    /// <summary>
    /// The theme ids that Themes.CurrentThemeId() and LoginManager.ThemeId hold, as
    /// Core.Table.Themes.ThemesName numbers them.
    /// </summary>
    public static class ThemeId
    {
        public const int Dark = (int)Core.Table.Themes.ThemesName.DARK;
        public const int Light = (int)Core.Table.Themes.ThemesName.LIGHT;
    }
}
