/*
 * Shared static fields, read and set without creating an instance.
 */
namespace Controls
{
    public class AutoTrade
    {
        public static string wlName = "";
        public static double c11, c12, c13, c21, c22, c31, c32, c33, c41, c42;
        public static char s1, s2, s3, s4;
    }
}
