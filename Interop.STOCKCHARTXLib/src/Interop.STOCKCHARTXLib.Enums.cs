namespace STOCKCHARTXLib
{
	// The enums that the interface and its callers name and that the type library's import left
	// out: only the members used. Values written by the callers stand (menu tags, literal parameter
	// numbers); the others are numbered in order.
	/// <summary>
	/// The callers name one object under several names: a line drawn by DrawHorizontalLine is
	/// recoloured as ObjectTypeTrendLine and scObjectTrendLine, removed as ObjectTypeHorizontalLine and
	/// moved as cOBJECT_HORZ_LINE; a selected series is tested as objIndicator, a Fibonacci retracement
	/// as objFibRetr. Each such pair is one value.
	/// </summary>
	public enum ObjectType
	{
		ObjectTypeTrendLine,
		scObjectTrendLine = ObjectTypeTrendLine,
		ObjectTypeHorizontalLine,
		cOBJECT_HORZ_LINE = ObjectTypeHorizontalLine,
		scObjectSeries,
		objIndicator = scObjectSeries,
		scObjectFibonacciRetracement,
		objFibRetr = scObjectFibonacciRetracement,
		scObjectCandle,
		scObjectLabel,
		scObjectArrow,
		scObjectText,
		scObjectComment,
		scObjectVerticalLine,
		scxFibonacciFans,
	}
	/// <summary>
	/// Another name of ObjectType, which the chart's context menu compares with the selected
	/// object's type; its member keeps ObjectType's value.
	/// </summary>
	public enum _STOCKCHARTX_OBJECT_TYPE_
	{
		scxFibonacciFans = ObjectType.scxFibonacciFans,
	}
	/// <summary>
	/// Numbered as the chart styles of the menus' tags (OHLC 500, candle 501, line 502, bar 503),
	/// so a style number casts to the series type it names. Bar is the histogram.
	/// </summary>
	public enum SeriesType
	{
		stochcstTypeOHLC = 500,
		stochcstTypeCandleStick = 501,
		stochcstTypeLine = 502,
		stochcstTypeHistogram = 503,
		Candlestick = stochcstTypeCandleStick,
		Line = stochcstTypeLine,
		Bar = stochcstTypeHistogram,
	}
	/// <summary>
	/// Kind of a custom indicator's dialog parameter; no caller names a member.
	/// </summary>
	public enum ParamType
	{
	}
	public enum Indicator
	{
		indSimpleMovingAverage,
		indExponentialMovingAverage,
		sccSMA,
		sccMACD,
		sccRSI,
		sccStochastic,
		sccST,
	}
	/// <summary>
	/// EMA passes 1 for the data source field and 2 for the length.
	/// </summary>
	public enum IndPropertyID
	{
		indID_StrINDDATASRCDATAFIELD = 1,
		indID_NINDLENGTH = 2,
		indID_NINDLENGTH2,
		indID_NINDLENGTH3,
		indID_NINDLONGMALEN,
		indID_NINDSIGNALLEN,
		indID_NINDUSECLOSE,
		indID_NINDMETHOD,
		indID_NINDPERIODS,
		indID_DINDMULTIFACTOR,
	}
	/// <summary>
	/// The values of the price style menu's tags.
	/// </summary>
	public enum PriceStyle
	{
		psSTANDARD = 0,
		psPOINTFIG = 1,
		psRENKO = 2,
		psKAGI = 3,
		psTHREELINE = 4,
		psEQUIVOL = 5,
		psEQUIVOLSHADOW = 6,
		psCANDLE = 7,
		psHEIKIN = 8,
	}
	public enum PriceParamID
	{
		psParamPointNFigBoxSize,
		psParamPointNFigReversalSize,
		psParamThreeLineBreakLines,
		psParamRenkoBoxSize,
		psParamKagiReversalSize,
		psParamKagiType,
	}
	public enum KagiType
	{
		ktSTANDARD,
	}
	/// <summary>
	/// The scale menu's tags: linear 1, semilog 2.
	/// </summary>
	public enum ScaleType
	{
		stLINEAR = 1,
		stSEMILOG = 2,
	}
	/// <summary>
	/// The alignment menu's tags: left 1, right 2.
	/// </summary>
	public enum AlignModes
	{
		amkLEFT = 1,
	}
	/// <summary>
	/// The object fill menu's tags: transparent 0, opaque 1.
	/// </summary>
	public enum FillStyle
	{
		scFillStyleTransparent = 0,
		scFillStyleOpaque = 1,
	}
	public enum MousePointer
	{
		PointerDefault,
		PointerDraw,
	}
	/// <summary>
	/// Period of the date separator: day, week, month.
	/// </summary>
	public enum DWM
	{
		DateDay,
	}
}
