/*
 * Carries one chart selection in one of three shapes: a token, a market and symbol pair with a
 * sector flag, or an index name. Each constructor fills only its own fields, so the others keep
 * their defaults (zero, false or empty). Every field can be changed afterwards through its
 * property.
 */
namespace Controls
{
    using Core;
    using System.Runtime.CompilerServices;

    public class ChartSelection : IEventSource
    {
        private int _token;
        private int _mid;
        private int _sid;
        private bool _isSector;
        public string EventSignature() { return ""; }
        public IEventSource NewInstance(string sig) { return null; }

        /// <summary>
        /// Starts as an empty string rather than null, so IndexName is non-null unless a caller
        /// assigns null.
        /// </summary>
        private string _indName = string.Empty;

        public ChartSelection()
        {
        }

        /// <summary>
        /// Token stays zero and IndexName stays empty with this constructor, so a reader has to
        /// tell the shapes apart from these defaults.
        /// </summary>
        public ChartSelection(bool isSector, int marketId, int symbolId)
        {
            this._isSector = isSector;
            this._mid = marketId;
            this._sid = symbolId;
        }

        public ChartSelection(int token)
        {
            this._token = token;
        }

        public ChartSelection(string indexName)
        {
            _indName = indexName;
        }

        public string IndexName
        {
            get { return _indName; }
            set { _indName = value; }
        }

        public int Token
        {
            get
            {
                return this._token;
            }
            set
            {
                this._token = value;
            }
        }

        public int MarketId
        {
            get
            {
                return this._mid;
            }
            set
            {
                this._mid = value;
            }
        }

        public int SymbolId
        {
            get
            {
                return this._sid;
            }
            set
            {
                this._sid = value;
            }
        }

        public bool IsSector
        {
            get
            {
                return this._isSector;
            }
            set
            {
                this._isSector = value;
            }
        }
    }
}
