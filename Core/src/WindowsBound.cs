 /*
  * Supplies default on-screen rectangles for windows by name. A flat table of name and
  * "width,height" pairs is turned into rectangles once, when the type is first used. Each
  * rectangle is centred on the primary screen and raised 100 pixels. Get looks them up and falls
  * back to a fixed 300 by 400 rectangle at the origin for unknown names.
  */
 using System;
 using System.Collections.Generic;

namespace Core
{
 public class WindowsBound
 {
 /// <summary>
 /// Entries alternate: an even index holds a window name and the next odd index holds its
 /// "width,height" size in pixels. Spaces around the numbers are allowed because each part is
 /// trimmed. The array needs an even length, and names must be unique with case counting, so
 /// "FrmExceutionDetails" and "frmexecutiondetails" are separate keys.
 /// </summary>
 private static readonly string[] Wins = {
    "FrmCTXMBO", "345,275",
    "FrmCTXMBP", "450,175",
    "FrmCTXRSLevels", "286,180",
    "FrmCTXTimeSales", "310,350",
    "FrmCTXDetailedView", "329,626",
    "FrmCTXSnapQuote", "550,640",
    "FrmCTXOrderCalculator", "498,210",
    "FrmCTXTSSummary", "370,400",
    "FrmCTXTSFilter", "350, 426",
    "FrmCTXChart", "510,330",
    "FrmAlertManager", "817, 286",
    "FrmMarketDynamics", "710, 360",
    "FrmPortfolioManager", "970, 350",
    "FrmMktBreadth", "410,230",
    "FrmMBLowEnd", "306, 131",
    "FrmRSLevels", "1000,510",
    "FrmSRSLevels", "685,306",
    "FrmSectors", "710,326",
    "FrmAllTimeSales", "390,459",
    "FrmAllMarket", "1100,450",
    "FrmAllMarketFUT", "980,220",
    "FrmTodaysTraded", "980,450",
    "FrmWatchList", "980,450",
    "FrmOppurtunityFinder", "900,465",
    "FrmMarketMeter", "650,465",
    "FrmSymbolMeter", "1010,410",
    "FrmOrders", "790,420",
    "FrmTradeAccountBalance", "280,240",
    "FrmDeleteWorkspace", "300,200",
    "FrmNewTrade", "451, 453",
    "OrderHistory", "997, 420",
    "Portfolio", "932, 431",
    "AccountSummary", "363, 263",
    "FrmExceutionDetails", "660, 371",
    "SearchUser", "781, 416",
    "frmexecutiondetails", "670, 376",
    "FrmOrderList", "1010, 456",
    "FrmExecutionSummary", "985, 381",
    "FrmWithdrawNotice", "272, 292",
    "FrmDepositNotice", "314, 342",
    "CustomerProfile", "633, 374",
    "Arabic", "880, 345",
    "Global", "797, 331",
    "Currencies", "837, 420",
    "PreciousMetals", "627, 300",
    "OilAndEnergy", "500, 300",
    "ExecutionHistory", "822, 437", "FrmMainChart", "1005, 660", "ChangePwd", "340, 260", "FrmTopStocks", "1327, 450", "FrmTopStockLowEnd", "470, 287",
    "FrmSectorMeter","545,393", "FrmSymlMovement", "850, 260", "FrmLiveScanner", "750, 497","FrmTopStockHistory","620,540", "FrmWorldMarket", "445,330", "FrmAnnouncements", "775,230",
    "FrmAllTimeSaleFilter", "490,470", "FrmOptionsCalculator", "680,285","FrmHistbyDateandSym","382,125","FrmResearchCall", "800,200", "FrmMAContrats", "805,500", "FrmHighLow","980,500",
    "FrmTrendScan", "690,450","FrmArbitrage", "816,400","FrmMyPortfolio", "900,300","FrmDerivativeFOscaneer","580,500","FrmSCRSLevels", "810,515","FrmNewUpdatedScrips","600,518",
    "FrmBoardMeeting","770,425", "FrmMarketTurnOver", "290,455", "FrmBulkBlockDeals","680,440", "FrmFIIActivities","562,503", "FrmSymNews", "740,300", "FrmUnusualVol", "730,485","FrmCircuitbreaker","600,426",
    "Frmonlybuyersandsellers", "830, 521", "FrmPutcallRatios", "387,577","FrmOpeninterest","480,575","FrmMostBullBear", "460,573", "FrmTPFnews","600,350", "FrmGrossDeliverydata","830,475","FrmMovingAverage", "725,467", "FrmIpo","750,440",
    "FrmConfigure", "265,195", "FrmAlarm", "275,156", "FrmNiftyPutCall", "550,325", "FrmPFAlertManager", "967,300","FrmPFDisplayAlert", "437, 148","FrmFundamentalInfo", "500,450",
    "FrmIndexDQ", "318, 383", "FrmSymRS", "490,160", "FrmSetDefaultExchange", "269, 115", "FrmAlert", "510,270", "FrmNewFlash", "430,380", "Frmyrtap", "520,90", "FrmAutoTrading", "607,270","FrmStockSearch","780,320","FrmMktGalaxy", "750, 497", "FrmIdxHis", "590,322", "FrmSectorMap", "535,483", "FrmScripList", "690,625","FrmWeightageandbeta","770,200","FrmEodReports","680,438","FrmIndicesMap", "500,578","Frmsymview", "1160,700","Frmpeervw", "1160,700","FrmGrosshistory","615,475","FrmTsscharting","780,277","FrmHeatMap","600,550","Frmimport", "449,79","FrmIntradayHL","675,540",
    "FrmStkinvest","650,335","FrmFIICharting","480,370","FrmMoneyMomentum","1015,480","FrmSectorView","400,600","FrmMMMessage","800,200","FrmOptionVariance", "580,450","FrmFlashColors","175,142","FrmDeleteWatchList","300,200","DownloadTemplate","210,210","SetKeyword","301,142","Frmdwdupdatexl","210,202",
    "FrmDwdReseachRpt", "295,202", "Frmchangepassword", "315,190","FrmMktTurnoverHistory","300,320","FrmRollOver", "698,455", "FrmcurrencyScanner", "590,500", "FrmAdvisoryCal", "790,348","FrmRBIRef","321,321","FrmTechCl","965,328","FrmActionInFutures","860,510","FrmOptionChart","520,310","FrmOIChart","520,310","FrmNewssrc", "269,220","FrmDMACrossOver", "580,370","FrmOptPremium", "590,392", "FrmVolume","1060,320","FrmOhlWatch","600,410","FrmMktTurnHisChart","810,420","FrmGDDHisChart", "810,420","FrmPopupWSpace","1160,700","FrmGrowthValue","880,410","FrmSecViewGV","400,600","FrmFnOWSHis", "660,370","FrmPutCallHis", "580,370","FrmDoubleClickEvent","271,147","FrmSigMenuItems","375,98","FrmScannersingleevent","259,280","FrmGlobalFontSettings","370,150","FrmHistoryRtn", "1070, 700","FrmShortCutKeyMgr", "450, 370",
    "FrmReturnHisChart","750,250", "FrmNiftyview", "850,650", "FrmExchangeMsg","280,190","FrmCTXDprval","280,260","FrmSpreadwatch","1160,800","FrmOptionPayOffCus","850,610","FrmFundTransfer","205,165","FrmOptionsAlertManager", "630,250","FrmScripSymList", "350,550","FrmCustomIndexManager","460,250"
 				  };

