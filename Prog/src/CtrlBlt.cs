/*
 * Polls a server for a token's trade log every three seconds on a background thread and shows the
 * trades newest first in a three-column table. Proc loops until the control's handle is destroyed.
 * Each pass calls GetData to fetch the bytes past the offset already read, then TProcess to decode
 * 10-byte records into BltData entries in the shared _fData list. UpdateBLT refreshes the row
 * count on the UI thread, and tbl_PaintCell reads _fData in reverse for each cell. Every access to
 * _fData takes a lock on the list, since the poller writes it while the UI thread paints.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using Symbols;

namespace Prog
{
    public class BltData
    {
        public string price;
        public string qty;
        public string time;

        /// <summary>
        /// Formats the price with two decimals (N2, culture-dependent) and the quantity as a plain
        /// integer up front, so painting only copies strings.
        /// </summary>
        public BltData(string t, double p, int q)
        {
            time = t;
            price = p.ToString("N2");
            qty = q.ToString();
        }
    }

    public partial class BLTimeSales : UserControl
    {
        /// <summary>
        /// tbl_PaintCell matches these IDs, so renaming one here alone leaves that column blank.
        /// </summary>
        private readonly TableColumn[] _cols = new[]
            {
                new TableColumn("SYMBOL_TIME", 80, 0, true, false),
                new TableColumn("SYMBOL_TPRICE", 100, 1, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
                new TableColumn("SYMBOL_VOLUME", 65, 2, true, true),
            };

        /// <summary>
        /// Entries are appended in arrival order and never removed.
        /// </summary>
        private readonly System.Collections.Generic.List<BltData> _fData = new System.Collections.Generic.List<BltData>();
        private string _ltd = "";
        /// <summary>
        /// Byte offset into the remote file already consumed. Only whole 10-byte records advance
        /// it, so a partial trailing record is fetched again on the next poll.
        /// </summary>
        private int _range;
        private Table _tbl;
        private Thread _threadBlt;
        private TableManager _tm;
        private readonly int _token;
        private bool _proceed = true;
        
        public BLTimeSales()
        {
            InitializeComponent();
            Init();
        }

        public BLTimeSales(int t)
        {
            InitializeComponent();
            _token = t;
            Init();
        }

        private void Init()
        {
            // Fallback date for the URL. Proc replaces it with the first eight characters of
            // LoginManager.LastTradeDate when that is set.
            _ltd = DateTime.Now.ToString("yyyyMMdd");
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, _cols);
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.Grid.Dock = DockStyle.Fill;
            Controls.Add(_tbl.Grid);
            StartThread();
        }

        private void StartThread()
        {
            _threadBlt = new Thread(Proc)
                {
                    IsBackground = true,
                    Name = "BLT Thread"
                };
            _threadBlt.Start();
        }

        private void Proc()
        {
            try
            {
                if (LoginManager.LastTradeDate != null)
                    _ltd = LoginManager.LastTradeDate.Substring(0, 8);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            // OnHandleDestroyed clears _proceed, but the loop sees the change only after the
            // current sleep and fetch finish.
            while(_proceed)
            {
                Thread.Sleep(3000);
                var data = GetData();
                // Fewer than ten bytes cannot hold a full record, so nothing is decoded and _range
                // stays unchanged.
                if (data != null && data.Length >= 10)
                    TProcess(data);
            }
        }

        private byte[] GetData()
        {
            HttpWebResponse webResponse = null;
            try
            {
                // Builds the URL from the first server address, the trade date and the token, e.g.
                // token 42 gives .../rt/<date>/42.txt.
                HttpWebRequest webReq = WebRequest.Create(new Uri("http://" + LoginManager.CFSIPs[0] + "/rt/" + _ltd + "/" + _token + ".txt")) as HttpWebRequest;
                if(webReq == null)
                    return null;
                webReq.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
                webReq.Timeout = 5000;
                // Requests the bytes from _range to the end, so each poll receives only records
                // not yet decoded.
                webReq.AddRange(_range);
                webResponse = webReq.GetResponse() as HttpWebResponse;
                // The buffer is sized from ContentLength. If the stream ends early, the read loop
                // stops and the array is trimmed to the bytes actually read.
                byte[] data = new byte[webResponse.ContentLength];

                using (var reader = new BinaryReader(webResponse.GetResponseStream()))
                {
                    int pointer = 0, len;
                    do
                    {
                        len = reader.Read(data, pointer, data.Length - pointer);
                        if (len <= 0)
                            break;
                        pointer += len;
                    } while (pointer < data.Length);

                    if (pointer < data.Length)
                        Array.Resize(ref data, pointer);

                    return data;
                }
            }
            catch (Exception e)
            {
                // A network or read failure is logged and yields null, which Proc treats as no new
                // data.
                Logs.Write(e, "BL Time Sales");
                return null;
            }
            finally
            {
                if (webResponse != null)
                    webResponse.Close();
            }
        }

        private void TProcess(byte[] data)
        {
            var i = 0;
            if (data == null || data.Length == 0)
                return;
            // Drops a trailing partial record: with 25 bytes, end is 20, two records are decoded
            // and _range grows by 20.
            var end = data.Length - data.Length % 10;
            _range += end;
            while (i < end)
            {
                // Each record is big-endian: 2 bytes of time for DTConverter.TradeTime, 4 bytes of
                // price in hundredths, then 4 bytes of quantity. Price bytes 00 00 30 39 give
                // 12345, shown as 123.45.
                var t = DTConverter.TradeTime((data[i++] << 8) + data[i++]);
                var p = ((data[i++] << 24) + (data[i++] << 16) + (data[i++] << 8) + data[i++]) / 100.0;
                var q = data[i++] << 24;
                q += data[i++] << 16;
                q += data[i++] << 8;
                q += data[i++];
                lock (_fData)
                    _fData.Add(new BltData(t, p, q));
            }
            UpdateBLT();
        }

        private void UpdateBLT()
        {
            if (!_proceed)
                return;
            // TProcess runs on the poll thread, so the refresh is marshalled to the UI thread.
            // Disposal races at shutdown surface as the two swallowed exceptions.
            if (InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        lock (_fData)
                            _tbl.RowCount = _fData.Count;
                        _tbl.InvalidateTable();
                    }));
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }

            lock (_fData)
                _tbl.RowCount = _fData.Count;
            _tbl.InvalidateTable();
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            BltData d;
            lock (_fData)
            {
                if (_fData.Count <= 0) return;
                // Row 0 maps to the most recently added trade, so the table shows newest first.
                // With 3 entries, row 0 reads index 2 and row 2 reads index 0.
                d = _fData[_fData.Count - 1 - e.Row];
            }

            var val = "";
            switch (e.ID)
            {
                case "SYMBOL_TIME":
                    val = d.time;
                    break;

                case "SYMBOL_TPRICE":
                    val = d.price;
                    break;

                case "SYMBOL_VOLUME":
                    val = d.qty;
                    break;
            }

            e.CellValue = val;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Stops the polling loop. The background thread exits after its current pass, and
            // UpdateBLT returns early in the meantime.
            _proceed = false;
            base.OnHandleDestroyed(e);
        }
    }
}
