/*
 * Holds one index's tallies: counts, doubles and four lists of int identifiers. All start at zero
 * or empty. Index and Mid are fixed at construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Core;
using Data;
using Strings;
using System.Collections.Concurrent;

namespace Controls
{
    #region "IndicesPerfData"
    public class IndicesPerfData
    {
        public readonly string Index;
        public readonly int Mid;
        public int Scrips, Adv, Dec, Unchg;
        public double To, Achgpc,
            Advdecratio;
        public List<int> ScripList;
        public List<int> AdvancedList;
        public List<int> DeclinedList;
        public List<int> UnChangedList;

        /// <summary>
        /// Every counter is zeroed and every list is created, so callers can add to them without
        /// null checks.
        /// </summary>
        public IndicesPerfData(int mid, string ind)
        {
            Mid = mid;
            Index = ind;
            Scrips = Adv = Dec = Unchg = 0;
            To = Achgpc = Advdecratio = 0;
            ScripList = new List<int>();
            AdvancedList = new List<int>();
            DeclinedList = new List<int>();
            UnChangedList = new List<int>();
        }
    }
    #endregion
}
