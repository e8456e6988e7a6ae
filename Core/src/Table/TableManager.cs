/*
 * Describes table layout. TableColumn holds one column's id, translated header text, width, order,
 * visibility, alignment and row colours. TableManager holds a source name, its column array,
 * fonts, colours and sort state. Both are [Serializable] because TableManagers writes them to a
 * settings file with BinaryFormatter. New objects take their fonts and colours from TableDefaults
 * when constructed, and a TableManager's finalizer hands the object back to TableManagers.Set.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Core.Table
{
    /// <summary>
    /// BinaryFormatter stores the private fields by name, so renaming or removing them changes how
    /// files that are already saved are read back.
    /// </summary>
    [Serializable]
    public class TableColumn
    {
        #region Constractors

        /// <summary>
        /// Leaves every field at its default (null strings, empty colours, zero width and order,
        /// not visible) except alignment, which the field initializer makes right-aligned.
        /// </summary>
        public TableColumn()
        {
        }

        /// <summary>
        /// Header text comes from Strings.Strings.Get with the id as key, and the id itself is
        /// shown when the lookup gives an empty string. The lookup runs a second time to fetch the
        /// text when it is not empty.
        /// </summary>
        public TableColumn(string id, int columnWidth, int displayOrder, bool isVisible, bool alignRight, Color rowColor, Color alternateRowColor)
        {
            _id = id;
            _headerText = Strings.Strings.Get(_id) == "" ? _id : Strings.Strings.Get(_id);
            _colwidth = columnWidth;
            _displayorder = displayOrder;
            _rowcolor = rowColor;
            _altcolor = alternateRowColor;
            _isvisible = isVisible;
            _alignfar = alignRight;
        }

        /// <summary>
        /// Same as the first constructor, with alignment fixed to right.
        /// </summary>
        public TableColumn(string id, int columnWidth, int displayOrder, bool isVisible, Color rowColor, Color alternateRowColor)
        {
            _id = id;
            _headerText = Strings.Strings.Get(_id) == "" ? _id : Strings.Strings.Get(_id);
            _colwidth = columnWidth;
            _displayorder = displayOrder;
            _rowcolor = rowColor;
            _altcolor = alternateRowColor;
            _isvisible = isVisible;
            _alignfar = true;
        }

        /// <summary>
        /// Row colours come from TableDefaults as they stand at this moment.
        /// </summary>
        public TableColumn(string id, int columnWidth, int displayOrder, bool isVisible, bool alignRight)
        {
            _id = id;
            _headerText = Strings.Strings.Get(_id) == "" ? _id : Strings.Strings.Get(_id);
            _colwidth = columnWidth;
            _displayorder = displayOrder;
            _rowcolor = TableDefaults.RowColor;
            _altcolor = TableDefaults.AlternateRowColor;
            _isvisible = isVisible;
            _alignfar = alignRight;
        }
        /// <summary>
        /// The tooltip text goes through the same lookup as the header, using the passed text both
        /// as key and as the fallback when the lookup is empty.
        /// </summary>
        public TableColumn(string id, int columnWidth, int displayOrder, bool isVisible, bool alignRight, string tootipHeaderText)
        {
            _id = id;
            _headerText = Strings.Strings.Get(_id) == "" ? _id : Strings.Strings.Get(_id);
            _colwidth = columnWidth;
            _displayorder = displayOrder;
            _rowcolor = TableDefaults.RowColor;
            _altcolor = TableDefaults.AlternateRowColor;
            _isvisible = isVisible;
            _alignfar = alignRight;
            _tootipHeaderText = Strings.Strings.Get(tootipHeaderText) == "" ? tootipHeaderText : Strings.Strings.Get(tootipHeaderText);

        }

        /// <summary>
        /// Right-aligned, with TableDefaults row colours; the three-argument constructor chains
        /// here with isVisible true.
        /// </summary>
        public TableColumn(string id, int columnWidth, int displayOrder, bool isVisible)
        {
            _id = id;
            _headerText = Strings.Strings.Get(_id) == "" ? _id : Strings.Strings.Get(_id);
            _colwidth = columnWidth;
            _displayorder = displayOrder;
            _rowcolor = TableDefaults.RowColor;
            _altcolor = TableDefaults.AlternateRowColor;
            _isvisible = isVisible;
            _alignfar = true;
        }

        /// <summary>
        /// A visible column in the minimal form.
        /// </summary>
        public TableColumn(string id, int columnWidth, int displayOrder) : this(id, columnWidth, displayOrder, true)
        {
        }


        #endregion

        #region Decelerations


        private string _id;
        private string _headerText;
        /// <summary>
        /// The initializer matters only for the parameterless constructor, since every other
        /// constructor assigns alignment explicitly.
        /// </summary>
        private bool _alignfar = true;
        private bool _isvisible;
        private int _colwidth;
        private int _displayorder;
        private Color _rowcolor;
        private Color _altcolor;
        private string _tootipHeaderText;
        

        #endregion

        #region Properties

        public string TootipHeaderText
        {
            get { return _tootipHeaderText; }
            set { _tootipHeaderText = value; }
        }
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string HeaderText
        {
            get { return _headerText; }
            set { _headerText = value; }
        }

        public bool IsAlignRight
        {
            get { return _alignfar; }
            set { _alignfar = value; }
        }

        public bool Visible
        {
            get { return _isvisible; }
            set { _isvisible = value; }
        }

        public int Width
        {
            get { return _colwidth; }
            set { _colwidth = value; }
        }

        public int DisplayOrder
        {
            get { return _displayorder; }
            set { _displayorder = value; }
        }

        public Color RowColor
        {
            get { return _rowcolor; }
            set { _rowcolor = value; }
        }

        public Color AlternateRowColor
        {
            get { return _altcolor; }
            set { _altcolor = value; }
        }


        #endregion
    }

    /// <summary>
    /// Settings for one table, keyed in TableManagers by Source. ColumnsList stays null until a
    /// caller assigns it.
    /// </summary>
    [Serializable]
    public class TableManager
    {
        #region Deceleration

        private TableColumn[] _columnsList;
        /// <summary>
        /// The parameterless constructor keeps this empty, and TableManagers.Set ignores an empty
        /// source, so such a manager's finalizer has no effect.
        /// </summary>
        private string _source = "";

        private Font _headerFont;
        private Font _itemsFont;
       
        private Color _itemsColor;
        private Color _headerBackColor;
        private Color _headerColor;
        /// <summary>
        /// Neither constructor reads TableDefaults.SelectionBackColor, so a new manager starts with
        /// this value until TableManagers.Update copies the default in.
        /// </summary>
        private Color _selectionBackColor = Color.FromArgb(253, 191, 130);

        private string _sortedColumnId;
        private int _sortOrder;

        #endregion

        #region Properties

        public TableColumn[] ColumnsList
        {
            get
            {
                return _columnsList;
            }
            set
            {
                _columnsList = value;
            }
        }

        public string SortedColumnId
        {
            get { return _sortedColumnId; }
            set { _sortedColumnId = value; }
        }
        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }
        public int SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }
        public Font HeaderFont
        {
            get { return _headerFont; }
            set { _headerFont = value; }
        }
        public Font ItemsFont
        {
            get { return _itemsFont; }
            set { _itemsFont = value; }
        }
       
        public Color ItemsColor
        {
            get { return _itemsColor; }
            set { _itemsColor = value; }
        }
        public Color HeaderColor
        {
            get { return _headerColor; }
            set { _headerColor = value; }
        }
        public Color HeaderBackColor
        {
            get { return _headerBackColor; }
            set { _headerBackColor = value; }
        }
        public Color SelectionBackColor
        {
            get { return _selectionBackColor; }
            set { _selectionBackColor = value; }
        }

        #endregion

        #region Constractor

        /// <summary>
        /// Copies the current TableDefaults fonts and colours, taking ItemsColor from ForeColor.
        /// </summary>
        public TableManager()
        {
            _headerFont = TableDefaults.HeaderFont;
            _itemsFont = TableDefaults.ItemsFont;
            _itemsColor = TableDefaults.ForeColor;
            _headerColor = TableDefaults.HeaderForeColor;
            _headerBackColor = TableDefaults.HeaderBackColor;
        }

        /// <summary>
        /// Same as the parameterless constructor, plus the source key; TableManagers.Get uses it to
        /// create registered entries.
        /// </summary>
        public TableManager(string source)
        {
            _source = source;
            _headerFont = TableDefaults.HeaderFont;
            _itemsFont = TableDefaults.ItemsFont;
            _itemsColor = TableDefaults.ForeColor;
            _headerColor = TableDefaults.HeaderForeColor;
            _headerBackColor = TableDefaults.HeaderBackColor;
        }



        /// <summary>
        /// Runs on the finalizer thread at a time the GC chooses. It only replaces an entry that
        /// already exists under the same key, and it touches a Dictionary that has no lock;
        /// TableManagers stops it for settings that are removed or replaced, so it never puts
        /// stale settings over newer ones.
        /// </summary>
        ~TableManager()
        {
            // A manager still held by the TableManagers dictionary is reachable and is not
            // collected, so this runs only for one that is no longer stored. When another manager
            // holds its key, this one is put back in that manager's place.
            TableManagers.Set(_source, this);
        }

        #endregion

        #region Methods


        /// <summary>
        /// Hands this manager to a new Customize window and returns the same instance, so the call
        /// can be chained.
        /// </summary>
        public TableManager CustomizeTable()
        {         
            var ch = new Customize();
            ch.Show(this);
            
            return this;
        }

        #endregion
    }
}
