/*
 * Holds three mutable dictionaries that other code fills and reads: siData and Idx map strings to
 * string lists, and imap maps strings to integer lists. Each setter swaps in a whole new
 * dictionary rather than copying entries.
 */
using AppLogs;
using System.Collections.Generic;

namespace Symbols
{
    public class SIData
    {
        private Dictionary<string, List<string>> _siData;
        private Dictionary<string, List<string>> _idx;
        private Dictionary<string, List<int>> _imap;

        public SIData()
        {
            // The capacities of 50, 20 and 50 are only initial sizes, and the dictionaries grow
            // past them as entries are added.
            _siData = new Dictionary<string, List<string>>(50);
            _idx = new Dictionary<string, List<string>>(20);
            _imap = new Dictionary<string, List<int>>(50);
        }
        public Dictionary<string, List<string>> siData
        {
            get
            {
                return _siData;
            }
            set
            {
                _siData = value;
            }
        }

        public Dictionary<string, List<string>> Idx
        {
            get
            {
                return _idx;
            }
            set
            {
                _idx = value;
            }
        }
        public Dictionary<string, List<int>> imap
        {
            get
            {
                return _imap;
            }
            set
            {
                _imap = value;
            }
        }
    }
}
