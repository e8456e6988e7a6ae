/*
 * Keeps the user's named watchlists of integer scrip tokens in the static dictionary wlItems. It
 * also keeps broker-defined lists and formula settings read from a compressed broker file. The
 * static constructor runs first. It loads the lists from the user's binary file, or builds a
 * default list when the file is missing or unreadable. It then loads the broker file, fetches the
 * common "CM" list when that feature is on, and hooks the save event. The public methods look
 * names up through StoredName, change the shared dictionaries, then mostly call SaveList to
 * rewrite the file and notify the server for "CM".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Core;
using Symbols;
using Valrivia.Pack;

namespace WL
{
	/// <summary>
	/// All state is static. The only instance is upDCW, and it exists so that the finalizer can
	/// save the lists.
	/// </summary>
	[Serializable]
    public class WList
    {

        /// <summary>
        /// public constructor
        /// </summary>
        public WList() { }

        /// <summary>
        /// static readonly instance
        /// </summary>
        static readonly WList upDCW = new WList();

        /// <summary>
        /// Watchlist items are contained in this variable
        /// </summary>
        public static readonly Dictionary<string, List<int>> wlItems;

        /// <summary>
        /// file name that stores the user watchlist information
        /// </summary>
        private static string _fname = LoginManager.UserPath + "\\uslist.dat";

        /// <summary>
        /// Broker watchlist 
        /// </summary>
        private static readonly Dictionary<string, List<int>> BrwlItems;

        /// <summary>
        ///  keep the item in cache whose price updates are recieved from server, just to improve the calculation
        /// </summary>
        private static Dictionary<string, List<int>> _curWlItems;
        /// <summary>
        /// Calculation Formula for scrip.
        /// </summary>
        private static bool _isDynFrml = false;
        /// <summary>
        /// Raw formula text keyed by name, filled from the RSCALC section. Each formula is kept the
        /// first time its name appears, and later duplicates are ignored.
        /// </summary>
        private static readonly Dictionary<string, string> DynFrmlData = new Dictionary<string, string>();
        /// <summary>
        /// Calculation Formula for scrip in Postfix formate.
        /// </summary>
        public static readonly Dictionary<string, string> DynFrmlPFData = new Dictionary<string, string>();

        /// <summary>
        /// Set only from an INTRATE section with exactly two lines. Element 0 is the untrimmed
        /// header line and element 1 is the single value line.
        /// </summary>
        public static string[] dyninterestrate;
        /// <summary>
        /// static initializers, load the watchlist items from the user file
        /// </summary>
        static WList()
        {
			// By the time this runs, the static field initializers have already run in textual
			// order. So _fname is built from the user path, and DynFrmlData and DynFrmlPFData
			// exist before LoadBrokerwatch fills them.
			if ( File.Exists( _fname ) )
			{
				try
				{
					using ( var fs = new FileStream(_fname, FileMode.Open, FileAccess.Read) )
					{
						System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf =
								 new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
						// Every type name in the stream is checked by WatchListBinder, so a file
						// holding other types throws and ends up in the catch below.
						bf.Binder = new WatchListBinder();
						// The "as" cast yields null when the stored graph is some other type,
						// which sends control to the default-list branch below.
						wlItems = bf.Deserialize( fs ) as Dictionary<string,List<int>>;


						if ( wlItems != null )
						{
							// With the common-list feature on, any stored "CM" contents are
							// discarded and the list is refilled from the server later by
							// GetCommonWatchList. With the feature off, the entry is dropped
							// entirely.
							if ( FeatureMaster.AcceptedSilent("COMMONWLIST") && wlItems.ContainsKey("CM") )
							{
								wlItems["CM"] = new List<int>();
							}
							else if( !FeatureMaster.AcceptedSilent("COMMONWLIST") && wlItems.ContainsKey("CM") )
							{
								wlItems.Remove( "CM" );
							}
						}
					}
				}
				catch ( Exception exp )
				{
					// Read or binder failures are only logged. wlItems may then still be null, and
					// the default list is built instead.
					AppLogs.Logs.Write( exp);
				}
			}

			// Default list when nothing was loaded: "My Watch1" gets the tokens mapped to "NIFTY
			// 50" if market 1 is active, else "SENSEX" if market 2 is active, else the
			// FutMonthToks(3, 1) tokens. It is only added when the chosen lookup returns tokens.
			if ( wlItems == null )
			{
				wlItems = new Dictionary<string, List<int>>();
				var markets = UC.ActiveMarket;
				var vv = new int[0];
				if ( markets.Contains(1))
				{
					vv = SIMap.MappedTokens( 1, "NIFTY 50" );
				}
				else if ( markets.Contains(2))
				{
					vv = SIMap.MappedTokens( 2, "SENSEX" );
				}
				else
				{
					vv = Symbols.Symbols.FutMonthToks(3, 1).ToArray();
				}
				if ( vv != null && vv.Length != 0 )
				{
					wlItems[ "My Watch1" ] = vv.ToList();
				}
				if ( FeatureMaster.AcceptedSilent( "COMMONWLIST" ) )
				{
					wlItems[ "CM" ] = new List<int>();
				}
			}

			// These two caches are always created fresh and are never persisted.
			BrwlItems = new Dictionary<string, List<int>>();
			_curWlItems = new Dictionary<string, List<int>>();
			LoadBrokerwatch();
            GetCommonWatchList();
			// SaveUserData saves only when the event argument names this file.
			EventManager.Add("SaveUserData", SaveUserData);
        }

        /// <summary>
        /// restricts deserialization of the watchlist file to the expected types
        /// </summary>
        private sealed class WatchListBinder : SerializationBinder
        {
            /// <summary>
            /// Full type names accepted while reading the watchlist file. The string comparer's
            /// type is included because a serialized Dictionary carries its comparer.
            /// </summary>
            private static readonly HashSet<string> Allowed = new HashSet<string>
            {
                typeof(Dictionary<string, List<int>>).FullName,
                typeof(List<int>).FullName,
                typeof(KeyValuePair<string, List<int>>).FullName,
                typeof(KeyValuePair<string, List<int>>[]).FullName,
                typeof(int[]).FullName,
                typeof(string).FullName,
                typeof(int).FullName,
                EqualityComparer<string>.Default.GetType().FullName
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // A null or unlisted name throws SerializationException, which aborts the whole
                // deserialize call.
                if (typeName == null || !Allowed.Contains(typeName))
                {
                    throw new SerializationException("Unexpected type in watchlist file: " + typeName);
                }
                // Returning null leaves the allowed type to the formatter's own default type
                // resolution.
                return null;
            }
        }

        /// <summary>
        /// Reads AllUsersPath\Data\BrokerGroup.txt, decompresses it to text, and splits it into
        /// sections on "||". Each section is split into CRLF lines, and its first trimmed line
        /// names the section: BW, RSCALC, INTRATE or UPDFREQ. Unknown sections are skipped. Any
        /// exception ends the method silently, so sections parsed before the failure keep their
        /// effect.
        /// </summary>
        private static void LoadBrokerwatch()
        {
            try
            {
                var filepath = LoginManager.AllUsersPath + "\\Data\\BrokerGroup.txt";
                if (!File.Exists(filepath))
                {
                    return;
                }
                var compObj = File.ReadAllBytes(filepath);
                if (compObj.Length == 0)
                {
                    return;
                }
				var decObj = Compression.DecompressEx( compObj );
                if (string.IsNullOrEmpty(decObj))
                {
                    return;
                }
                var data = decObj.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                if (data.Length == 0)
                {
                    return;
                }
                for (var i = 0; i < data.Length; i++)
                {
                    var lines = data[i].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (lines == null || lines.Length < 1)
                    {
                        continue;
                    }
                    // A continue inside this switch moves on to the next section of the outer for
                    // loop.
                    switch (lines[0].Trim())
                    {
                        // BW lines have the form
                        // market,group,symbol,futureExpiry,optionExpiry[,optionType]. Lines
                        // starting with "#" and lines with fewer than five fields are skipped.
                        case "BW":
                            for (var j = 1; j < lines.Length; j++)
                            {
                                int token = 0;
                                if (lines[j].StartsWith("#"))
                                {
                                    continue;
                                }
                                var parts = lines[j].Split(new[] { "," }, StringSplitOptions.None);
                                if (parts == null || parts.Length < 5)
                                {
                                    continue;
                                }
                                int m;
                                // A market field that fails to parse leaves m as 0.
                                int.TryParse(parts[0].Trim(), out m);
                                var symbol = parts[2].Trim();
                                var grpName = parts[1].Trim();
                                var fexp = parts[3].Trim();
                                var oexp = parts[4].Trim();
                                var otype = parts.Length > 5 ? parts[5].Trim() : "";
                                // For example, "1,Grp,ABC,0,0" gives Token(1, "ABC", "EQ"). A
                                // nonzero futureExpiry with optionExpiry "0" matches no branch, so
                                // token stays 0 and the line adds nothing.
                                if (fexp.Equals("0") && oexp.Equals("0"))
                                {
                                    token = Symbols.Symbols.Token(m, symbol, "EQ");
                                }
                                else if (fexp.Equals("0") && !oexp.Equals("0"))
                                {
                                    token = Symbols.Symbols.Token(symbol + "XX" + UC.GetMarketName(m) + oexp);
                                }
                                else if (!fexp.Equals("0") && !oexp.Equals("0"))
                                {
                                    token = Symbols.Symbols.Token(symbol + "XX" + UC.GetMarketName(m) + oexp + otype + fexp);
                                }
                                // Tokens are de-duplicated within a group, and a group is created
                                // on its first resolved token.
                                if (token > 0)
                                {
                                    if (BrwlItems.ContainsKey(grpName))
                                    {
                                        if (!BrwlItems[grpName].Contains(token))
                                        {
                                            BrwlItems[grpName].Add(token);
                                        }
                                    }
                                    else
                                    {
                                        BrwlItems.Add(grpName, new List<int>());
                                        BrwlItems[grpName].Add(token);
                                    }
                                }
                            }
                            break;
                        // RSCALC lines are tab-separated name and formula. After each line is
                        // stored, every stored formula whose name has no postfix form yet is
                        // converted, and empty results are not kept.
                        case "RSCALC":
                            for (var j = 1; j < lines.Length; j++)
                            {
                                var rlines = lines[j].Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                                if (rlines == null || rlines.Length < 2)
                                {
                                    continue;
                                }
                                _isDynFrml = MakePostfixExp(rlines);
                                if (!_isDynFrml)
                                {
                                    continue;
                                }
                                foreach (var itm in DynFrmlData)
                                {
                                    var dp = GetPostFrml(itm.Value);
                                    if (!DynFrmlPFData.ContainsKey(itm.Key) &&  dp != "")
                                    {
                                        DynFrmlPFData.Add(itm.Key, dp);
                                    }
                                }
                            }
                            break;
                        case "INTRATE":
                            // Accepts only the header plus exactly one value line. Otherwise the
                            // section is skipped and any earlier value stays.
                            if (lines.Length < 2 || lines.Length > 2)
                            {
                                continue;
                            }
                            dyninterestrate = lines;
                            break;
                        case "UPDFREQ":
                            if (lines.Length < 2)
                            {
                                continue;
                            }
                            try
                            {
                                // One value line is parsed as the update frequency. Values under
                                // 1000 become 1500, so "500" gives 1500 and "2000" gives 2000.
                                // Extra lines or a parse failure also give 1500.
                                if (lines.Length <= 2)
                                {
                                    var lupdfreq = int.Parse(lines[1]);
                                    if (lupdfreq < 1000)
                                    {
                                        lupdfreq = 1500;
                                    }
                                    LoginManager.UpdateFrequency = lupdfreq;
                                }
                                else
                                {
                                    LoginManager.UpdateFrequency = 1500;
                                }
                            }
                            catch
                            {
                                LoginManager.UpdateFrequency = 1500;
                            }
                            break;
                        default:
                            continue;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Does nothing unless the common-list feature is on. Only a non-null server list replaces
        /// "CM", so otherwise the empty list set during loading remains.
        /// </summary>
        private static void GetCommonWatchList()
        {
            if (!FeatureMaster.AcceptedSilent("COMMONWLIST"))
            {
                return;
            }
            var clist = DataSubscribe.GetCommonWatchList();
            if (clist != null)
            {
                wlItems["CM"] = clist;
            }
        }

        /// <summary>
        /// Stores the formula only for a name not seen before. It returns true whenever at least
        /// one formula is stored, even when this name was a duplicate.
        /// </summary>
        private static bool MakePostfixExp(string[] rline)
        {
            if (!DynFrmlData.ContainsKey(rline[0].Trim()))
            DynFrmlData.Add(rline[0].Trim(), rline[1].Trim());
            return DynFrmlData.Count > 0;
        }

        /// <summary>
        /// GetPostFrml
        /// </summary>
        /// <param name="inFrml"></param>
        /// <returns></returns>
        private static string GetPostFrml(string inFrml)
        {
            // The operator stack holds at most 100 characters. Operands are copied to the output
            // as they appear, and "+ - * /" and "(" are pushed with no precedence comparison.
            var  _stack  = new char[100];
            var _postfix = "";
            var _tos = -1;
            // The loop runs one position past the end so that the final pass can flush the stack
            // top.
            for (var ii = 0; ii < inFrml.Length + 1; ii++)
            {
                if (ii >= inFrml.Length)
                {
                    // pop & append the top of the _stack to the _postfix variable
                    if (_tos < 0) break;
                    // Only the single top entry is appended before the loop ends.
                    _postfix += _stack[_tos];
                    _stack[_tos] = '\x0000';
                    _tos--;
                    break;
                }
                var _char = inFrml[ii];
                switch (_char)
                {
                    // For example, "(A+B)" pushes "(", writes A, pushes "+", and writes B. Then
                    // ")" pops "+" to the output and discards "(", which gives "AB+".
                    case '(': //+ - * / 'A' 
                        _stack[++_tos] = _char;
                        break;
                    case ')': //+ - * / ^ % 'A' 
                        while (true)
                        {
                            // Pops operators into the output until the nearest "(", which is then
                            // removed by the check below.
                            var _cc = _stack[_tos].ToString();
                            if (_cc == "(")
                            {
                                break;
                            }
                            _postfix += _cc;
                            _stack[_tos] = '\x0000';
                            _tos--;
                        }
                        var pc = _stack[_tos].ToString();
                        if (pc == "(")
                        {
                            _stack[_tos] = '\x0000';
                            _tos--;
                        }
                        break;
                    case '+': //+ - * / ^ % 'A' 
                        _stack[++_tos] = _char;
                        break;
                    case '-': //+ - * / ^ % 'A' 
                        _stack[++_tos] = _char;
                        break;
                    case '*': //+ - * / ^ % 'A' 
                        _stack[++_tos] = _char;
                        break;
                    case '/': //+ - * / ^ % 'A' 
                        _stack[++_tos] = _char;
                        break;
                    default:
                        _postfix += _char.ToString();
                        break;
                }
            }
            return _postfix;
        }

		/// <summary>
		/// save watch list when the user data save event asks for the watchlist file
		/// </summary>
		/// <param name="obj"></param>
		private static void SaveUserData(object obj)
		{
			// A null argument is ignored. Any other argument is compared through its ToString
			// against the file name.
			if (obj == null)
			{
				return;
			}
			try
			{
				if (obj.ToString() == "uslist.dat")
				{
					SaveList();
				}
			}
			catch (Exception exp)
			{
				AppLogs.Logs.Write( exp);
			}
		}

		/// <summary>
		/// destructor, called by the runtime
		/// </summary>
		~WList()
		{
			// The save is skipped when the login manager has cleared persistence.
			if ( !LoginManager.IsClearPersistance )
			{
				SaveList();
			}
		}

		/// <summary>
		/// write the watchlist items in the file.
		/// </summary>
		private static void SaveList()
		{
			try
			{
				// The path is rebuilt from the current user path on every save, so the file
				// follows whichever user path is active at that moment.
				_fname = LoginManager.UserPath + "\\uslist.dat";
				if ( !Directory.Exists( LoginManager.UserPath ) )
				{
					Directory.CreateDirectory( LoginManager.UserPath );
				}
				// FileMode.Create truncates an existing file, so each save rewrites the whole
				// dictionary.
				using ( var fs = new FileStream(_fname, FileMode.Create, FileAccess.Write) )
				{
					System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf =
						 new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
					bf.Serialize( fs, wlItems );
				}
			}
			catch (Exception exp)
			{
				AppLogs.Logs.Write(exp);
			}
		}

		/// <summary>
		/// Copies the embedded resource "uslist.dat", looked up in WList's namespace, over the user
		/// file. It returns quietly when the resource is absent and logs any failure.
		/// </summary>
		private static void GetEmbeddedResource()
		{
			try
			{
				var mytype = typeof( WList );
				var file = mytype.Assembly.GetManifestResourceStream( mytype, "uslist.dat" );
				if ( file == null )
				{
					return;
				}
				var bufArr = new Byte[file.Length];
				file.Read( bufArr, 0, bufArr.Length );
				using ( var fs = new FileStream(_fname, FileMode.Create, FileAccess.Write) )
				{
					fs.Write( bufArr, 0, bufArr.Length );
				}
			}
			catch (Exception exp)
			{
				AppLogs.Logs.Write(exp, "WList");
			}
		}

		/// <summary>
		/// Add item to the indicated watch list
		/// </summary>
		/// <param name="wlName">watchlist name</param>
		/// <param name="items">items to add</param>
		/// <param name="selectedToken"></param>
		public static List<int> AddWLItems(string wlName, List<int> items, int selectedToken)
		{
			// The returned list holds only the tokens actually added. It is empty whenever the add
			// is refused.
			var newlist = new List<int>();
			if ( string.IsNullOrEmpty( wlName ) )
			{
				return newlist;
			}
			var duplicatecount = 0;
			// The symbol limit is checked against the current count plus every requested token,
			// duplicates included.
			if ( FeatureMaster.TotalSymbol < GetWLItemsCount(wlName) + items.Count )
			{
				ConfirmBox.Show("You have exceeded maximum permissible symbol(s)");
				return newlist;
			}
            // The common list "CM" has its own cap of 30 tokens, counted the same way.
            if (FeatureMaster.AcceptedSilent("COMMONWLIST") && wlName == "CM" &&
                30 < GetWLItemsCount(wlName) + items.Count)
            {
                ConfirmBox.Show("You have allowed 30 symbol(s) to add");
                return newlist;
            }
			if ( wlItems.ContainsKey( StoredName( wlName ) ) )
			{
				var cwl = wlItems[ StoredName( wlName ) ];
				// New tokens are inserted at the selected token's index, before it. Each insert
				// uses the same index, so they end up in reverse order. For example, [a,b,c] with
				// c selected and items [x,y] becomes [a,b,y,x,c]. If the selected token is absent,
				// tokens are appended instead.
				var sindex = cwl.IndexOf( selectedToken );
				items.ForEach( i =>
					{
						if (cwl.Contains(i))
						{
							// A duplicate in a single-token add shows a message straight away.
							// Duplicates in a multi-token add are counted, and a message appears
							// only when there are two or more.
							if (items.Count > 1)
							{
								duplicatecount++;
							}
							else
							{
								ConfirmBox.Show("Selected scrip already added in watchlist.");
							}
							return;
						}
						newlist.Add( i );
						if ( sindex < 0 )
						{
							cwl.Add( i );
							return;
						}
						cwl.Insert( sindex, i );
					} );
				if ( duplicatecount >= 2 )
				{
					ConfirmBox.Show( " Multiple Selected scrip already added in watchlist." );
				}
			}
			else
			{
				// A new list is stored under the name as given, and the caller's list object
				// itself becomes the stored list.
				wlItems.Add( wlName, items );
				newlist.AddRange( items );
			}
            // Only genuinely new tokens are reported to the server for the common list.
            if (FeatureMaster.AcceptedSilent("COMMONWLIST") && wlName == "CM" && newlist.Count > 0 )
            {
                DataSubscribe.AddScripWatchList( newlist, wlName );
            }
		    SaveList();
			EventManager.Invoke("WLUpdated", wlName );
		    return newlist;
		}

		/// <summary>
		/// update the items in the given watchlist
		/// </summary>
		/// <param name="wlName">watchlist name to be updated</param>
		/// <param name="items">new items for the given watchlist name</param>
		public static void StoreWLItems(string wlName, List<int> items)
		{
			// Replaces the stored list with the caller's list object. Unknown names are ignored,
			// and nothing is saved or sent to the server.
			wlName = StoredName( wlName );
			if (wlItems.ContainsKey(wlName))
			{
				wlItems[wlName] = items;
			}

		}

		/// <summary>
		/// update the items in the given watchlist
		/// </summary>
		/// <param name="wlName">watchlist name to be updated</param>
		/// <param name="items">new items for the given watchlist name</param>
		public static void UpdateWLItems(string wlName, List<int> items)
		{
			if (items == null || string.IsNullOrEmpty(wlName))
			{
				return;
			}
			wlName = StoredName( wlName );
		    // The copy is taken first because the caller may pass the stored list itself. Clearing
		    // it would then empty the source before its tokens were copied back.
		    var newItems = new List<int>(items);
		    if (wlItems.ContainsKey(wlName))
		    {
		        wlItems[wlName].Clear();
		    }
		    else
		    {
		        wlItems[wlName] = new List<int>();
		    }
		    newItems.ForEach(t =>
		        {
		            wlItems[wlName].Add(t);
		        });
		    // The price-update cache receives the caller's original list object.
		    UpdateCurWlItems(wlName, items);
			SaveList();
		}

		/// <summary>
		///  keep the item's/scrip cache whose price updates are recieved from server, just to improve the calculation
		/// </summary>
		/// <param name="wlName"></param>
		/// <param name="items"></param>
		private static void UpdateCurWlItems(string wlName, List<int> items)
		{
		    // The cache holds at most one watchlist. If that same name is cached, missing tokens
		    // are appended: cached [1,2] updated with [2,3] becomes [1,2,3]. Any other name
		    // replaces the whole cache with just that list.
		    if (items == null) return;
            if (_curWlItems.ContainsKey(wlName) && wlItems.ContainsKey(wlName) && _curWlItems.Count > 0)
            {
                var curritems = _curWlItems[wlName];
                var newitems = items.Except(curritems).ToList();
                if (newitems.Count >= 0)
                {
                    curritems.AddRange(newitems);
                }
                _curWlItems[wlName] = curritems;
                return;
            }
		    _curWlItems.Clear();
		    _curWlItems.Add(wlName, items);
		}

		/// <summary>
		/// add new watch list name
		/// </summary>
		/// <param name="wlName">watchlist name to be added</param>
		/// <returns>returns true if the watchlist is added, else (if the watchlist already exists) returns false</returns>
		public static bool AddWL(string wlName)
		{
			// Existence is checked through StoredName, but the new list is added under the given
			// name, with an initial capacity of 300.
			if ( wlItems.ContainsKey( StoredName( wlName ) ) )
			{
				return false;
			}
			var list = new List<int>(300);
			wlItems.Add( wlName, list );
		    SaveList();
			return true;
		}

		/// <summary>
		/// return the list of watchlist
		/// </summary>
		/// <returns>a string array containing the watchlist names</returns>
		public static string[] GetWL()
		{
			// Names come in dictionary enumeration order. Only a first name of "Default 30" is
			// shown as "My Watch1", and the stored key is not changed.
			if ( wlItems == null || wlItems.Count <= 0 )
			{
				return new string[0];
			}
			var arr = new string[wlItems.Keys.Count];
			wlItems.Keys.CopyTo( arr, 0 );
			if ( arr.Length != 0 && arr[ 0 ].Trim() == "Default 30" )
			{
				arr[ 0 ] = "My Watch1";
			}
			return arr;
		}

		/// <summary>
		/// A list of Broker watchlist
		/// </summary>
		/// <returns></returns>
		public static string[] GetBkrWL()
		{
			// Returns a copy of the broker group names, possibly empty. The broker lists are
			// filled only from the broker file.
			var arr = new string[BrwlItems.Keys.Count];
			BrwlItems.Keys.CopyTo(arr, 0);
			return arr;
		}
		/// <summary>
		/// delete the given watchlist name
		/// </summary>
		/// <param name="wlName">watchlist name to be deleted</param>
		public static void DeleteWL(string wlName)
		{
			// RemoveAll runs first so that the server unsubscribe and BList removal still see the
			// tokens before the key is dropped.
			wlName = StoredName( wlName );
			if ( wlItems.ContainsKey( wlName ) )
			{
                RemoveAll(wlName);
				wlItems.Remove( wlName );
			}
		}

		/// <summary>
		/// remove item by token from the given watchlist
		/// </summary>
		/// <param name="wlName">watchlist name</param>
		/// <param name="token">token value of the scrip to remove</param>
		public static void RemoveItem(string wlName, int token)
		{
			wlName = StoredName( wlName );
			if (wlItems.ContainsKey(wlName))
			{
				wlItems[wlName].Remove(token);
			}
            // The server and BList removals run with this token even when the list did not contain
            // it.
            var tokens = new List<int>() { token };
            if (FeatureMaster.AcceptedSilent("COMMONWLIST") && wlName == "CM" )
            {
                DataSubscribe.RemoveScripWatchList(tokens, wlName);
            }
            BList.RemoveTradeFnOToken(tokens);
			SaveList();
		}

		/// <summary>
		/// remove all items of the given watchlist
		/// </summary>
		/// <param name="wlName">watchlist name</param>
		public static void RemoveAll(string wlName)
		{
			wlName = StoredName( wlName );
			if ( wlItems.ContainsKey( wlName ) )
			{
				// The token list is handed to the server and BList before it is cleared, because
				// clearing empties the same list object.
				var toks = wlItems[ wlName ];
                if (FeatureMaster.AcceptedSilent("COMMONWLIST") && wlName == "CM")
                {
					DataSubscribe.RemoveScripWatchList( toks, wlName );
                }
				BList.RemoveTradeFnOToken( toks );
				SaveList();
                wlItems[wlName].Clear();
			}
		}

		/// <summary>
		/// return the list of tokens for the given watchlist name
		/// </summary>
		/// <param name="wlName">watchlist name</param>
		/// <returns>array of tokens in the watchlist</returns>
		public static List<int> GetWLItems(string wlName)
		{
			// Returns the stored list object, not a copy, so changes made by callers alter the
			// watchlist directly. Null means an empty name or no such list.
			if (string.IsNullOrEmpty(wlName))
			{
				return null;
			}
			// "Default 30" is first turned into "My Watch1". StoredName then maps it back to
			// "Default 30" when only the legacy key exists.
			if ( wlName == "Default 30" )
			{
				wlName = "My Watch1";
			}
			wlName = StoredName( wlName );
			if ( !wlItems.ContainsKey( wlName ) )
			{
				return null;
			}
			return wlItems[ wlName ];
		}

		/// <summary>
		/// The name a watchlist is stored under: GetWL shows a first list saved under the legacy
		/// name "Default 30" as "My Watch1", so that name finds it while no "My Watch1" is stored.
		/// </summary>
		private static string StoredName(string wlName)
		{
			if ( wlName == "My Watch1" && !wlItems.ContainsKey( wlName ) && wlItems.ContainsKey( "Default 30" ) )
			{
				return "Default 30";
			}
			return wlName;
		}
		public static List<int> GetCurrentWLItems()
		{
			// Returns the single cached list filled by UpdateWLItems, or null before any update.
			if ( _curWlItems.Count <= 0 )
			{
				return null;
			}
			return _curWlItems.Values.FirstOrDefault();
		}
		/// <summary>
		/// Get scrip tokens list from broker watchlist
		/// </summary>
		/// <param name="wlName"></param>
		/// <returns></returns>
		public static List<int> GetBrWLItems(string wlName)
		{
			// Returns the live broker list, or null for an empty or unknown group name.
			if (string.IsNullOrEmpty(wlName))
			{
				return null;
			}
			if (!BrwlItems.ContainsKey(wlName))
			{
				return null;
			}
			return BrwlItems[wlName];
		}
		/// <summary>
		/// Zero is returned both for an empty list and for a missing name.
		/// </summary>
		public static int GetWLItemsCount(string wlName)
		{
			if (string.IsNullOrEmpty(wlName))
			{
				return 0;
			}
			wlName = StoredName( wlName );
			if (!wlItems.ContainsKey(wlName))
			{
				return 0;
			}
			return wlItems[wlName].Count;
		}
		public static int GetBrWLItemsCount(string wlName)
		{

			if(string.IsNullOrEmpty(wlName))
			{
				return 0;
			}
			if (!BrwlItems.ContainsKey(wlName))
			{
				return 0;
			}
			return BrwlItems[wlName].Count;
		}

		/// <summary>
		/// return true if the given token is contained in any watchlist's item
		/// </summary>
		/// <param name="token">token to find in watchlists</param>
		/// <returns>true if the given token is contained in any watchlist's item</returns>
		public static bool Contains(int token)
		{
			// Tokens of zero or below are never looked up. Otherwise each displayed name is
			// resolved back through GetWLItems, which keeps the legacy "Default 30" list
			// searchable.
			if (token <= 0)
			{
				return false;
			}
			var wl_list = GetWL();
			if ( wl_list == null || wl_list.Length == 0)
			{
				return false;
			}
			return wl_list.Select(GetWLItems).Where(wi => wi != null).Any(wi => wi.Contains(token));
		}
	}
}
