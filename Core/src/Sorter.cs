using System;
using System.Collections.Generic;

namespace Core
{
    /// <summary>
    /// Sorts a list in place. Insertion sort is stable: items that compare equal keep their order.
    /// </summary>
    public class Sorter
    {
        public void InsertionSort<T>(IList<T> list, Comparison<T> comparison)
        {
            if (list == null || comparison == null) return;
            for (int i = 1; i < list.Count; i++)
            {
                T item = list[i];
                int j = i - 1;
                while (j >= 0 && comparison(list[j], item) > 0)
                {
                    list[j + 1] = list[j];
                    j--;
                }
                list[j + 1] = item;
            }
        }
    }
}
