/*
 * Holds one shared token list. DisplayScripList refills it from the given list and replaces the
 * old contents. A null or empty input just leaves it empty.
 */
using System.Collections.Generic;

namespace Controls
{
    public class SList
    {
        public static List<int> ScripList = new List<int>();

        public static void DisplayScripList(List<int> sc)
        {
            ScripList.Clear();

            if (sc != null)
            {
                if (sc.Count > 0)
                {
                    foreach (int tok in sc)
                    {
                        ScripList.Add(tok);
                    }
                }
            }
        }
    }
}
