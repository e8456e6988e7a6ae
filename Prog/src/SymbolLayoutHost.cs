using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Prog
{
    /// <summary>
    /// This control host items that comes in desgined format - in this case a left to right flow
    /// </summary>
    internal class SymbolLayoutHost : FlowLayoutPanel
    {
        public SymbolLayoutHost()
        {
            FlowDirection = FlowDirection.LeftToRight;
            Dock = DockStyle.Fill;
            AutoScroll = true;
            AllowDrop = true;
            DragEnter += SymbolLayoutHost_DragEnter;
            DragDrop += SymbolLayoutHost_DragDrop;
        }

        private void SymbolLayoutHost_DragDrop(object sender, DragEventArgs e)
        {
            // The drop target is the tile under the drop point, converted from screen to client
            // coordinates. Drops on empty space or on non-tile children are ignored.
            var dropIt = GetChildAtPoint(PointToClient(new Point(e.X, e.Y))) as SymbolItemPanel;
            // pull out the dragged item
            var whichItem = e.Data.GetData(typeof(SymbolItemPanel)) as SymbolItemPanel;
            
            // check for object input validity
            if (dropIt == null || whichItem == null)
            {
                return;
            }

            // Move dragged item to the position of the item it was dropped on
            var oldIndex = Controls.GetChildIndex(whichItem);
            var newIndex = Controls.GetChildIndex(dropIt);
            Controls.SetChildIndex(whichItem, newIndex);

            // Keep the token list in the same order as the tiles
            var token = _symbolItems[oldIndex];
            _symbolItems.RemoveAt(oldIndex);
            _symbolItems.Insert(newIndex, token);
        }

        private void SymbolLayoutHost_DragEnter(object sender, DragEventArgs e)
        {
            // Only do is dragged item is of Type Symboplist
            if (e.AllowedEffect != DragDropEffects.Move || !e.Data.GetDataPresent(typeof(SymbolItemPanel)))
            {
                return;
            }

            e.Effect = DragDropEffects.Move;
        }

        #region FIELDS PRIVATE

        private List<int> _symbolItems;

        #endregion

        #region PROPERITES PUBLICK

        /// <summary>
        /// Item list this control will host as series of controls
        /// </summary>
        public List<int> TokenList
        {
            get { return _symbolItems; }
            // Setting the list rebuilds the tiles at once. Tiles are reused, so the same list
            // instance edited in place is not picked up until it is assigned again.
            set
            {
                _symbolItems = value;
                DoLayout();
            }
        }

        /// <summary>
        /// Workspace conrtrol that contain this host control
        /// </summary>
        public string WorkspaceName { get; set; }

        /// <summary>
        /// Snap Quote can be controlled for the Wsp. Snap Quote has very limited info
        /// </summary>
        public bool ShowSnap { get; set; }

        /// <summary>
        /// Selected Item - used for drag / drop stuffs
        /// </summary>
        public SymbolItemPanel SelectedItem { get; set; }

        #endregion

        #region METHODS private 

        /// <summary>
        /// Create Dynamic Symbol Item Controls and Host in this panel
        /// </summary>
        private void DoLayout()
        {
            // Don't do anything when list is empty. Just clear controls and return;
            if (TokenList == null || TokenList.Count == 0)
            {
                Controls.Clear();
                return;
            }

            // When New Item is less than current Control host
            if (TokenList.Count < Controls.Count)
            {
                // Tiles are trimmed from the end until they match the list. The count check stops
                // the loop if a removal does not shrink the collection.
                while (TokenList.Count < Controls.Count)
                {
                    var oldCount = Controls.Count;
                    Controls.RemoveAt(oldCount - 1);

                    // If control removal failed - avoid bad while looop
                    if (Controls.Count >= oldCount)
                    {
                        break;
                    }
                }
            }
            // When new item is greater than current control count. Add new controls to inject new tokens
            else
            {
                // Create new controls
                var diff = TokenList.Count - Controls.Count;
                if (diff > 0)
                {
                    for (var i = 0; i < diff; i++)
                    {
                        Controls.Add(
                            new SymbolItemPanel(this)
                                {
                                    Size = new Size(165, 52)
                                });
                    }
                }
            }

            // Reassign new tokens from list to the controls count
            var count = 0;
            // Tokens are assigned in child order, which assumes every child is a tile and that the
            // tile count equals the list count.
            foreach (SymbolItemPanel symCtl in Controls)
            {
                symCtl.Token = TokenList[count++];
            }
        }

        #endregion 
    }
}
