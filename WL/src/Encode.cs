namespace WL
{
    /// <summary>
    /// The token lists of TList go out as text: each token as four characters, one for each of its
    /// bytes, most significant first, so a list needs no separators.
    /// </summary>
    public static class Encode
    {
        public static string encode4(int value)
        {
            return new string(new[] { (char)((value >> 24) & 0xFF), (char)((value >> 16) & 0xFF), (char)((value >> 8) & 0xFF), (char)(value & 0xFF) });
        }
    }
}
