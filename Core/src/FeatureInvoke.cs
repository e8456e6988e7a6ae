/*
 * Looks up a feature key in a fixed table and opens the window that the key maps to. A static
 * constructor builds the table once from a flat array of key and value pairs. Invoke trims the key
 * and checks that it exists. Unless the key is one of three exempt keys, it also checks
 * FeatureMaster.Accepted. It then splits the value on commas and passes the first part and a
 * window name to WorkSpace.Manager.Create. When the value has three parts,
 * LoginManager.Entitlement decides which window name is used. Any failed check, an empty value or
 * a one-part value makes Invoke return without doing anything.
 */
using System;
using System.Collections.Generic;
namespace Core
{
	public class FeatureInvoke
	{
		/// <summary>
		/// Holds trimmed keys and trimmed values. It is filled only by the static constructor, and
		/// lookups are case-sensitive, so "FOCORNER" and "FOCorner" are separate entries.
		/// </summary>
		private static Dictionary<string, string> FeatInvoke = new Dictionary<string, string>();
		/// <summary>
		/// Flat list of pairs: each even index is a key and the next index is its value. The array
		/// length must stay even, or the loader's i+1 read goes out of range. An empty value means
		/// the key opens nothing. Otherwise the value is "first,window" or
		/// "first,window,alternateWindow".
		/// </summary>
		private static string[] Features=
			{ "CUSTOMIZATION", "" ,
			  "SHOWHIDESNAPQUOTE", "" ,
			  "AUTOSCROLL", "" ,
			  "ALARM", "Core,FrmAlarm" ,
			  "LIMITS", "Prog,FrmConfigure" ,
			  "SETKEYWORDS", "Anns,SetKeyword" ,
              "SETDOUBLECLICKEVENT", "Controls,FrmDoubleClickEvent" ,
              "SETSCANNEREVENT", "Controls,FrmScannersingleevent" ,
			  "THEMES", "" ,
			  "TICKER", "" ,
			  "SNAPQUOTE", "Prog,FrmCTXSnapQuote" ,
			  "SECTORS", "Prog,Frmsec" ,
			  "TOPSTOCKS", "Prog,FrmTopStocks,FrmTopStockLowEnd" ,
			  "MARKETBREADTH", "Prog,FrmMktBreadth,FrmMBLowEnd" ,
			  "MAINCHART", "Prog,FrmMainChart" ,
			  "TSSYMBOL", "Prog,FrmSymTS" ,
			  "TSSUMMARY", "Prog,FrmCTXTSSummary" ,
			  "TOPSTOCKSHISTORY", "Prog,FrmTopStockHistory" ,
			  "TSFILTER", "Prog,FrmCTXTSFilter" ,
			  "SYMBOLMOVEMENT", "Prog,FrmSymlMovement" ,
			  "ORDERCAL", "Prog,FrmCTXOrderCalculator" ,
			  "ALERTSMANAGER", "Prog,FrmAlertManager" ,
			  "MKTDYNAMICS", "Prog,FrmMarketDynamics" ,
			  "SYMBOLMETER", "Prog,FrmSymbolMeter" ,
			  "MKTMETER", "Prog,FrmMarketMeter" ,
			  "INDEXMETER", "Prog,FrmSectorMeter" ,
			  "COPYTOEXCEL", "" ,
			  "LINKTOEXCEL", "" ,
			  "OPPORTUNITY", "Prog,FrmOppurtunityFinder" ,
			  "LIVESCANNER", "Prog,FrmLiveScanner" ,
			  "FOLIVESCANNER", "Prog,FrmLiveScanner" ,
			  "RSLEVELS", "Prog,FrmRSLevels" ,
			  "MBP", "Prog,FrmMBP" ,
			  "DETAILEDQUOTE", "Prog,FrmCTXDetailedView" ,
			  "DYNAMICSORTING", "" ,
			  "TECHNICALINDICATORS", "",
			  "INDEXGROUP", "",
			  "ALLTIMESALES", "Prog,FrmAllTimeSaleFilter" ,
			  "HISTORYBACKLOG", "",
			  "REALTIMECHARTS", "",
			  "OTHERGROUPS", "",
			  "OPTIONSCALC", "Prog,FrmOptionsCalculator" ,
			  "HIGHSANDLOWS", "Prog,FrmHL" ,
			  "OHLWATCH", "Controls,FrmOhlWatch" ,
			  "ACTIVECONTRACTS", "Prog,FrmMAContrats" ,
			  "WORLDMARKET", "Prog,FrmWorldMarket" ,
			  "TRENDSCANNER", "Prog,FrmTrendScan" ,
			  "FOTRENDSCANNER", "Prog,FrmTrendScan" ,
			  "CREATEWORKSPACE", "",
			  "OP", "Prog,FrmOption",
			  "FU", "Prog,FrmFuture",
			  "SRSLEVELS", "Prog,FrmSRSLevels",
			  "ARBITRAGE", "Prog,FrmArbitrage",
			  "RSSYMCROSS", "Prog,FrmSCRSLevels",
			  "MARKETTURNOVER", "Prog,FrmMarketTurnOver",
			  "BOARDMEETINGS", "Prog,FrmBoardMeeting",
			  "ANN", "Prog,FrmAnnouncements",
			  "RESEARCHCALL", "Prog,FrmResearchCall",
			  "DJNEWS", "DJNews,FrmNews",
			  "ONLYBUYORSELL", "Prog,Frmonlybuyersandsellers",
			  "UNUSUALVOL", "Prog,FrmUnusualVol",
			  "FOMOSTBULBEAR", "Prog,FrmMostBullBear",
			  "FOPCLDRLAG", "Prog,FrmPutcallRatios",
			  "FOOIGNRSLSRS", "Prog,FrmOpeninterest",
			  "CIRCUITBRKRS", "Prog,FrmCircuitbreaker",
			  "TPFNEWS", "Controls,FrmTPFnews",
			  "PORTFOLIOMANAGER", "Controls,FrmPortfolioManager",
			  "MOVINGAVERAGE", "Prog,FrmMovingAverage",
			  "NIFTYPCANLY", "Controls,FrmNiftyPutCall",
			  "FUNDAMENTALINFO", "Controls,FrmFundamentalInfo",
			  "YRMETER", "Controls,Frmyrtap",
			  "IDXPERF", "Controls,FrmIdxHis",
			  "MKTGALAXY", "Controls,FrmMktGalaxy",
			  "SECTORMAP", "Controls,FrmSectorMap",
			  "WEIGHTAGEBETA", "Controls,FrmWeightageandbeta",
			  "INDICESMAP", "",
			  "EODREPORT", "Controls,FrmEodReports",
			  "SYMVW", "Prog,Frmsymview",
			  "HEATMAP", "Controls,FrmHeatMap",
              "INTRAHL", "Controls,FrmIntradayHL",
              "BULKBLOCK", "Prog,FrmBulkBlockDeals",
			  "FIIACTIVITY", "Prog,FrmFIIActivities",
			  "IPOPERF", "Controls,FrmIpo",
			  "PEERGPVIEW", "Prog,Frmpeervw",
			  "GROSSDELDATA", "Prog,FrmGrossDeliverydata",
			  "DOWNLOADXLMODELS", "Prog,Frmdwdupdatexl" ,
			  "DOWNLOADRESEARCHRPT", "Prog,FrmDwdReseachRpt",
			  "MKTTOHISTORY", "Prog,FrmMktTurnoverHistory",

			  "Smart", "",
			  "Standard", "",
			  "StandardAndTrades", "",
			  "LinkedChart", "",
			  "MarketOverview", "",
			  "MultiWatch2", "",
			  "MultiWatch4", "",
			  "MultipleBook", "",
			  "SymbolView", "",
			  "FOCORNER", "",
			  "SCANANDTRADES", "",
			  "StandardAndScanner", "",
			  "OPPFINWKS", "",
			  "MULTICHART", "",
			  "Opportunitywks", "",
			  "StandardAndNews", "",
			  "Charting", "",
			  "FOCorner", "",
              "ScanAndChart", "",
              "StandardAndFO", ""
			};

