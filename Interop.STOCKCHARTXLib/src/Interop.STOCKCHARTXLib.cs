/*
 * Declares three GUID-tagged enumerations whose integer values name symbol kinds, drawing study
 * kinds and a front-or-back stacking order.
 */
namespace STOCKCHARTXLib
{
	using System;
	using System.Runtime.InteropServices;
	[Guid("F24289D5-3AD6-436D-9355-92EF8CCE00D1")]
	public enum SymbolType
	{
		soBuySymbolObject = 1,
		soSellSymbolObject = 2,
		soExitSymbolObject = 3,
		/// <summary>
		/// Values skip 4, so a cast from 4 names no member.
		/// </summary>
		soExitLongSymbolObject = 5,
		soExitShortSymbolObject = 6,
		soSignalSymbolObject = 7,
	}
	[Guid("F24289D1-3AD6-436D-7355-74EF8CCE07D7")]
	public enum StudyType
	{
		lsEllipse = 0,
		lsRectangle = 1,
		lsTrendLine = 2,
		lsSpeedLines = 3,
		lsGannFan = 4,
		lsFibonacciArcs = 5,
		lsFibonacciFan = 6,
		lsFibonacciRetracements = 7,
		lsFibonacciTimeZones = 8,
		lsTironeLevels = 9,
		lsQuadrantLines = 10,
		lsRaffRegression = 11,
		lsErrorChannel = 12,
		lsFreehand = 13,
		lsHorizontalLine = 14,
		lsFibonacciExpansion = 15,
	}
	[Guid("F24217D5-3AD4-436D-9555-74EF8CCE00D6")]
	public enum ZOrder
	{
		zOrderFront = 1,
		/// <summary>
		/// default(ZOrder) is 0, which matches neither member.
		/// </summary>
		zOrderBack = -1,
	}
}
