using System.Collections.Generic;

namespace Controls
{
    /// <summary>
    /// An event that is used for AutoComplete events
    /// </summary>
	public class AutoCompleteEventArgs : System.EventArgs
	{
        /// <summary>
        /// Set by a handler to stop the auto-complete action; the shown code never reads it back.
        /// </summary>
        private bool _myCancel;
		public int SelectedIndex
		{
			get{return _mySelectedIndex;}
			set{_mySelectedIndex = value;}
		}
		public bool Cancel
		{
			get{return _myCancel;}
			set{_myCancel = value;}
		}
		public List<string> AutoCompleteList { get; set; }
        private int _mySelectedIndex;
	}
}