		/// <summary>
		/// Runs once, before Invoke first touches the table.
		/// </summary>
		static FeatureInvoke()
		{
			if(Features != null)
			{
				for(int i =0;i<Features.Length;i=i+2)
				{
					// If a key appears twice, the first entry is kept and later ones are skipped
					// instead of making Add throw.
					if(FeatInvoke != null && !FeatInvoke.ContainsKey(Features[i].Trim()))
					{
						FeatInvoke.Add(Features[i].Trim(), Features[i+1].Trim());
					}
				}
			}
		}
		public static void Invoke(string key)
		{
            string pkey = key.Trim();
            // Keys in this list skip the FeatureMaster.Accepted check below.
            string[] tempFlags = { "SETKEYWORDS", "SETDOUBLECLICKEVENT", "SETSCANNEREVENT" };
            if (FeatInvoke == null || !FeatInvoke.ContainsKey(pkey))
			{
				return;
			}
			// Compares the untrimmed key, so the exemption applies only when the caller passes one
			// of these keys with no surrounding spaces.
			int temp = Array.IndexOf<string>(tempFlags, key);
			if (!FeatureMaster.Accepted(pkey) && temp < 0)
			{
				return;
			}
			string value = FeatInvoke[pkey].Trim();
			// Entries listed with "" end here, for example "THEMES" and the layout names at the
			// end of the table.
			if (string.IsNullOrEmpty(value))
			{
				return;
			}
			string[] parts = value.Split(new char[] { ',' });
			// A value with no comma cannot name a window.
			if (parts.Length < 2)
			{
				return;
			}
			// Example: "TOPSTOCKS" gives the parts Prog, FrmTopStocks and FrmTopStockLowEnd. If
			// Entitlement is greater than UserGold, FrmTopStocks is opened; otherwise
			// FrmTopStockLowEnd is opened.
			if (parts.Length == 3)
			{
				if (LoginManager.Entitlement > FeatureMaster.UserGold)
				{
					WorkSpace.Manager.Create(parts[0].Trim(), parts[1].Trim(), null, WindowsBound.Get(parts[1].Trim()));
				}
				else
				{
					WorkSpace.Manager.Create(parts[0].Trim(), parts[2].Trim(), null, WindowsBound.Get(parts[2].Trim()));
				}
			}
			else
			{
				// Used for two-part values, and also for values with more than three parts, which
				// use the second part.
				WorkSpace.Manager.Create(parts[0].Trim(), parts[1].Trim(), null, WindowsBound.Get(parts[1].Trim()));
			}
		}
	}
}
