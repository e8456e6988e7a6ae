/*
 * Synchronises locally cached market data with the broker and data servers during startup, and
 * prepares the flash text shown to the user. Run calls StartAllProcess, which loads the feature
 * master and entitlement in BrokerHostDwd, reads local versions from vt.dat in Start, fetches
 * server versions in GetValueFromServer, and marks stale items in VersionCompare. CommonHostDwd
 * then downloads each flagged item per active market and copies the server version into the local
 * table only when that item's download succeeds. Three static dictionaries carry this state across
 * the whole sequence: local versions, server versions and per-key download flags. _omsKeyMaster
 * must be set before Start runs, and SaveVersion in Run's finally block writes the local table
 * back. When the version list cannot be fetched, a reduced safe-mode path builds symbols from the
 * local cache instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AppLogs;
using Charting.ChartData;
using Controls;
using Core;
using ExData;
using Newtonsoft.Json;
using Prog;
using Symbols;
using X.Pack;

namespace Prog
{
	/// <summary>
	/// All state is static, so every member works on the same shared tables; an instance only
	/// guarantees that the data folder exists.
	/// </summary>
	public class SDManager
	{
		/// <summary>
		/// Root folder for downloads; WriteBytes, the three-argument WriteData, ReadBytes and
		/// SaveVersion all resolve file names relative to it.
		/// </summary>
		private static readonly string FPath = LoginManager.AllUsersPath + "\\Data\\";
		/// <summary>
		/// Each GetData, GetCompressData and GetRiskDisclosureData call assigns a new client here
		/// and disposes it in its finally block, so the field only refers to the most recent
		/// client.
		/// </summary>
		private static CWC _wc;
		/// <summary>
		/// CommonHostDwd rebuilds this from the current DataServerIP before its downloads, so the
		/// value set at type load is replaced before use there.
		/// </summary>
		private static string _curl = "https://" + LoginManager.DataServerIP;
		/// <summary>
		/// Built once at type load from the first DADIPs entry and the protocol at that moment;
		/// setting HttpProtocal later in BrokerHostDwd does not change it.
		/// </summary>
		private static string Burl = LoginManager.HttpProtocal + LoginManager.DADIPs[0];
		/// <summary>
		/// Symbol subfolder; WriteMasterFile writes here, and CheckIndices uses the presence of
		/// "&lt;market id&gt;.Idx.dat" here to decide whether index files must be fetched.
		/// </summary>
		private static readonly string SPath = LoginManager.AllUsersPath + "\\Data\\Syms\\";
		
		/// <summary>
		/// Local versions keyed by market name plus item code, for example "NSECM", with twin keys
		/// carrying "_" and the upper-cased OMS key. Start fills it from vt.dat, each successful
		/// download raises an entry to the server value, and SaveVersion persists it.
		/// </summary>
		public static readonly Dictionary<string, int> LrawData = new Dictionary<string, int>();
		/// <summary>
		/// Server versions parsed by LoadVersions; not readonly because LoadVersions can replace it
		/// with a copy of LrawData.
		/// </summary>
		public static Dictionary<string, int> DrawData = new Dictionary<string, int>();
		
		/// <summary>
		/// Download flags set by VersionCompare: true means the server version is newer or the key
		/// was unknown locally, false means the local copy is current. Each key is added at most
		/// once.
		/// </summary>
		public static readonly Dictionary<string, bool> FData = new Dictionary<string, bool>();

		/// <summary>
		/// Market id mapped to the last trading date parsed from that market's "LTD" version
		/// number, which is stored as yyyymmdd.
		/// </summary>
		private static readonly Dictionary<int, DateTime> LtDateFromServer = new Dictionary<int, DateTime>();
		private static bool _isNewlyUpdated = true;
		/// <summary>
		/// Becomes true only when the common version list downloads with content; StartAllProcess
		/// uses it to choose between CommonHostDwd and the safe-mode path.
		/// </summary>
		private static bool _iscom;
		/// <summary>
		/// Flash text being assembled by NewFlash or RefreshFlashData before it is compressed to
		/// FlashData.txt.
		/// </summary>
		private static string _newflash;
		/// <summary>
		/// EOD part of the flash text, taken from EODDatas by DownloadEodVal.
		/// </summary>
		private static string _flashEod;
		/// <summary>
		/// Snapshot of the FII lines written by FiiCheck, reused by RefreshFlashData so it does not
		/// have to parse the FII file again.
		/// </summary>
		private static string _flashFii;
		private static string _flashDii;
		/// <summary>
		/// Stored lower-cased by StartAllProcess and upper-cased wherever a twin key is formed.
		/// ResetScripMasterVersion, VersionCompare and CheckSymbolInfo call ToUpper on it, so it
		/// must be set before they run.
		/// </summary>
		private static string _omsKeyMaster;
		/// <summary>
		/// Built at type load, so it keeps the protocol and first DADIPs entry that were current at
		/// that time.
		/// </summary>
		private static string apiAuthenicateUrl = LoginManager.HttpProtocal + LoginManager.DADIPs[0] + "/api/Authenticate";
		/// <summary>
		/// Same folder as SPath; CommonHostDwd writes the spread master file here through the
		/// full-path WriteData overload.
		/// </summary>
		private static readonly string Masterpath = LoginManager.AllUsersPath + "\\Data\\Syms\\";

		public SDManager()
		{
			if (!Directory.Exists(FPath))
			{
				Directory.CreateDirectory(FPath);
			}
		}

		/// <summary>
		/// Sets the version to zero for three exchanges times four item types, both plain and
		/// OMS-suffixed, which is 24 keys in all, and saves at once. A zero version makes
		/// CheckSymbolInfo skip the versioned request on the next start.
		/// </summary>
		public static void ResetScripMasterVersion()
		{
			if (LrawData == null)
			{
				return;
			}
			LrawData["NSECM"] = 0;
			LrawData["NSEFO"] = 0;
			LrawData["NSECUR"] = 0;
			LrawData["NSEMUL"] = 0;

			LrawData["BSECM"] = 0;
			LrawData["BSEFO"] = 0;
			LrawData["BSECUR"] = 0;
			LrawData["BSEMUL"] = 0;

			LrawData["MCXCM"] = 0;
			LrawData["MCXFO"] = 0;
			LrawData["MCXCUR"] = 0;
			LrawData["MCXMUL"] = 0;

			// _omsKeyMaster is dereferenced here, so this method is only usable after
			// StartAllProcess has set it.
			LrawData["NSECM_" + _omsKeyMaster.ToUpper()] = 0;
			LrawData["NSEFO_" + _omsKeyMaster.ToUpper()] = 0;
			LrawData["NSECUR_" + _omsKeyMaster.ToUpper()] = 0;
			LrawData["NSEMUL_" + _omsKeyMaster.ToUpper()] = 0;

			LrawData["BSECM_" + _omsKeyMaster.ToUpper()] = 0;
			LrawData["BSEFO_" + _omsKeyMaster.ToUpper()] = 0;
			LrawData["BSECUR_" + _omsKeyMaster.ToUpper()] = 0;
			LrawData["BSEMUL_" + _omsKeyMaster.ToUpper()] = 0;

			LrawData["MCXCM_" + _omsKeyMaster.ToUpper()] = 0;
			LrawData["MCXFO_" + _omsKeyMaster.ToUpper()] = 0;
			LrawData["MCXCUR_" + _omsKeyMaster.ToUpper()] = 0;
			LrawData["MCXMUL_" + _omsKeyMaster.ToUpper()] = 0;

            
            // Persisting immediately keeps the reset in effect even if the application stops
            // before Run's finally block.
            SaveVersion();
		}
        /// <summary>
        /// For every named active market, zeroes the plain and OMS-suffixed versions of the four
        /// symbol item types and turns any existing flag for them on, so CheckSymbolInfo treats
        /// them as stale. isReset is true only when the whole loop finishes without an exception;
        /// CommonHostDwd relies on this to run the reset at most once per start.
        /// </summary>
        private static void ResetLocalMasterVer(out bool isReset)
        {
            isReset = false;
            if (LrawData == null)
            {
                return;
            }
            try
            {
                string[] scripMasterType = { "CM", "FO", "CUR", "MUL" };

                for (int i = 0; i < UC.GetActiveMktCount(); i++)
                {
                    string mktName = UC.GetMarketName(UC.GetAciveMktID(i));
                    if (string.IsNullOrEmpty(mktName))
                    {
                        continue;
                    }
                    foreach (string s in scripMasterType)
                    {
                        LrawData[mktName + s] = 0;
                        LrawData[mktName + s + "_" + _omsKeyMaster.ToUpper()] = 0;
                        // Only existing flags are changed. A key VersionCompare never saw stays
                        // absent, and CheckSymbolInfo then returns an empty string for it.
                        if (FData.ContainsKey(mktName + s))
                        {
                            FData[mktName + s] = true;
                        }
                        
                    }
                }
                isReset = true;
            }
            catch (Exception)
            {
                isReset = false;
            }
        }

		/// <summary>
		/// Writes one line per key of the form "key&lt;tab&gt;version", passed through Encode and
		/// ended with CRLF, to vt.dat. The file is replaced on every call. For example, key "NSECM"
		/// with version 5 becomes the encoding of "NSECM\t5".
		/// </summary>
		public static void SaveVersion()
		{
			try
			{
				if (LrawData == null)
				{
					return;
				}
				var sb = new StringBuilder();
				foreach (string key in LrawData.Keys)
				{
					string line = Encode(key + "\t" + LrawData[key]);
					// Encode returns an empty string only when it throws, and such lines are
					// dropped rather than written half-formed.
					if (!string.IsNullOrEmpty(line))
					{
						sb.Append(line + "\r\n");
					}
				}
				string fileName = FPath + "vt.dat";
				// Both branches overwrite the file: File.CreateText makes a new one, and
				// StreamWriter with a path and no append flag truncates an existing one.
				if (!File.Exists(fileName))
				{
					using (StreamWriter sw = File.CreateText(fileName))
					{
						sw.Write(sb);
						return;
					}
				}
				using (var streamWriter = new StreamWriter(fileName))
				{
					streamWriter.Write(sb);
				}
			}
			catch (Exception ex)
			{
				Logs.Write(ex, "Dwd Mgr local Version Saving into file");
			}
		}

		/// <summary>
		/// Public entry point for the startup sync. Splash messages and the percentage events
		/// report progress, and the finally block saves versions and reports 100 even when startup
		/// fails with an exception.
		/// </summary>
		public static void Run()
		{
			try
			{
				EventManager.Invoke("SPLASH", "Connecting to data server...");
				EventManager.Invoke("SPLASHPERCENTAGE", 0);
				if (!Directory.Exists(FPath))
				{
					Directory.CreateDirectory(FPath);
				}
				StartAllProcess();
				// IsSafeMode is cleared when the version list downloads, so reaching this branch
				// means CommonHostDwd, which normally calls IdxInit and UpdateAssociation, did not
				// run. Each active market therefore gets a "!" index placeholder and a one-slot
				// group array whose element is null.
				if (LoginManager.IsSafeMode)
				{
					int activeMktCount = UC.GetActiveMktCount();
					for (int i = 0; i < activeMktCount; i++)
					{
						int aciveMktID = UC.GetAciveMktID(i);
						string[] groups = new string[1];
						SIMap.IdxInit(aciveMktID, "!");
						SIMap.UpdateAssociation(aciveMktID, groups);
					}
				}
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
			finally
			{
				SaveVersion();
				EventManager.Invoke("SPLASHPERCENTAGE", 100);
			}
		}

		/// <summary>
		/// Turns each character into two capital letters. Its low byte is split into a high and a
		/// low four-bit nibble, and each nibble is added to 'A', so the output is twice as long and
		/// uses only 'A' to 'P'. For example "N\t3" gives 'N' 0x4E to "EO", tab 0x09 to "AJ" and
		/// '3' 0x33 to "DD", so the result is "EOAJDD".
		/// </summary>
		private static string Encode(string stringToEncode)
		{
			try
			{
				string str = "";
				for (int i = 0; i < stringToEncode.Length; i++)
				{
					// The cast keeps only the low eight bits, so a character above 255 does not
					// survive a round trip through Decode.
					byte num = (byte) stringToEncode[i];
					int num3 = ((num >> 4) & 15);
					int num4 = ((num) & 15);
					str += ((char) (num3 + 65)).ToString();
					str += ((char) (num4 + 65)).ToString();
				}
				return str;
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Used to wrap the built-in safe-mode feature text before FeatureMaster.Populate receives
		/// it. Encoding.ASCII replaces any non-ASCII character with '?'.
		/// </summary>
		private static string Base64Encode(string strToEncode)
		{
			try
			{
				return Convert.ToBase64String(
					Encoding.ASCII.GetBytes(strToEncode));
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Reverses Encode by reading letters in pairs: (first minus 'A') shifted left by four plus
		/// (second minus 'A') gives one character, so "EOAJDD" becomes "N\t3". An odd-length input
		/// returns an empty string, which Start treats as a line to skip.
		/// </summary>
		private static string Decode(string strDecrypt)
		{
			try
			{
				var strmsg = new StringBuilder();
				if (((strDecrypt.Length%2) != 0))
				{
					return strmsg.ToString();
				}
				for (int i = 0; i < strDecrypt.Length; i = (i + 2))
				{
					int num = (((char) strDecrypt[i]) - 65) << 4;
					num = (num + (((char) strDecrypt[(i + 1)]) - 65));
					strmsg.Append((char) num);
				}
				return strmsg.ToString();
			}
			catch
			{
				return "";
			}
		}

		private static void Start()
		{
			string fileName = FPath + "vt.dat";
			// No version file, for example on first run, leaves LrawData empty, so every server
			// key is later flagged for download.
			if (!File.Exists(fileName) || LrawData == null)
			{
				return;
			}
			string[] scripMasterType = new string[] {"CM", "FO", "CUR", "MUL"};
			using (var sr = new StreamReader(fileName))
			{
				string line;
				while ((line = sr.ReadLine()) != null)
				{
					// Lines are trimmed before decoding so that CR or space characters do not make
					// the length odd.
					line = Decode(line.Trim());
					if (!String.IsNullOrEmpty(line))
					{
						string[] fields = line.Trim().Split('\t');
						if (fields.Length >= 2)
						{
							string key = fields[0].Trim();
							if (!String.IsNullOrEmpty(key))
							{
								int version;
								// A version that cannot be parsed is stored as 0.
								int.TryParse(fields[1].Trim(), out version);
								// When a key appears twice in the file, the first value is kept.
								if (!LrawData.ContainsKey(key))
								{
									LrawData.Add(key, version);
								}
							}
						}
					}
				}
			}
			// New twin keys are collected in a separate table and merged afterwards, because the
			// loop indexes LrawData by position and its Count would change if keys were added
			// during the loop.
			var newVersionProgress = new Dictionary<string, int>();
			for (int i = 0; i < LrawData.Count; i++)
			{
				string key1 = LrawData.ElementAt(i).Key;

				// Gives each plain MASTER key an OMS-suffixed twin starting at 0; for example
				// "NSEMASTER" with OMS key "abc" adds "NSEMASTER_ABC" = 0.
				if (key1.ToUpper().Contains("MASTER") && !key1.Contains("_") && !String.IsNullOrEmpty(_omsKeyMaster))
				{
					string newKey = key1 + "_" + _omsKeyMaster.ToUpper();
					if (!LrawData.ContainsKey(newKey))
					{
						newVersionProgress.Add(newKey, 0);
					}
				}

				// Takes the first three characters as the market name and adds a twin only when
				// the key is exactly market plus type. "NSECM" gets "NSECM_<OMSKEY>", but a longer
				// key that merely contains "CM" does not.
				if (scripMasterType.Any(w => key1.Contains(w)))
				{
					var mktName = key1.Substring(0, 3);
					foreach (var s in scripMasterType)
					{
						var combinationName = mktName + s;
						if (key1 == combinationName)
						{
							if (!String.IsNullOrEmpty(_omsKeyMaster))
							{
								string newKey = key1 + "_" + _omsKeyMaster.ToUpper();
								if (!LrawData.ContainsKey(newKey))
								{
									newVersionProgress.Add(newKey, 0);
								}
							}
						}
					}
				}
			}
            
			if (newVersionProgress.Count > 0)
			{
				foreach (var item in newVersionProgress)
				{
					if (!LrawData.ContainsKey(item.Key))
					{
						LrawData.Add(item.Key, item.Value);
					}
				}
			}
		}

		/// <summary>
		/// Requests the "cmv" command from the data server and parses the reply into DrawData; an
		/// empty reply leaves DrawData unchanged.
		/// </summary>
		private static void GetValueFromServer()
		{
			LoadVersions(CommonHostVersionDwd(string.Concat("https://" + LoginManager.DataServerIP, "/dataservice/imservice.aspx?cmd=cmv")));
		}

		/// <summary>
		/// A non-empty reply sets _iscom and clears safe mode. An empty reply or an exception
		/// leaves _iscom false, which sends StartAllProcess down the safe-mode path.
		/// </summary>
		private static string CommonHostVersionDwd(string commonurl)
		{
			try
			{
				bool isDownload;
				string data = GetData(commonurl, out isDownload);
				if (!String.IsNullOrEmpty(data))
				{
					_iscom = true;
					LoginManager.IsSafeMode = false;
				}
				return data;
			}
			catch (Exception ex)
			{
				_iscom = false;
				Logs.Write(ex);
			}
			return "";
		}

		/// <summary>
		/// The reply has sections separated by "||" plus CRLF. A section that is only "!" is
		/// skipped. The second tab field of a section's first line is a prefix, and each later
		/// "item&lt;tab&gt;version" line sets DrawData[prefix + item]. For example, the section
		/// "X\tNSE\nCM\t42" sets DrawData["NSECM"] = 42.
		/// </summary>
		private static void LoadVersions(string vt)
		{
			try
			{
				if (!String.IsNullOrEmpty(vt) && DrawData != null)
				{
					var sections = vt.Split(new[] {"||\r\n"}, StringSplitOptions.RemoveEmptyEntries);
					if (sections.Length < 1)
					{
						return;
					}
					foreach (string section in sections)
					{
						if (!String.IsNullOrEmpty(section) && !(section.Trim() == "!"))
						{
							var lines = section.Trim().Split('\n');
							// A section needs a header and at least one item line; lines are split
							// on '\n' and trimmed, which also removes any '\r'.
							if (lines.Length >= 2)
							{
								string prefix;
								try
								{
									// A header without a second tab field throws, the prefix
									// becomes empty, and the whole section is ignored.
									prefix = lines[0].Trim().Split('\t')[1];
								}
								catch
								{
									prefix = "";
								}
								if (!String.IsNullOrEmpty(prefix))
								{
									for (int i = 1; i < lines.Length; i++)
									{
										string[] fields = lines[i].Trim().Split('\t');
										if (fields.Length >= 2)
										{
											string key = prefix + fields[0].Trim();
											if (!String.IsNullOrEmpty(key))
											{
												int version;
												int.TryParse(fields[1].Trim(),
													out version);
												if (!DrawData.ContainsKey(key))
												{
													DrawData.Add(key, version);
												}
												else
												{
													// A key repeated in a later section overwrites the
													// earlier version.
													DrawData[key] = version;
												}
											}
										}
									}
								}
							}
						}
					}

					// Local keys the server did not list are copied across with their local
					// version, so VersionCompare finds them equal and flags them false instead of
					// adding them as new.
					if (LrawData != null && LrawData.Count > 0)
					{
						foreach (var key in LrawData.Keys)
						{
							if (!DrawData.ContainsKey(key))
							{
								DrawData.Add(key, LrawData[key]);
							}
						}
					}
				}

				// This runs even when the reply was empty: if nothing was parsed but more than
				// five local versions exist, the server table becomes a copy of the local one, so
				// nothing is flagged and startup proceeds from the cache.
				if (DrawData != null && (DrawData.Count == 0 && LrawData != null && LrawData.Count > 5))
				{
					DrawData = new Dictionary<string, int>(LrawData);
				}
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		/// <summary>
		/// Decides, for every server key, whether to download. For a known, not-yet-flagged key it
		/// takes the local version, preferring the OMS-suffixed twin for MASTER keys and exact
		/// market-plus-type keys, then flags true when the server is newer. An unknown key is added
		/// locally at 0 and flagged true. An empty server table ends the process.
		/// </summary>
		private static void VersionCompare()
		{
			if (DrawData == null || DrawData.Count <= 0)
			{
				Core.ConfirmBox.Show("Download file Error, Please Try Again later");
				ExitProcess();
			}
			if (LrawData != null && FData != null && DrawData != null)
			{
				string[] scripMasterType = new string[] {"CM", "FO", "CUR", "MUL"};

				foreach (string dkey in DrawData.Keys)
				{
					int serverVersion = DrawData[dkey];
					if (LrawData.ContainsKey(dkey))
					{
						// A key that already has a flag is not compared again, which also prevents
						// FData.Add from throwing on a repeated call.
						if (!FData.ContainsKey(dkey))
						{
							int localVersion = LrawData[dkey];
							if (dkey.ToUpper().Contains("MASTER") && !dkey.Contains("_") && !String.IsNullOrEmpty(_omsKeyMaster))
							{
								string newKey = dkey + "_" + _omsKeyMaster.ToUpper();
								if (LrawData.ContainsKey(newKey))
								{
									localVersion = LrawData[newKey];
								}
							}

							if (scripMasterType.Any(w => dkey.Contains(w)))
							{
								var mktName = dkey.Substring(0, 3);
								foreach (var s in scripMasterType)
								{
									var combinationName = mktName + s;
									if (dkey == combinationName)
									{
										if (!String.IsNullOrEmpty(_omsKeyMaster))
										{
											string newKey = dkey + "_" + _omsKeyMaster.ToUpper();
											if (LrawData.ContainsKey(newKey))
											{
												localVersion = LrawData[newKey];
												// The plain key is aligned to its twin. For example,
												// with NSECM = 10, NSECM_ABC = 11 and a server value
												// of 12, NSECM becomes 11 and then 12 > 11 flags it
												// true.
												LrawData[dkey] = localVersion;
											}
										}
									}
								}
							}

							if ((serverVersion) > localVersion)
							{
								FData.Add(dkey, true);
								continue;
							}

							// A local version ahead of the server is pulled back to the server
							// value, including the twin, and is not downloaded. For example, local
							// 15 and server 12 both become 12 with the flag false.
							if ((localVersion) > serverVersion)
							{
								LrawData[dkey] = DrawData[dkey];
								if (LrawData.ContainsKey(dkey + "_" + _omsKeyMaster.ToUpper()))
								{
									LrawData[dkey + "_" + _omsKeyMaster.ToUpper()] = DrawData[dkey];
								}
								FData.Add(dkey, false);
								continue;
							}

							FData.Add(dkey, false);
						}
					}
					else
					{
						// A key the server lists but the local table lacks starts at version 0 and
						// is always flagged for download.
						LrawData.Add(dkey, 0);
						if (!FData.ContainsKey(dkey))
						{
							FData.Add(dkey, true);
						}
					}
				}
			}
		}

		/// <summary>
		/// Logs out and ends the process with exit code 0; no code after the call runs.
		/// </summary>
		private static void ExitProcess()
		{
			WebProcess.Logout();
			System.Environment.Exit(0);
		}

		/// <summary>
		/// Builds the fallback feature-master text used when the broker feature file cannot be
		/// obtained. It contains an "FE" section with "CODE&lt;tab&gt;number&lt;tab&gt;caption"
		/// lines grouped under '#' headings and package lines, a "WL" section of tab-separated
		/// rows, and a "DS" section, all separated by "||" lines. It sets IsSafeMode as a side
		/// effect and returns the text Base64-encoded for FeatureMaster.Populate.
		/// </summary>
		private static string SafeMode()
		{
			var sb = new StringBuilder();
			sb.AppendLine("FE");
			sb.AppendLine("#File Menu:");
			sb.AppendLine("CONFIGURE\t3\tConfigure");
			sb.AppendLine("ALARM\t3\tAlarm");
			sb.AppendLine("LIMITS\t3\tLimits");
			sb.AppendLine("FLASHCOLORS\t3\tFlash Colors");
			sb.AppendLine("#View Menu:");
			sb.AppendLine("TICKER\t3\tTicker");
			sb.AppendLine("STATUSBAR\t3\tStatus Bar");
			sb.AppendLine("NAVIGATEBAR\t3\tNavigate Bar");
			sb.AppendLine("INDICESPNL\t3\tIndices");
			sb.AppendLine("THEMES\t3\tThemes");
			sb.AppendLine("NEWLYUPDSCRIPS\t3\tNewly Updated Scrips");
			sb.AppendLine("BULKBLOCK\t3\tBulk and Block Deals");
			sb.AppendLine("GROSSDELDATA\t3\tGross Delivery Data");
			sb.AppendLine("IPOPERF\t3\tRecent IPO Performance");
			sb.AppendLine("FIIACTIVITY\t3\tRecent FII Activities");
			sb.AppendLine("INDICESVIEW\t3\tIndices View");
			sb.AppendLine("IDXPERF 3 Index Performance");
			sb.AppendLine("TOPSTOCKS\t3\tTop Stocks");
			sb.AppendLine("RESEARCHCALL\t3\tResearch Call");
			sb.AppendLine("ANN\t3\tAnnouncements");
			sb.AppendLine("BOARDMEETINGS\t3\tBoard Meatings");
			sb.AppendLine("SRSLEVELS\t5\tRes and Support - Indices");
			sb.AppendLine("WORLDMARKET\t5\tWorld Markets");
			sb.AppendLine("#Workspace Menu:");
			sb.AppendLine("Smart\t3\tSmart");
			sb.AppendLine("Standard\t3\tStandard");
			sb.AppendLine("StandardAndTrades\t5\tStandard with Trades");
			sb.AppendLine("LinkedChart\t5\tStandard with Charts");
			sb.AppendLine("MarketOverview\t5\tMarket Overview");
			sb.AppendLine("MultiWatch2\t5\tMulti Watch 2");
			sb.AppendLine("#Watchlist Menu:");
			sb.AppendLine("BROKERXCH\t7\tRecommended Watch");
			sb.AppendLine("MYWATCH\t3\tMy Watch");
			sb.AppendLine("CREATEWL\t3\tCreate");
			sb.AppendLine("DELETEWL\t3\tDelete");
			sb.AppendLine("#Tools Menu:");
			sb.AppendLine("MARKETBREADTH\t3\tMarket Breadth");
			sb.AppendLine("DOWNLOADHISTORY\t3\tDownload history");
			sb.AppendLine("DOWNLOADHISTORYDATE\t3\tBy Date");
			sb.AppendLine("DOWNLOADHISTORYSYMBOL\t3\tBy Symbol");
			sb.AppendLine("MKTMETER\t5\tMarket Meter");
			sb.AppendLine("INDEXMETER\t5\tIndex Meter");
			sb.AppendLine("LIVESCANNERCASH\t5\tCASH");
			sb.AppendLine("TOPSTOCKSHISTORY\t5\tTop Stock History");
			sb.AppendLine("TOPSTOCKS\t3\tTop Stocks");
			sb.AppendLine("#Help Menu:");
			sb.AppendLine("#Watchlist Icon:");
			sb.AppendLine("MAINCHART\t3\tChart");
			sb.AppendLine("MBP\t3\tMarket by Price");
			sb.AppendLine("SHOWHIDESNAPQUOTE\t3\tShow/Hide Snapquote");
			sb.AppendLine("CUSTOMIZATION\t3\tCustomize");
			sb.AppendLine("#Core Process:");
			sb.AppendLine("DYNAMICSORTING\t3\tDynamic Sorting");
			sb.AppendLine("#Right Click Menu:");
			sb.AppendLine("RSL\t3\tRes and Support");
			sb.AppendLine("YRMETER\t3\tMarket by Price");
			sb.AppendLine("DETAILEDQUOTE\t3\tDetailed Quote");
			sb.AppendLine("OTHERGROUPS\t3\tOther Groups");
			sb.AppendLine("INDEXGROUP\t3\tIndex Group");
			sb.AppendLine("#Packages:");
			sb.AppendLine("SILVER\t3");
			sb.AppendLine("GOLD\t5");
			sb.AppendLine("DIAMOND\t6");
			sb.AppendLine("PLATINUM\t7");
			sb.AppendLine("TITANIUM\t8");

			sb.AppendLine("||");
			sb.AppendLine("WL");
			sb.AppendLine("3\t2\t30\t1\t0\t1\t1\tR\tR\t1\t10");
			sb.AppendLine("5\t2\t100\t1\t1\t1\t1\tR\tR\t1\t10");
			sb.AppendLine("6\t2\t100\t1\t1\t1\t1\tR\tR\t1\t10");
			sb.AppendLine("7\t6\t250\t1\t1\t2\t1\tA\tR\t5\t20");
			sb.AppendLine("8\t6\t501\t3\t3\t4\t3\tA\tA\t99\t20");
			sb.AppendLine("9\t6\t501\t3\t3\t4\t3\tA\tA\t99\t20");
			sb.AppendLine("||");
			sb.AppendLine("DS");
			sb.AppendLine("DS1  www.calsalix.com");
			sb.AppendLine("Ds2 www.calsalixbku.com");
			// Setting safe mode here is what later makes Run give each market the placeholder
			// index data.
			LoginManager.IsSafeMode = true;
			return Base64Encode(sb.ToString());
		}

		/// <summary>
		/// The call order matters. The feature master must be populated before the OMS key is read
		/// from it, Start needs that key to form twin keys, and server versions must be loaded
		/// before VersionCompare builds the flags that CommonHostDwd or the safe-mode path depend
		/// on.
		/// </summary>
		private static void StartAllProcess()
		{
			List<int> activeMkt = UC.ActiveMarket;
			// The MCX-only subscription flag is set when market id 3 is active and neither 1 nor 2
			// is.
			if (!activeMkt.Contains(1) && !activeMkt.Contains(2) && activeMkt.Contains(3))
			{
				LoginManager.MCXonlySubscribe = true;
			}

			BrokerHostDwd();
			EventManager.Invoke("SPLASH", "Validating local and server data versions...");
			Thread.Sleep(200);
			_omsKeyMaster = FeatureMaster.OmsKeyMaster.ToLower();
			Start();
			GetValueFromServer();
			VersionCompare();
			Core.EventManager.Invoke("SPLASHPERCENTAGE", 2);
			// The check runs after VersionCompare has already used the tables, so it only guards
			// the download phase below.
			if (FData == null || DrawData == null || LrawData == null)
			{
				return;
			}

			if (_iscom)
			{
				CommonHostDwd();
			}
			else
			{
				// Safe-mode path: entitlement is forced to 5, the user is warned, and symbols are
				// built from the same CheckSymbolInfo calls as CommonHostDwd, without the other
				// per-market downloads.
				LoginManager.IsSafeMode = true;
				LoginManager.Entitlement = 5;
				ConfirmBox.Show("Application is running under Safemode, All features may not work.\r\nPlease contact administrator");
				// Buffer slots: 0 holds CM data, 1 holds FO followed by CUR data, 2 holds IID
				// data, and 3 holds "ds" data requested under the CM key.
				var buffer = new string[4];
				int cmVersion = 0;
				int activeMktCount = UC.GetActiveMktCount();
				for (int i = 0; i < activeMktCount; i++)
				{
					int aciveMktID = UC.GetAciveMktID(i);
					string mktName = UC.GetMarketName(aciveMktID);
					if (!string.IsNullOrEmpty(mktName))
					{
						if (LrawData.ContainsKey(mktName + "CM"))
						{
							// When several markets have a CM version, the last market's value is
							// passed to DoInit.
							cmVersion = LrawData[mktName + "CM"];
						}
						buffer[0] = buffer[0] + CheckSymbolInfo(mktName + "CM",
							"cmd=cm&m=" + aciveMktID + "&omskey=" + _omsKeyMaster + "&v=", false) + "\r\n";
						buffer[1] = buffer[1] + CheckSymbolInfo(mktName + "FO",
							"cmd=fo&m=" + aciveMktID + "&omskey=" + _omsKeyMaster + "&v=", true) + "\r\n";
						buffer[2] = buffer[2] + CheckSymbolInfo(mktName + "IID",
							"cmd=tt&m=" + aciveMktID + "&omskey=" + _omsKeyMaster + "&v=", true) + "\r\n";
						// The "cm" request above uses storeVer false, so the CM version is only
						// advanced by this "ds" request, after both requests have sent the same
						// old version.
						buffer[3] = buffer[3] + CheckSymbolInfo(mktName + "CM",
							"cmd=ds&m=" + aciveMktID + "&omskey=" + _omsKeyMaster + "&v=", true) + "\r\n";
						buffer[1] = buffer[1] + CheckSymbolInfo(mktName + "CUR",
							"cmd=cur&m=" + aciveMktID + "&omskey=" + _omsKeyMaster + "&v=", true) + "\r\n";
					}
				}
				LoginManager.LTDateFromServer = LtDateFromServer;
				LoginManager.GetLTDateFromFM(UC.GetAciveMktID(0));
				Symbols.Symbols.DoInit(buffer, cmVersion);
			}
			// Runs on both paths and sets the news-source and double-click chart flags from the
			// user's settings files.
			Localfileread();
			EventManager.Invoke("SPLASH", "Initializing and starting up the application...");
		}

		/// <summary>
		/// Records only which of the two feature-master data-server addresses, if either, matches
		/// the address in use; the address itself is not logged.
		/// </summary>
		private static void WriteDataServerIpLog()
		{
			var ds1Ip = FeatureMaster.FMDSIP1;
			var ds2Ip = FeatureMaster.FMDSIP2;

			if (string.IsNullOrEmpty(ds1Ip) && string.IsNullOrEmpty(ds2Ip))
			{
				Logs.Instance.Debug("Dataserver IP is not loaded from FM");
				return;
			}
			if (LoginManager.DataServerIP == ds1Ip)
			{
				Logs.Instance.Trace("Application connected with Dataserver IP: DS1");
				return;
			}
			if (LoginManager.DataServerIP == ds2Ip)
			{
				Logs.Instance.Trace("Application connected with Dataserver IP: DS2");
				return;
			}
			Logs.Instance.Trace("Application connected with Dataserver IP: connection string IP");
		}

		/// <summary>
		/// Loads the feature master. Outside safe mode it downloads NFM.txt, caches it as FM.txt
		/// and populates from it, or falls back to the built-in safe-mode text if the download
		/// fails. In safe mode it reads the cached FM.txt if present. After that it fetches broker
		/// groups, help links, DPR, cover-order limits and the token.
		/// </summary>
		private static void BrokerHostDwd()
		{
			if (!LoginManager.IsSafeMode)
			{
				bool g2;
				string str = GetData(Burl + "/IM/NFM.txt", out g2);
				// g2 is true only when GetData returned a non-empty string.
				if (g2)
				{
					WriteData(str, "FM.txt", false);
					FeatureMaster.Populate(str);
					if (LoginManager.IsTCPStreamonSSL)
					{
						// Only the protocol stored on LoginManager changes here; Burl and
						// apiAuthenicateUrl were built earlier and keep their old prefix.
						LoginManager.HttpProtocal = "https://";
					}
					if (LoginManager.IsEntitlement)
					{
						SetEntitlement();
					}
				}
				else
				{
					string str1 = SafeMode();
					if (LoginManager.IsEntitlement)
					{
						SetEntitlement();
					}
					// Setting 5 after SetEntitlement replaces whatever value the entitlement
					// service returned.
					LoginManager.Entitlement = 5;
					FeatureMaster.Populate(str1);
				}
			}
			else if (File.Exists(FPath + "FM.txt"))
			{
				string str3 = File.ReadAllText(FPath + "FM.txt");
				if (LoginManager.IsEntitlement)
				{
					SetEntitlement();
				}
				FeatureMaster.Populate(str3);
			}
			else
			{
				string str4 = SafeMode();
				if (LoginManager.IsEntitlement)
				{
					SetEntitlement();
				}
				LoginManager.Entitlement = 5;
				FeatureMaster.Populate(str4);
			}
			WriteDataServerIpLog();
			bool isDownload;
			byte[] brkgrpdata = GetCompressData(Burl + "/IM/brokergroup.txt", out isDownload);
			if (isDownload)
			{
				// The broker group file is saved as the raw downloaded bytes, without being
				// decompressed.
				WriteBytes(brkgrpdata, "BrokerGroup.txt");
			}
			string helpLinks = GetData(Burl + "/IM/HelpLinks.txt", out isDownload);
			if (isDownload)
			{
				WriteData(helpLinks, "HelpLinks.txt", false);
			}
			DownloadCommUnit();
			if (LoginManager.IsOMSValid)
			{
				bool isCoDownload;
				byte[] data = GetCompressData(Burl + "/IM/COMXc.csv", out isCoDownload);
				if (isCoDownload)
				{
					// The cover-order limits are decompressed and parsed, and only when the OMS is
					// valid.
					COFileReadProcess(Compression.Decompress(data));
				}
			}
			if (TradeFactory.OmsVendorInitialized == OmsVendor.Nest)
			{
				TradeFactory.GetHoldingsSymbol();
			}

		    // Blocks on the async token request. An empty string is stored when no credential
		    // branch applies or the request fails.
		    LoginManager.DartsToken = Task.Run(async () => await CreateDartsAuthToken()).Result;
		}

        /// <summary>
        /// Chooses the credential by MxdsAuth. OAUTH posts the access token only when one exists.
        /// XAUTH posts the auth key, creating it from the user name first when it is empty. Any
        /// other mode returns an empty string.
        /// </summary>
        private static async Task<string> CreateDartsAuthToken()
        {
            var drtToken = "";
            if (!string.IsNullOrEmpty(LoginManager.AccessToken) && LoginManager.MxdsAuth == "OAUTH")
            {
                drtToken =
                    await SDManager.CreateDartsAuthTokenAsync(
                            LoginManager.AccessToken);
            }
            else if (LoginManager.MxdsAuth == "XAUTH")
            {
                if (!string.IsNullOrEmpty(LoginManager.AuthKey))
                {
                    drtToken =
                        await SDManager.CreateDartsAuthTokenAsync(
                            LoginManager.AuthKey);
                }
                else
                {
                    LoginManager.CreateAuthKey(LoginManager.UserName);
                    drtToken =
                        await SDManager.CreateDartsAuthTokenAsync(
                            LoginManager.AuthKey);
                }
            }

            return drtToken;
        }

		/// <summary>
		/// Rebuilds the cover-order table from CSV lines. Lines starting with '#' are skipped, and
		/// a row needs at least three fields: broker id and two numbers. A fourth field, when
		/// present, becomes the third value; otherwise the second number is repeated. For example
		/// "12,1.5,3.0" stores (1.5, 3.0, 3.0) and "12,1.5,3.0,4.0" stores (1.5, 3.0, 4.0). A later
		/// row for the same broker replaces an earlier one, and a parse error stops the loop while
		/// keeping the rows already stored.
		/// </summary>
		private static void COFileReadProcess(string fileContent)
		{
			LoginManager._coverorder.Clear();
			try
			{

				foreach (var line in fileContent.Split(new[] { "\r\n" }, System.StringSplitOptions.None))
				{
					if (!line.StartsWith("#"))
					{
						var fields = line.Trim().Split(new[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
						if (fields.Length >= 3)
						{
							var broker = int.Parse(fields[0]);
							var range2 = fields[2];
							if (fields.Length > 3)
							{
								range2 = fields[3];
							}
							LoginManager._coverorder[broker] = new Tuple<float, float, float>(float.Parse(fields[1]), float.Parse(fields[2]), float.Parse(range2.ToString()));
						}
					}
				}

			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

        /// <summary>
        /// Posts the form field Token to the authenticate endpoint. On a success status the body is
        /// read as a JSON string value and returned. A failure status or any exception returns an
        /// empty string.
        /// </summary>
        private static async Task<string> CreateDartsAuthTokenAsync(string accessToken)
        {
            string responseToken = "";
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    var formContent =
                        new FormUrlEncodedContent(new[]
                        {
                            new KeyValuePair<string, string>("Token", accessToken)
                        });

                    HttpResponseMessage response = await httpClient.PostAsync(apiAuthenicateUrl, formContent);

                    if (response.IsSuccessStatusCode)
                    {
                        // Parse and get the response Token.
                        string content = await response.Content.ReadAsStringAsync();
                        responseToken = JsonConvert.DeserializeObject<string>(content);
                        Logs.Debug($"Vendor Token API Request: {apiAuthenicateUrl}");
                        Logs.Trace("Vendor Token Response received");
                    }
                    else
                    {
                        Logs.Trace(
                            $"Vendor Token Request API {apiAuthenicateUrl} failed with status code {response.StatusCode}");
                    }
                }
            }
            catch (Exception)
            {
                return responseToken;
            }

            return responseToken;
        }

		/// <summary>
		/// Issues a GET to https plus the domain, cancelled after two seconds. It returns true only
		/// for a success status, and false on timeout or request failure.
		/// </summary>
		private static bool CheckSSL(string domain)
		{
			using (var httpClient = new HttpClient())
			{
				using (CancellationTokenSource source = new CancellationTokenSource(TimeSpan.FromSeconds(2)))
				{
					try
					{
						var task = httpClient.GetAsync("https://" + domain, source.Token);
						return task.Result.IsSuccessStatusCode;
					}
					catch (OperationCanceledException)
					{
						return false;
					}
					catch (HttpRequestException)
					{
						return false;
					}
				}
			}
		}

		/// <summary>
		/// Fetches the user's entitlement record, compressed, from the broker host and splits it on
		/// tabs: field 0 user id, 1 entitlement, 2 cash threshold, 3 status. An empty record, fewer
		/// than four fields or a status other than "A" logs out and exits. A threshold of "-1"
		/// returns before the cash check. Any exception, such as a non-numeric entitlement, sets
		/// entitlement to 7 and clears both the cash and entitlement flags.
		/// </summary>
		private static void SetEntitlement()
		{
			try
			{
				bool flag;
				string str = Compression.Decompress(
					GetCompressData(
						Burl + "/dataservice/GetUserEntitlementData.aspx?cmd=UL&u=" + LoginManager.UserName,
						out flag));

				if (String.IsNullOrEmpty(str))
				{
					ConfirmBox.Show("Authorization services not running.\r\n Please report to Administrator.",
						ConfirmBox.Buttons.DontDoAnything,
						ConfirmBox.Icons.Warning);
					WebProcess.Logout();
					System.Environment.Exit(0);
					return;
				}
				var strArray = str.Split(new[] {"\t"}, StringSplitOptions.RemoveEmptyEntries);
				if (String.IsNullOrEmpty(str) || strArray.Length < 4)
				{
					Logs.Write("Set Entitlement Process : Invalid Input \t" + str);
					ConfirmBox.Show("Userid not authorized to use the application.\r\n Please contact administrator.",
						ConfirmBox.Buttons.DontDoAnything,
						ConfirmBox.Icons.Warning);
					WebProcess.Logout();
					System.Environment.Exit(0);
					return;
				}
				Logs.Write("Entitlement data: userId:" + strArray[0] + ",Entitlement:" + strArray[1] + ",Status:" +
					strArray[3] + "\t");
				if (String.IsNullOrEmpty(strArray[1]))
				{
					LoginManager.Entitlement = 7;
				}
				if (String.IsNullOrEmpty(strArray[1]))
				{
					LoginManager.Entitlement = 7;
				}
				else
				{
					// A numeric entitlement also recalculates the allowed watch-list counts.
					LoginManager.Entitlement = Int32.Parse(strArray[1]);
					FeatureMaster.SetAllowedWlCountsBasedonEntitlement();
				}
				if (!strArray[3].ToUpper().Equals("A"))
				{
					Logs.Write("status not active for this user " + LoginManager.UserName);
					ConfirmBox.Show("Userid not authorized to use the application.\r\n Please contact administrator.",
						ConfirmBox.Buttons.DontDoAnything,
						ConfirmBox.Icons.Warning);
					WebProcess.Logout();
					System.Environment.Exit(0);
				}
				// Returning here also skips the final raise to 7 at the end of the method.
				if (strArray[2] == "-1")
				{
					return;
				}
				// The cash check runs only when it is enabled. An empty threshold exits. A
				// positive threshold below LoginManager.CashBalance exits; for example, threshold
				// "5000" with CashBalance 10000 exits, while "0" passes.
				if (LoginManager.Iscashbalance)
				{
					if (String.IsNullOrEmpty(strArray[2]))
					{
						ConfirmBox.Show("You don't have minimum cash balance to use this product.\r\n Please contact administrator.",
							ConfirmBox.Buttons.DontDoAnything,
							ConfirmBox.Icons.Warning);
						WebProcess.Logout();
						System.Environment.Exit(0);
					}
					else if (Double.Parse(strArray[2]) > 0 && (Double.Parse(strArray[2]) < LoginManager.CashBalance))
					{
						ConfirmBox.Show("You don't have minimum cash balance to use this product.\r\n Please contact administrator.",
							ConfirmBox.Buttons.DontDoAnything,
							ConfirmBox.Icons.Warning);
						WebProcess.Logout();
						System.Environment.Exit(0);
					}
				}
				if (!String.IsNullOrEmpty(strArray[3]))
				{
					switch (strArray[3].ToUpper())
					{
						case "CNFUT":
						{
							LoginManager.IsOnDemandSubscribe = false;
							break;
						}
						case "ONDEMAND":
						{
							LoginManager.IsOnDemandSubscribe = true;
							break;
						}
						default:
						{
                            break;
						}
					}
				}
				// When entitlement checking is off, any level below 7 is raised to 7; for example,
				// 5 becomes 7 and the watch-list counts are recalculated.
				if (!LoginManager.IsEntitlement && LoginManager.Entitlement < 7)
				{
					LoginManager.Entitlement = 7;
					FeatureMaster.SetAllowedWlCountsBasedonEntitlement();
				}
			}
			catch (Exception ex)
			{
				Logs.Write("Set Entilement Process \t" + ex);
				LoginManager.Entitlement = 7;
				LoginManager.Iscashbalance = false;
				LoginManager.IsEntitlement = false;
			}
		}

		private static void CheckAppMismatch()
		{
			string str = FeatureMaster.ProductKey;
			String.IsNullOrEmpty(str);
		}

		/// <summary>
		/// Full download path. The first per-market loop handles master resets, the last trading
		/// date, multipliers and symbol buffers, then Symbols.DoInit runs and the newly updated
		/// scrip list is written. Common files come next, and a second per-market loop handles
		/// corporate actions, indices, scrip association and the flagged data files. Every download
		/// gated by FData copies the server version into LrawData only after it succeeds. The loop
		/// over common downloads at the end runs once.
		/// </summary>
		private static void CommonHostDwd()
		{
			_curl = "https://" + LoginManager.DataServerIP;
			var buffer = new string[4];
			int cmVersion = 0;
			bool isCmVersionZero = false;
			bool isReset = false;
			int activeMktCount = UC.GetActiveMktCount();
			for (int i = 0; i < activeMktCount; i++)
			{
				int aciveMktID = UC.GetAciveMktID(i);
				string mktName = UC.GetMarketName(aciveMktID);
				if (!string.IsNullOrEmpty(mktName))
				{
					// A flagged MASTER key triggers ResetLocalMasterVer once for all markets,
					// because isReset persists across the loop. The server MASTER version is then
					// copied into the plain key and its OMS twin.
					if (FData.ContainsKey(mktName + "MASTER") && FData[mktName + "MASTER"])
					{
						if (!isReset)
						{
							ResetLocalMasterVer(out isReset);
						}

						if (isReset)
						{
							if (DrawData.ContainsKey(mktName + "MASTER") && LrawData.ContainsKey(mktName + "MASTER"))
							{
								LrawData[mktName + "MASTER"] = DrawData[mktName + "MASTER"];
							}

							if (!String.IsNullOrEmpty(_omsKeyMaster))
							{
								string newKey = mktName + "MASTER" + "_" + _omsKeyMaster.ToUpper();
								if(LrawData.ContainsKey(newKey))
								{
									// The server table holds this key, because the flag that led
									// here came from iterating DrawData.
									LrawData[newKey] = DrawData[mktName + "MASTER"];
								}
								else
								{
									LrawData.Add(newKey, DrawData[mktName + "MASTER"]);
								}
							}
						}
					}
					// When the server's LTD was compared, whatever the flag value, the server date
					// is used and stored locally. Otherwise the locally stored date is used. Both
					// are parsed by GetTime as yyyymmdd.
					if (FData.ContainsKey(mktName + "LTD") && DrawData.ContainsKey(mktName + "LTD"))
					{
						int ltd = DrawData[mktName + "LTD"];
						DateTime ltDate = GetTime(ltd.ToString());
						LtDateFromServer[aciveMktID] = ltDate;
						LrawData[mktName + "LTD"] = DrawData[mktName + "LTD"];
					}
					else if (LrawData.ContainsKey(mktName + "LTD"))
					{
						int ltd = LrawData[mktName + "LTD"];
						DateTime ltDate = GetTime(ltd.ToString());
						LtDateFromServer[aciveMktID] = ltDate;
					}
					if (FData.ContainsKey(mktName + "MUL") && FData[mktName + "MUL"])
					{
						bool isMulDownload;
						byte[] mulData = GetCompressData(string.Concat(new object[]
						{
							_curl,
							"/IM/",
							aciveMktID,
							".MultiplierCmp.txt"
						}), out isMulDownload);
						if (isMulDownload)
						{
							// The multiplier file goes to the symbols folder, and its version is
							// advanced only after the file is written.
							WriteMasterFile(mulData, string.Concat(aciveMktID, ".Multiplier.txt"));
							if (DrawData.ContainsKey(mktName + "MUL") && LrawData.ContainsKey(mktName + "MUL"))
							{
								LrawData[mktName + "MUL"] = DrawData[mktName + "MUL"];
							}
						}
					}
					// Progress percentages are reported only for the first market, so a second
					// market does not move the bar backwards.
					if (i == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 5);
					}
					EventManager.Invoke("SPLASH", "Downloading master data updates...");
					if (LrawData.ContainsKey(mktName + "CM"))
					{
						cmVersion = LrawData[mktName + "CM"];
						if (cmVersion == 0)
						{
							// Remembers that at least one market had a zero CM version, because
							// cmVersion itself only keeps the last market's value.
							isCmVersionZero = true;
						}
					}
					// CM data is requested without storing the version; the "ds" request under the
					// same key below advances it.
					buffer[0] = buffer[0] + CheckSymbolInfo(mktName + "CM",
						"cmd=cm&m=" + aciveMktID + "&omskey=" + _omsKeyMaster + "&v=", false) + "\r\n";
					if (i == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 7);
					}
					buffer[1] = buffer[1] + CheckSymbolInfo(mktName + "FO",
						"cmd=fo&m=" + aciveMktID + "&omskey=" + _omsKeyMaster + "&v=", true) + "\r\n";
					if (i == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 9);
					}
					buffer[2] = buffer[2] + CheckSymbolInfo(mktName + "IID",
						"cmd=tt&m=" + aciveMktID + "&omskey=" + _omsKeyMaster + "&v=", true) + "\r\n";
					if (i == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 10);
					}
					buffer[3] = buffer[3] + CheckSymbolInfo(mktName + "CM",
						"cmd=ds&m=" + aciveMktID + "&omskey=" + _omsKeyMaster + "&v=", true) + "\r\n";
					if (i == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 12);
					}
					buffer[1] = buffer[1] + CheckSymbolInfo(mktName + "CUR",
						"cmd=cur&m=" + aciveMktID + "&omskey=" + _omsKeyMaster + "&v=", true) + "\r\n";
				}
			}
			LoginManager.LTDateFromServer = LtDateFromServer;
			LoginManager.GetLTDateFromFM(UC.GetAciveMktID(0));
			EventManager.Invoke("SPLASHPERCENTAGE", 15);
			// One zero CM version in any market makes DoInit receive 0, even if the last market's
			// version was non-zero.
			if (isCmVersionZero)
			{
				cmVersion = 0;
			}
			Symbols.Symbols.DoInit(buffer, cmVersion);
			// When all four buffers are empty or just "!", nothing changed on the server and no
			// newly updated scrip file is written.
			if ((buffer[0].Trim() == "!" || string.IsNullOrEmpty(buffer[0].Trim())) &&
				(buffer[1].Trim() == "!" || string.IsNullOrEmpty(buffer[1].Trim())) &&
				(buffer[2].Trim() == "!" || string.IsNullOrEmpty(buffer[2].Trim())) &&
				(buffer[3].Trim() == "!" || string.IsNullOrEmpty(buffer[3].Trim())))
			{
				_isNewlyUpdated = false;
			}
			else
			{
				WriteNewUpdatedScrips(buffer);
			}
			EventManager.Invoke("SPLASHPERCENTAGE", 30);
			byte[] spotData = GetCompressData(_curl + "/IM/MCXSpotXC.txt", out bool isDownload);
			if (isDownload && spotData != null && spotData.Length != 0)
			{
				WriteBytes(spotData, "MCXSpot.txt");
			}
			if (FeatureMaster.AcceptedSilent("SPREADWATCH"))
			{
				bool isDownload1;
				string spreadFile = GetData(_curl + "/IM/" + "SpreadMaster.txt", out isDownload1);
				if (isDownload1 && !string.IsNullOrEmpty(spreadFile))
				{
					// This overload takes a full path, so the spread master goes to the symbols
					// folder rather than the data folder.
					WriteData(spreadFile, Masterpath + "Spreadmaster.txt");
				}
			}
		    EventManager.Invoke("SPLASHPERCENTAGE", 32);
		    Symbols.Symbols.ProcessSpreadMaster();
			EventManager.Invoke("SPLASHPERCENTAGE", 35);
			string riskDisclosureData = GetRiskDisclosureData(_curl + "/im/RiskDisclosureDocument.txt", out bool isFound);
			if (isFound && !string.IsNullOrEmpty(riskDisclosureData))
			{
				string[] arrinfo = riskDisclosureData.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

				// The risk disclosure text is used only when it has exactly four non-empty lines;
				// any other count leaves the existing values unchanged.
				if (arrinfo.Length == 4)
				{
					LoginManager.RiskDisclosure1 = arrinfo[0];
					LoginManager.RiskDisclosure2 = arrinfo[1];
					LoginManager.RiskDisclosure3 = arrinfo[2];
					LoginManager.RiskDisclosure4 = arrinfo[3];
				}
			}
			int localVersion = 0;
			int mktCount = UC.GetActiveMktCount();
			for (int j = 0; j < mktCount; j++)
			{
				int mktId = UC.GetAciveMktID(j);
				string mktName = UC.GetMarketName(mktId);
				if (!string.IsNullOrEmpty(mktName))
				{
					string corpserFile;
					// Asks the server for the corporate-action symbols published since the local
					// HD version and maps each symbol to its EQ token. Distinct positive tokens
					// are recorded for the history download, and only the first list per market is
					// kept. A reply of a single line is ignored.
					if (FData.ContainsKey(mktName + "HD") && FData[mktName + "HD"])
					{
						// The key exists locally because FData keys come from DrawData, and
						// VersionCompare adds any missing server key to LrawData.
						localVersion = LrawData[mktName + "HD"];
						string corpVersion = localVersion.ToString();
						bool isCorpDownload;
						corpserFile = GetData(
							_curl + "/DataService/imservice.aspx?cmd=csl&m=" + mktId + "&v=" + corpVersion, out isCorpDownload);
						if (isCorpDownload)
						{
							string[] corpSymbols =
								corpserFile.Split(new[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries);
							if (corpSymbols.Length > 1)
							{
								List<int> tokens = new List<int>();
								foreach (string symbol in corpSymbols)
								{
									int token = Symbols.Symbols.Token(mktId, symbol, "EQ");
									if (token > 0 && !tokens.Contains(token))
									{
										tokens.Add(token);
									}
								}
								if (tokens.Count > 0)
								{
									HistDataDownload.DoCorpAction = true;
									if (!HistDataDownload.CorpActionList.ContainsKey(mktId))
									{
										HistDataDownload.CorpActionList.Add(mktId, tokens);
									}
								}
							}
						}
					}
					if (j == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 40);
					}
					EventManager.Invoke("SPLASH", "Initializing indices data...");
					// CheckIndices returns an empty string when nothing was downloaded, and that
					// value is still passed to IdxInit.
					corpserFile = CheckIndices(mktName + "IDX", mktId, mktId + ".idx.txt");
					SIMap.IdxInit(mktId, corpserFile);
					if (j == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 42);
					}
					EventManager.Invoke("SPLASH", "Initializing scrip asssociation...");
					// Slots 0 to 3 hold the m, s, p and other group files, in the order
					// UpdateAssociation receives them.
					string[] groups = new string[4];
					groups[0] = CheckIndices(mktName + "IDXMSA", mktId, mktId + ".mgroup.txt");
					groups[1] = CheckIndices(mktName + "IDXSSA", mktId, mktId + ".sgroup.txt");
					groups[2] = CheckIndices(mktName + "IDXPSA", mktId, mktId + ".pgroup.txt");
					groups[3] = CheckIndices(mktName + "OTHGP", mktId, mktId + ".OGroup.txt");
					SIMap.UpdateAssociation(mktId, groups);
					if (j == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 45);
					}
					EventManager.Invoke("SPLASH", "Downloading and updating other data...");
					// Runs only when the live scanner feature is enabled. Only the scanner file
					// advances the LSCAN version; the two performance files that follow are
					// written if present but do not affect it.
					if (FData.ContainsKey(mktName + "LSCAN") && FData[mktName + "LSCAN"] &&
						FeatureMaster.AcceptedSilent("LIVESCANNER"))
					{
						bool isLsDownload;
						byte[] lSData = GetCompressData(
							_curl + "/" + mktId + "/LiveScanner/" + mktId + ".LSDataXc.txt", out isLsDownload);
						if (isLsDownload && lSData != null && lSData.Length != 0)
						{
							WriteBytes(lSData, mktId + ".LSData.txt");
							LrawData[mktName + "LSCAN"] = DrawData[mktName + "LSCAN"];
						}
						if (j == 0)
						{
							EventManager.Invoke("SPLASHPERCENTAGE", 52);
						}
						bool isPerfDownload;
						lSData = GetCompressData(
							_curl + "/" + mktId + "/TSHistory/" + mktId + ".sidxpfxc.txt", out isPerfDownload);
						if (isPerfDownload && lSData != null && lSData.Length != 0)
						{
							WriteBytes(lSData, mktId + ".StkPerf.txt");
						}
						if (j == 0)
						{
							EventManager.Invoke("SPLASHPERCENTAGE", 57);
						}
						lSData = GetCompressData(
							_curl + "/" + mktId + "/TSHistory/" + mktId + ".idxpfxc.txt", out isPerfDownload);
						if (isPerfDownload && lSData != null && lSData.Length != 0)
						{
							WriteBytes(lSData, mktId + ".Idxpf.txt");
						}
					}
					if (FData.ContainsKey(mktName + "SMV") && FData[mktName + "SMV"])
					{
						bool isSmDownload;
						byte[] smData = GetCompressData(
							_curl + "/IM/" + mktId + ".smXc.txt", out isSmDownload);
						if (isSmDownload && smData != null && smData.Length != 0)
						{
							WriteBytes(smData, mktId + ".sm.txt");
							LrawData[mktName + "SMV"] = DrawData[mktName + "SMV"];
						}
					}
					if (j == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 60);
					}
					if (FData.ContainsKey(mktName + "EOD") && FData[mktName + "EOD"])
					{
						bool isEodDownload;
						byte[] eodData = GetCompressData(
							_curl + "/" + mktId + "/EOD/" + mktId + ".eodXc.txt", out isEodDownload);
						if (isEodDownload && eodData != null && eodData.Length != 0)
						{
							WriteBytes(eodData, mktId + ".EOD.txt");
						}
						if (j == 0)
						{
							EventManager.Invoke("SPLASHPERCENTAGE", 68);
						}
						bool isEodOptionsDownload;
						byte[] odData = GetCompressData(
							_curl + "/" + mktId + "/EOD/" + mktId + ".eodoptionsXc.txt", out isEodOptionsDownload);
						if (isEodOptionsDownload && odData != null && odData.Length != 0)
						{
							WriteBytes(odData, mktId + ".EODOptions.txt");
						}
						// The EOD version advances when the main EOD file was written, whether or
						// not the options file downloaded.
						if (isEodDownload && eodData != null && eodData.Length != 0)
						{
							LrawData[mktName + "EOD"] = DrawData[mktName + "EOD"];
						}
					}
					if (j == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 75);
					}
					if (FData.ContainsKey(mktName + "IDXTKNS") && FData[mktName + "IDXTKNS"])
					{
						bool isDownload2;
						string idxTknsData = GetData(_curl + "/" + mktId + "/" + mktId + ".IDXTKNLST.txt", out isDownload2);
						if (isDownload2 && !string.IsNullOrEmpty(idxTknsData))
						{
							WriteData(idxTknsData, mktId + ".Idxtknlst.txt", false);
							LrawData[mktName + "IDXTKNS"] = DrawData[mktName + "IDXTKNS"];
						}
					}
					if (j == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 77);
					}
					if (FData.ContainsKey(mktName + "IPO") && FData[mktName + "IPO"])
					{
						localVersion = LrawData[mktName + "IPO"];
						string ipoVersion = localVersion.ToString();
						bool isIpoDownload;
						byte[] iPOData = GetCompressData(
							_curl + "/DataService/imservice.aspx?cmd=ipoc&m=" + mktId + "&v=" + ipoVersion, out isIpoDownload);
						// The IPO version advances only when DownloadIpo merged and wrote the file
						// successfully.
						if (isIpoDownload && iPOData != null && (iPOData.Length != 0 && DownloadIpo(mktId, iPOData, FPath)))
						{
							LrawData[mktName + "IPO"] = DrawData[mktName + "IPO"];
						}
					}
					if (j == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 78);
					}
					if (FData.ContainsKey(mktName + "BB") && FData[mktName + "BB"])
					{
						bool isBbDownload;
						byte[] bBData = GetCompressData(
							_curl + "/" + mktId + "/" + mktId + ".bbXc.txt", out isBbDownload);
						if (isBbDownload && bBData != null && bBData.Length != 0)
						{
							WriteBytes(bBData, mktId + ".bb.txt");
							LrawData[mktName + "BB"] = DrawData[mktName + "BB"];
						}
					}
					if (j == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 79);
					}
					if (FData.ContainsKey(mktName + "IDXWt") && FData[mktName + "IDXWt"])
					{
						bool isIwDownload;
						byte[] iWData = GetCompressData(
							_curl + "/" + mktId + "/" + mktId + ".iw.txt", out isIwDownload);
						if (isIwDownload && iWData != null && iWData.Length != 0)
						{
							WriteBytes(iWData, mktId + ".iw.txt");
							LrawData[mktName + "IDXWt"] = DrawData[mktName + "IDXWt"];
						}
					}
					if (j == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 80);
					}
					if (FData.ContainsKey(mktName + "EPS") && FData[mktName + "EPS"])
					{
						bool isEpsDownload;
						byte[] ePSData = GetCompressData(
							_curl + "/" + mktId + "/" + mktId + ".EPSListCmp.txt", out isEpsDownload);
						if (isEpsDownload && ePSData != null && ePSData.Length != 0)
						{
							WriteBytes(ePSData, mktId + ".EPSList.txt");
							LrawData[mktName + "EPS"] = DrawData[mktName + "EPS"];
						}
					}
					if (j == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 84);
					}
					if (FData != null && (FData.ContainsKey(mktName + "SCRIPMAP") && FData[mktName + "SCRIPMAP"]))
					{
						bool isScripMapDownload;
						byte[] scripMapData = GetCompressData(
							_curl + "/" + mktId + "/" + mktId + ".ScripMapXc.txt", out isScripMapDownload);
						if (isScripMapDownload && scripMapData != null && scripMapData.Length != 0)
						{
							// The path is relative to FPath, so this lands in the symbols
							// subfolder.
							string scripMapLocalPath = "Syms\\" + mktId + ".ScripMap.dat";
							WriteBytes(scripMapData, scripMapLocalPath);
							LrawData[mktName + "SCRIPMAP"] = DrawData[mktName + "SCRIPMAP"];
						}
					}
					if (j == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 89);
					}
					if (FData.ContainsKey(mktName + "RSWK") && FData[mktName + "RSWK"])
					{
						bool isWkRsDownload;
						byte[] wkRsData = GetCompressData(
							_curl + "/" + mktId + "/" + mktId + ".WkRSLevelXc.txt", out isWkRsDownload);
						if (isWkRsDownload && wkRsData != null && wkRsData.Length != 0)
						{
							WriteBytes(wkRsData, mktId + ".WkRSLevel.txt");
							LrawData[mktName + "RSWK"] = DrawData[mktName + "RSWK"];
						}
					}
					if (j == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 92);
					}
					if (FData.ContainsKey(mktName + "RSMN") && FData[mktName + "RSMN"])
					{
						bool isMnRsDownload;
						byte[] mnRsData = GetCompressData(
							_curl + "/" + mktId + "/" + mktId + ".MnRSLevelXc.txt", out isMnRsDownload);
						if (isMnRsDownload && mnRsData != null && mnRsData.Length != 0)
						{
							WriteBytes(mnRsData, mktId + ".MnRSLevel.txt");
							LrawData[mktName + "RSMN"] = DrawData[mktName + "RSMN"];
						}
					}
					if (j == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 94);
					}
					// IPO performance is downloaded for every market on every start, without a
					// version flag.
					DownloadIpOperf(mktId);
					if (j == 0)
					{
						EventManager.Invoke("SPLASHPERCENTAGE", 95);
					}
				}
				else
				{
					continue;
				}
			}
			// Common items follow the per-market loop: FII and DII along with the flash text, EOD
			// values, news sources when that feature is enabled, the DUK message, and money
			// momentum when that feature is enabled.
			DownloadFii();
			EventManager.Invoke("SPLASHPERCENTAGE", 96);
			DownloadEodVal();
			EventManager.Invoke("SPLASHPERCENTAGE", 97);
			if (FeatureMaster.AcceptedSilent("TPFNEWS"))
			{
				DownloadTpf();
			}
			EventManager.Invoke("SPLASHPERCENTAGE", 98);
			DownloadDuk();
			EventManager.Invoke("SPLASHPERCENTAGE", 99);
			if (FeatureMaster.AcceptedSilent("MONEYMOMENTUM"))
			{
				DownloadMm();
			}
		}
		
		private static void ProcessSpreadMaster()
		{
			Dictionary<int, string> dictionary = new Dictionary<int, string>();
			string[] li = File.ReadAllLines(SPath + "spreadmaster.txt");
			foreach (string l in li)
			{
				var split = l.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
				
				if (!dictionary.ContainsKey(int.Parse(split[0])))
				{
					dictionary.Add(int.Parse(split[0]), split[30]);
				}
			}
		}

		/// <summary>
		/// Saves DPR.txt from the broker host; the full-path overload is used, so FPath is added
		/// here.
		/// </summary>
		private static void DownloadCommUnit()
		{
			bool isDownload;
			string dprData = GetData(Burl + "/IM/DPR.txt", out isDownload);
			if (isDownload && !string.IsNullOrEmpty(dprData))
			{
				WriteData(dprData, FPath + "DPR.txt");
			}
		}

		/// <summary>
		/// The local FPath here is a file in the user's folder and hides the static field of the
		/// same name. The news-source flag is true when the file is missing, has fewer than three
		/// fields, its third field is true, or reading fails. The double-click flag is true when
		/// its file is missing, its second field is true, or reading fails, and false when it has
		/// fewer than two fields.
		/// </summary>
		private static void Localfileread()
		{
			string FPath = LoginManager.UserPath + "\\SetNewsSrc.txt";
			string Path = LoginManager.UserPath + "\\DClick.dat";
			try
			{
				if (!File.Exists(FPath))
				{
					SymCMenu.IsReuters = true;
				}
				else
				{
					string[] arr = Compression.Decompress(File.ReadAllBytes(FPath)).Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
					if (arr.Length < 3 || bool.Parse(arr[2]))
					{
						SymCMenu.IsReuters = true;
					}
					else
					{
						SymCMenu.IsReuters = false;
					}
				}
			}
			catch
			{
				SymCMenu.IsReuters = true;
			}
			try
			{
				if (!File.Exists(Path))
				{
					SymCMenu.IsDoubleClickChart = true;
				}
				else
				{
					string[] arr = Compression.Decompress(File.ReadAllBytes(Path)).Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
					if (arr.Length >= 2 && bool.Parse(arr[1]))
					{
						SymCMenu.IsDoubleClickChart = true;
					}
					else
					{
						SymCMenu.IsDoubleClickChart = false;
					}
				}
			}
			catch
			{
				SymCMenu.IsDoubleClickChart = true;
			}
		}

		private static void DownloadDuk()
		{
			bool isLoad;
			// The DUK message is stored under the same compressed name it has on the server.
			byte[] dukData = GetCompressData(_curl + "/Commonservices/DUKMsgXc.txt", out isLoad);
			if (isLoad && dukData != null && dukData.Length != 0)
			{
				WriteBytes(dukData, "DUKMsgXc.txt");
			}
		}

		private static void DownloadMm()
		{
			bool isDownload;
			// Money-momentum data comes from the broker host, not the data server.
			byte[] bpData = GetCompressData(Burl + "/IM/BPXc.txt", out isDownload);
			if (isDownload && bpData != null && bpData.Length != 0)
			{
				WriteBytes(bpData, "BP.txt");
			}
		}

		/// <summary>
		/// Merges an IPO update into the cached "&lt;id&gt;.IPOURL.txt". With no cached file, the
		/// update bytes are written as they are. Otherwise both files are decompressed, rows with
		/// at least 14 tab fields are keyed by field 0, update rows replace or add entries, and the
		/// result is recompressed and written. It returns false when the cache or update is empty,
		/// the cache has no valid rows, compression fails, or an exception occurs; in those cases
		/// nothing is written.
		/// </summary>
		private static bool DownloadIpo(int mid, byte[] data, string path)
		{
			string fileName = path + mid + ".IPOURL.txt";
			if (!File.Exists(fileName))
			{
				WriteBytes(data, mid + ".IPOURL.txt");
				return true;
			}
			var ipoDic = new Dictionary<string, IPOData>();
			try
			{
				byte[] fileData = File.ReadAllBytes(fileName);
				string source = Compression.Decompress(fileData);
				if (string.IsNullOrEmpty(source))
				{
					return false;
				}

				using (var stringReader = new StringReader(source))
				{
					string line;
					while ((line = stringReader.ReadLine()) != null)
					{
						var split = line.Split('\t');
						if (split.Length >= 14)
						{
							var key = split[0].Trim();
							if (!string.IsNullOrEmpty(key))
							{
								// A duplicate key in the cached file keeps its first row.
								if (!ipoDic.ContainsKey(key))
								{
									ipoDic.Add(key,
										new IPOData(key, split[1].Trim(), split[2].Trim(), split[3].Trim(),
											split[4].Trim(), split[5].Trim(), split[6].Trim(), split[7].Trim(),
											split[8].Trim(), split[9].Trim(), split[10].Trim(), split[11].Trim(),
											split[12].Trim(), split[13].Trim()));
								}
							}
						}
					}
				}              
            }
			catch (Exception ex)
			{
				Logs.Write(ex, "IPOURL file read error:");
				return false;
			}
			try
			{
				string updates = Compression.Decompress(data);
				if (ipoDic.Count <= 0 || string.IsNullOrEmpty(updates))
				{
					return false;
				}
				using (var stringReader = new StringReader(updates))
				{
					string value;
					while ((value = stringReader.ReadLine()) != null)
					{
						var split = value.Split('\t');
						if (split.Length >= 14)
						{
							var key = split[0].Trim();
							if (!string.IsNullOrEmpty(key))
							{
								if (ipoDic.ContainsKey(key))
								{
									ipoDic[key] = new IPOData(key, split[1].Trim(), split[2].Trim(), split[3].Trim(),
										split[4].Trim(), split[5].Trim(), split[6].Trim(), split[7].Trim(),
										split[8].Trim(), split[9].Trim(), split[10].Trim(), split[11].Trim(),
										split[12].Trim(), split[13].Trim());
								}
								else
								{
									ipoDic.Add(key,
										new IPOData(key, split[1].Trim(), split[2].Trim(), split[3].Trim(),
											split[4].Trim(), split[5].Trim(), split[6].Trim(), split[7].Trim(),
											split[8].Trim(), split[9].Trim(), split[10].Trim(), split[11].Trim(),
											split[12].Trim(), split[13].Trim()));
								}
							}
						}
					}
				}
				// Each row is written back as 14 tab-separated fields in the IPOData property
				// order, which matches the field order that was parsed.
				var iPOString = new StringBuilder();
				foreach (var ipoValue in ipoDic.Values)
				{
					iPOString.Append(string.Concat(new string[] {ipoValue.Ticker}) + "\t" +
						ipoValue.Listingdate + "\t" +
						ipoValue.open + "\t" +
						ipoValue.close + "\t" +
						ipoValue.high + "\t" +
						ipoValue.low + "\t" +
						ipoValue.closedate + "\t" +
						ipoValue.timeoversub + "\t" +
						ipoValue.offerprice + "\t" +
						ipoValue.LTClosingprice + "\t" +
						ipoValue.highfromlistdate + "\t" +
						ipoValue.lowfromlistdate + "\t" +
						ipoValue.varperofferprice + "\t" +
						ipoValue.varperlistprice);
					iPOString.Append("\r\n");
				}

				var nfileBuffer = Compression.Compress(iPOString.ToString());
				if (nfileBuffer == null)
				{
					return false;
				}
				WriteBytes(nfileBuffer, mid + ".IPOURL.txt");
			}
			catch (Exception ex)
			{
				Logs.Write(ex, "Error: IPOURL file update with latest data");
				return false;
			}
			return true;
		}

		/// <summary>
		/// The performance file is saved as "&lt;id&gt;.IPO.txt", which is a different file from
		/// the IPOURL cache that DownloadIpo maintains.
		/// </summary>
		private static void DownloadIpOperf(int mid)
		{
			bool isDownload;
			byte[] ipOperfData = GetCompressData(
				_curl + "/" + mid + "/" + mid + ".IPOPerfXc.txt", out isDownload);
			if (isDownload && ipOperfData != null && ipOperfData.Length != 0)
			{
				WriteBytes(ipOperfData, mid + ".IPO.txt");
			}
		}

		/// <summary>
		/// The DII file is parsed into _flashDii before NewFlash runs, because NewFlash appends
		/// that text after the FII lines. NewFlash is called even when the FII download failed.
		/// </summary>
		private static void DownloadFii()
		{
			bool isFiiDownload;
			byte[] fiiData = GetCompressData(_curl + "/Commonservices/fII/fIIXc.txt", out isFiiDownload);
			if (isFiiDownload && fiiData != null && fiiData.Length != 0)
			{
				WriteBytes(fiiData, "FII.txt");
			}
			bool isDiiDownload;
			byte[] diiData = GetCompressData(_curl + "/Commonservices/DII/DIIXc.txt", out isDiiDownload);
			if (isDiiDownload && diiData != null && diiData.Length != 0)
			{
				WriteBytes(diiData, "DII.txt");
				FlashDii(diiData);
			}
			NewFlash(fiiData);
		}

		private static void DownloadEodVal()
		{
			EODDatas.LoadData();
			_flashEod = EODDatas.newflash;
		}

		/// <summary>
		/// Assembles the flash text in this order: FII lines and the DII line, "||", EOD text,
		/// "||", world index lines, "||", key rates. The result is compressed and saved as
		/// FlashData.txt.
		/// </summary>
		private static void NewFlash(byte[] data)
		{
			_newflash = "";
			FiiCheck(data);
			_newflash = _newflash + _flashDii;
			_newflash = _newflash + "||\r\n";
			_newflash = _newflash + _flashEod + "||\r\n";
			DwdWorldIndices();
			_newflash = _newflash + "||\r\n";
			KeyRatesVal();
			byte[] flashData = Compression.Compress(_newflash);
			if (flashData != null)
			{
				WriteBytes(flashData, "FlashData.txt");
			}
		}

		/// <summary>
		/// Rebuilds the flash file in the same layout as NewFlash but reuses the stored FII and DII
		/// text instead of parsing the files again; world indices and key rates are fetched fresh.
		/// </summary>
		public static void RefreshFlashData()
		{
			_newflash = "";
			_newflash = _flashFii + _flashDii + "||\r\n";
			_newflash = _newflash + _flashEod + "||\r\n";
			DwdWorldIndices();
			_newflash = _newflash + "||\r\n";
			KeyRatesVal();
			byte[] flashData = Compression.Compress(_newflash);
			if (flashData != null)
			{
				WriteBytes(flashData, "FlashData.txt");
			}
		}


		/// <summary>
		/// Refreshes the rate table, then reads four named entries, using an empty string for any
		/// that are missing, and appends them as two lines of flash text.
		/// </summary>
		private static void KeyRatesVal()
		{
			RBIRate.RBIRefRate();
			try
			{
				string bankRate = "";
				string reporate = "";
				string revRepo = "";
				string msRate = "";
				if (RBIRate.KeyRt.ContainsKey("Bank Rate"))
				{
					bankRate = RBIRate.KeyRt["Bank Rate"];
				}
				if (RBIRate.KeyRt.ContainsKey("Repo Rate"))
				{
					reporate = RBIRate.KeyRt["Repo Rate"];
				}
				if (RBIRate.KeyRt.ContainsKey("Reverse Repo Rate"))
				{
					revRepo = RBIRate.KeyRt["Reverse Repo Rate"];
				}
				if (RBIRate.KeyRt.ContainsKey("Marginal Standing Facility Rate"))
				{
					msRate = RBIRate.KeyRt["Marginal Standing Facility Rate"];
				}
				_newflash = string.Concat(new string[] { _newflash, "RBI Key Rates: Bank Rate: ", bankRate, " Repo Rate: ", reporate, "\r\nReverse Repo Rate: ", revRepo, " Marginal Standing Facility Rate: ", msRate, "\r\n" });
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		private static void FiiCheck(byte[] fiidata)
		{
			try
			{
				string source = Compression.Decompress(fiidata);
				if (string.IsNullOrEmpty(source))
				{
					return;
				}
				string[] lineArry = source.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
				if (lineArry.Length < 2)
				{
					return;
				}
				for (int i = 0; i < 6; i++)
				{
					if (i == 0 || i == 5)
					{
						string[] fields = lineArry[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
						if (fields.Length >= 7)
						{
							string netVal = fields[4].Trim();
							if (!string.IsNullOrEmpty(netVal))
							{
								string mode = "";
								switch (i)
								{
									case 0:
										mode = "pump in";
										if (fields[4].StartsWith("(") || fields[4].StartsWith("-"))
										{
											mode = "pull out";
											netVal = netVal.Replace("(", "");
											netVal = netVal.Replace(")", "");
											netVal = netVal.Replace("-", "");
										}
										break;
									case 5:
										mode = "invest";
										if (fields[4].StartsWith("(") || fields[4].StartsWith("-"))
										{
											mode = "withdraw";
											netVal = netVal.Replace("(", "");
											netVal = netVal.Replace(")", "");
											netVal = netVal.Replace("-", "");
										}
										break;
								}
								_newflash = string.Concat(_newflash, "FII's ", mode, " ", netVal, " Cr on ", LoginManager.GetTime(fields[0]).ToString("dd-MMM-yyyy"), " in ", fields[1], " market\r\n");
								// The snapshot is taken after each appended line, so it holds the
								// FII text accumulated so far for RefreshFlashData.
								_flashFii = _newflash;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		/// <summary>
		/// Uses only the first line of the DII file. A net value containing '-' anywhere is
		/// reported as net sellers with the minus removed, so "-250.75" becomes "Net Sellers
		/// 250.75"; any other value is reported as net buyers.
		/// </summary>
		private static void FlashDii(byte[] diIdata)
		{
			try
			{
				string source = Compression.Decompress(diIdata);
				if (string.IsNullOrEmpty(source))
				{
					return;
				}
				string[] lineArry = source.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
				if (lineArry.Length < 2)
				{
					return;
				}
				string[] fields = lineArry[0].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
				if (fields.Length < 5)
				{
					return;
				}
				string netVal = fields[4].Trim();
				if (string.IsNullOrEmpty(netVal))
				{
					return;
				}
				if (netVal.Contains("-"))
				{
					string mode = netVal.Replace("-", "");
					_flashDii = "DII's were Net Sellers " + mode + " Cr on " + LoginManager.GetTime(fields[0]).ToString("dd-MMM-yyyy") + " in " + fields[1] + " market\r\n";
				}
				else
				{
					_flashDii = "DII's were Net Buyers " + netVal + " Cr on " + LoginManager.GetTime(fields[0]).ToString("dd-MMM-yyyy") + " in " + fields[1] + " market\r\n";
				}
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		/// <summary>
		/// Downloads the world index file, decompresses it and reads the first "||" section as CSV
		/// lines of name, value, change, percent and time. Only six named indices are kept, in file
		/// order. A change without a leading '-' gets '+' on both change and percent, so
		/// "X,100,2.5,1.2,10:00" yields "X: 100 +2.5 +1.2 at 10:00". With fewer than six matches
		/// nothing is appended.
		/// </summary>
		private static void DwdWorldIndices()
		{
			string url = _curl + "/CommonServices/WorldMarkets/WorldIndicesXc.txt";
			var wc = new CWC();
			byte[] data;
			try
			{
				data = wc.DownloadData(url);
			}
			catch
			{
				data = null;
			}
			finally
			{
				wc.Dispose();
			}
			if (data == null)
			{
				return;
			}
			string source = Compression.Decompress(data);
			if (string.IsNullOrEmpty(source))
			{
				return;
			}
			try
			{
				string[] separator1 = new string[] { "\r\n" };
				string[] lineArry =
					source.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
				if (lineArry.Length < 1)
				{
					return;
				}
				string[] indexDetailArry = lineArry[0].Split(separator1, StringSplitOptions.RemoveEmptyEntries);
				string flashText = "";
				foreach (string indexDetail in indexDetailArry)
				{
					string[] temp = indexDetail.Split(',');
					if (temp.Length >= 5)
					{
						if (temp[0].Trim() == "Nikkei 225" || temp[0].Trim() == "Hang Seng" || temp[0].Trim() == "FTSE" || temp[0].Trim() == "DJIA" || temp[0].Trim() == "NASDAQ" || temp[0].Trim() == "S&P 500")
						{
							string sign = "";
							if (!(temp[2].StartsWith("-")))
							{
								sign = "+";
							}
							flashText = flashText + temp[0].Trim() + ": " + temp[1].Trim() + " " + sign + temp[2].Trim() + " " + sign + temp[3].Trim() + " at " + temp[4].Trim() + "\r\n";
						}
					}
				}
				string[] flashArr = flashText.Split(separator1, StringSplitOptions.RemoveEmptyEntries);
				if (flashArr.Length < 6)
				{
					return;
				}
				// Pairs are chosen by position in the filtered list (1 with 0, 2 with 5, 3 with
				// 4), so the pairing depends on the order of the lines in the file.
				_newflash = _newflash + flashArr[1] + "; " + flashArr[0] + "\r\n";
				_newflash = _newflash + flashArr[2] + "; " + flashArr[5] + "\r\n";
				_newflash = _newflash + flashArr[3] + "; " + flashArr[4] + "\r\n";
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		private static void DownloadTpf()
		{
			bool isDownload;
			byte[] newsSourceData = GetCompressData(_curl + "/Commonservices/newssource.txt", out isDownload);
			if (isDownload && newsSourceData != null && newsSourceData.Length != 0)
			{
				WriteBytes(newsSourceData, "NewsSource.txt");
			}
		}

		/// <summary>
		/// Downloads an index or group file when its key is flagged or when the market's Idx.dat is
		/// missing from the symbols folder. The version advances only after a non-empty download,
		/// and an empty string is returned when nothing was fetched.
		/// </summary>
		private static string CheckIndices(string key, int mid, string fname)
		{
			string data = "";
			if (FData == null || DrawData == null || LrawData == null)
			{
				return data;
			}
			string fileName = _curl + "/" + mid + "/" + fname;
			string oldFileName = SPath + mid + ".Idx.dat";
			if (FData.ContainsKey(key) && FData[key] || !File.Exists(oldFileName))
			{
				bool isLoad;
				data = GetData(fileName, out isLoad);
				if (isLoad)
				{
					LrawData[key] = DrawData[key];
				}
			}
			return data;
		}

		/// <summary>
		/// Fetches symbol changes for a flagged key. A key missing locally returns an empty string.
		/// A positive local version is sent to the master service after "v=". A zero version sends
		/// no request but counts as downloaded, so with storeVer the plain key and its OMS twin
		/// both take the server version. For example, NSEFO with local 40 and server 45 requests
		/// "...&amp;v=40", and on success both keys become 45.
		/// </summary>
		private static string CheckSymbolInfo(string key, string fileurl, bool storeVer)
		{
			string data = "";
			if (FData == null || DrawData == null || LrawData == null)
			{
				return data;
			}
			if (FData.ContainsKey(key) && FData[key])
			{
				if (!LrawData.ContainsKey(key))
				{
					return data;
				}
				bool isDownload;
				if (LrawData[key] > 0)
				{
					string version = LrawData[key].ToString();
					
					string fileName = _curl + "/DataService/bmserviceMx.aspx?" + fileurl + version;
					// Logs the service path followed by the full request URL.
					Logs.Instance.Debug("/DataService/bmserviceMx.aspx?" + fileName);
					data = GetData(fileName, out isDownload);
					
				}
				else
				{
					isDownload = true;
				}
				if (storeVer & isDownload)
				{
					LrawData[key] = DrawData[key];
					var newKey = key + "_" + _omsKeyMaster.ToUpper();
					LrawData[newKey] = DrawData[key];
				}
			}
			return data;
		}

		/// <summary>
		/// Parses the first eight characters as yyyymmdd. Empty or shorter input returns the
		/// current time. A part that fails to parse becomes 0, and DateTime then rejects the value
		/// with an exception.
		/// </summary>
		private static DateTime GetTime(string sdate)
		{
			if (string.IsNullOrEmpty(sdate) || (sdate.Length < 8))
			{
				return DateTime.Now;
			}
			int imonth;
			int iyear;
			int iday;
			int.TryParse(sdate.Substring(0, 4), out iyear);
			int.TryParse(sdate.Substring(4, 2), out imonth);
			int.TryParse(sdate.Substring(6, 2), out iday);
			return new DateTime(iyear, imonth, iday);
		}

		/// <summary>
		/// Downloads text and sets isDownload only when the result is non-empty. A 404 is not
		/// logged, and neither is a WebException without a response, such as a connection failure;
		/// other errors are logged.
		/// </summary>
		private static string GetData(string url, out bool isDownload)
		{
			string Data = "";
			isDownload = false;
			try
			{
				_wc = new CWC();
				Data = _wc.DownloadString(new Uri(url));
				isDownload = true;
			}
			catch (WebException ex)
			{
				var response = ((HttpWebResponse) ex.Response);
				if (response != null && response.StatusCode != HttpStatusCode.NotFound)
				{
					Logs.Write(ex, url);
					Data = "";
				}
			}
			catch (Exception ex)
			{
				Logs.Write(ex, url);
				Data = "";
			}
			finally
			{
				if (_wc != null)
					_wc.Dispose();
			}
			if (string.IsNullOrEmpty(Data))
			{
				isDownload = false;
			}
			return Data;
		}

		/// <summary>
		/// Downloads bytes and decodes them with the charset named after "charset=" in the
		/// Content-Type header, or UTF-8 when there is none. For example "text/plain;
		/// charset=utf-16" selects UTF-16. Every failure returns null with isDownload false.
		/// </summary>
		public static string GetRiskDisclosureData(string url, out bool isDownload)
		{
			byte[] data = null;
			isDownload = false;
			string val;
			try
			{
				_wc = new CWC();
				data = _wc.DownloadData(new Uri(url));
				string contentType = _wc.ResponseHeaders["Content-Type"];
				var charset = Encoding.UTF8;
				if (contentType != null)
				{
					int charsetIndex = contentType.IndexOf("charset=");
					if (charsetIndex != -1)
					{
						charset = Encoding.GetEncoding(contentType.Substring(charsetIndex + 8));
					}
				}
				val = charset.GetString(data);
				isDownload = val != null;
			}
			catch (WebException ex)
			{
				var response = ((HttpWebResponse)ex.Response);
				if (response != null)
				{
					var statusCode = response.StatusCode;
					if (statusCode != HttpStatusCode.NotFound)
					{
						Logs.Write(ex, url);
						return null;
					}
				}
				Logs.Write(ex, url);
				return null;
			}
			catch (Exception ex)
			{
				Logs.Write(ex, url);
				isDownload = false;
				return null;
			}
			finally
			{
				if (_wc != null)
					_wc.Dispose();
			}
			return val;
		}

		/// <summary>
		/// Returns the raw response bytes; callers either decompress them or write them as they
		/// are. Any failure, including a 404, is logged and returns null. isDownload is true
		/// whenever the data is not null, even for an empty array, which is why callers also check
		/// Length.
		/// </summary>
		public static byte[] GetCompressData(string url, out bool isDownload)
		{
			byte[] data = null;
			isDownload = false;
			try
			{
				_wc = new CWC();
				data = _wc.DownloadData(new Uri(url));
				isDownload = data != null;
			}
			catch (WebException ex)
			{
				var response = ((HttpWebResponse) ex.Response);
				if (response != null)
				{
					var statusCode = response.StatusCode;
					if (statusCode != HttpStatusCode.NotFound)
					{
						Logs.Write(ex, url);
						return null;
					}
					Logs.Write(ex, url);
					return null;
				}
				Logs.Write(ex, url);
				return null;
			}
			catch (Exception ex)
			{
				Logs.Write(ex, url);
				isDownload = false;
				return null;
			}
			finally
			{
				if (_wc != null)
					_wc.Dispose();
			}
			return data;
		}

		/// <summary>
		/// The name is relative to FPath; isAppend selects appending or overwriting.
		/// </summary>
		private static void WriteData(string data, string fname, bool isAppend)
		{
			try
			{
				using (var streamWriter = new StreamWriter(FPath + fname, isAppend))
				{
					streamWriter.Write(data);
				}
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		/// <summary>
		/// Takes a complete path and always overwrites.
		/// </summary>
		private static void WriteData(string data, string path)
		{
			try
			{
				using (var streamWriter = new StreamWriter(path, false))
				{
					streamWriter.Write(data);
				}
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		/// <summary>
		/// The name is relative to FPath and may include a subfolder such as "Syms\\";
		/// File.WriteAllBytes does not create missing folders, so that folder must already exist.
		/// </summary>
		public static void WriteBytes(byte[] data, string fname)
		{
			try
			{
				File.WriteAllBytes(FPath + fname, data);
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		/// <summary>
		/// Unlike WriteBytes, this creates the symbols folder first, so master files can be written
		/// on a first run.
		/// </summary>
		private static void WriteMasterFile(byte[] data, string fname)
		{
			try
			{
				if (!Directory.Exists(SPath))
				{
					Directory.CreateDirectory(SPath);
				}
				File.WriteAllBytes(SPath + fname, data);
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		/// <summary>
		/// Converts the symbol buffers into the newly updated scrip file. Buffer 0 rows
		/// (pipe-separated, at least 8 fields) emit fields 5, 3, 7, 1 and 4. Buffer 1 rows (at
		/// least 12 fields) emit fields 5, 3, 1, 4, 8, 9, the option type with "XX" shown as "FUT",
		/// and 11. Buffer 3 rows (at least 3 fields) emit fields 1, 2 and 0, and buffer 2 is
		/// skipped. A "||" line follows non-empty sections 0 and 1, and the result is compressed.
		/// </summary>
		private static void WriteNewUpdatedScrips(string[] data)
		{
			try
			{
				if (data == null)
				{
					return;
				}
				var buffer = new StringBuilder();
				for (int i = 0; i < data.Length; i++)
				{
					if (!string.IsNullOrEmpty(data[i]) && !(data[i] == "!"))
					{
						var infos = data[i].Split(new[] { "\r\n" }, StringSplitOptions.None);
						foreach (var info in infos)
						{
							if (string.IsNullOrEmpty(info) || info == "!")
							{
								continue;
							}
							var arrinfo = info.Split('|');
							switch (i)
							{
								case 0:
								{
									if (arrinfo.Length < 8)
									{
										continue;
									}
									buffer.Append(arrinfo[5].Trim() + ",");
									buffer.Append(arrinfo[3].Trim() + ",");
									buffer.Append(arrinfo[7].Trim() + ",");
									buffer.Append(arrinfo[1].Trim() + ",");
									buffer.Append(arrinfo[4].Trim() + "\r\n");
									continue;
								}
								case 1:
								{
									if (arrinfo.Length < 12)
									{
										continue;
									}
									buffer.Append(arrinfo[5].Trim() + ",");
									buffer.Append(arrinfo[3].Trim() + ",");
									buffer.Append(arrinfo[1].Trim() + ",");
									buffer.Append(arrinfo[4].Trim() + ",");
									buffer.Append(arrinfo[8].Trim() + ",");
									buffer.Append(arrinfo[9].Trim() + ",");
									string optionType = arrinfo[10].Trim();
									if (optionType == "XX")
									{
										optionType = "FUT";
									}
									buffer.Append(optionType + ",");
                                    buffer.Append(arrinfo[11].Trim() + "\r\n");
									continue;
								}
								case 3:
									break;
								default:
								{
									continue;
								}
							}
							if (arrinfo.Length >= 3)
							{
								buffer.Append(arrinfo[1] + ",");
								buffer.Append(arrinfo[2] + ",");
								buffer.Append(arrinfo[0] + "\r\n");
							}
						}
						if (i == 0 || i == 1)
						{
							buffer.Append("||\r\n");
						}
					}
				}
				string targetFileName = LoginManager.AllUsersPath + "\\Data\\NewlyUpdatedScrips.txt";
				File.WriteAllBytes(targetFileName, Compression.Compress(buffer.ToString()));
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		/// <summary>
		/// Decompresses the named file and splits it on both "||" and CRLF. It returns the first
		/// piece only when there are at least two pieces, and an empty string when the file is
		/// missing, too short or unreadable.
		/// </summary>
		public static string ReadBytes(string fname)
		{
			string firstSection;
			try
			{
				if (!File.Exists(FPath + fname))
				{
					return "";
				}
                string[] sections = Valrivia.Pack.Compression.DecompressEx(File.ReadAllBytes(FPath + fname)).Split(new string[]
                {
                    "||",
                    "\r\n"
                }, StringSplitOptions.RemoveEmptyEntries);
				if (sections.Length < 2)
				{
					return "";
				}
				firstSection = sections[0];
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
				return "";
			}
			return firstSection;
		}
	}
}
