namespace Strings
{
    /// <summary>
    /// "KEY".Get(): the key's text in the string table, as Strings.Get(key).
    /// </summary>
    public static class StringExtensions
    {
        public static string Get(this string key)
        {
            return Strings.Get(key);
        }
    }
}