 /// <summary>
 /// Filled only by the static constructor and only read afterwards. Keys use the default
 /// case-sensitive comparer.
 /// </summary>
 private static readonly Dictionary<string, System.Drawing.Rectangle> Wrect = new Dictionary<string, System.Drawing.Rectangle>();

 static WindowsBound()
  {
 // The primary screen size is read once. Later resolution changes or other monitors do not alter
 // the stored rectangles.
 var primaryScreenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
 var primaryScreenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
 for (var y = 0; y < Wins.Length; y += 2)
  {
 // A malformed size, such as a missing comma or non-numeric text, or a duplicate name on the Add
 // below, throws inside the static constructor. The whole type then fails with a
 // TypeInitializationException.
 var width = int.Parse(Wins[y + 1].Split(',')[0].Trim());
 var height = int.Parse(Wins[y + 1].Split(',')[1].Trim());
 // Integer division centres the window. On a 1920x1080 screen the 345x275 "FrmCTXMBO" gets left
 // 960 - 172 = 788 and top 540 - 137 - 100 = 303. A window larger than the screen gets a negative
 // left or top.
 var left = primaryScreenWidth / 2 - width / 2;
 var top = primaryScreenHeight / 2 - height / 2 - 100;
     Wrect.Add(Wins[y], new System.Drawing.Rectangle(left, top, width, height));
  }
  }

 /// <summary>
 /// Returns the stored rectangle for a known name. An unknown or differently cased name gets a 300
 /// by 400 rectangle at the screen origin rather than a centred one, and a null name makes the
 /// dictionary lookup throw.
 /// </summary>
 public static System.Drawing.Rectangle Get(string wname)
  {
 if (!Wrect.ContainsKey(wname))
 return new System.Drawing.Rectangle(0, 0, 300, 400);
 return Wrect[wname];
  }
 }
}
