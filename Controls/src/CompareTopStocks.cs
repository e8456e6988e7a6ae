/*
 * Orders integer keys by the float value of field FieldId from Symbol.Value, descending unless
 * IsAsc; values that fail to parse count as zero.
 */
using System;
using System.Collections.Generic;
using Data;

namespace Controls
{
    public class CompareTopStocks : IComparer<int>
    {
		public string FieldId;
		public bool IsAsc;

		public int Compare(int x, int y)
		{
			float.TryParse(Symbol.Value(x, FieldId), out var xval);
			float.TryParse(Symbol.Value(y, FieldId), out var yval);
            
			if (IsAsc)
			{
				return xval.CompareTo(yval);
			}
			else
			{
				return yval.CompareTo(xval);
			}
		}
    }    
}
