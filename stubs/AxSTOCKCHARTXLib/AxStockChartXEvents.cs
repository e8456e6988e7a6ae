// Stand-in for the event delegates and event-argument classes of the charting control's ActiveX
// wrapper (see AxStockChartX.cs): only those that Charting.Graph and Prog name, with the fields
// that they read.
using STOCKCHARTXLib;

namespace AxSTOCKCHARTXLib
{
    public delegate void _DStockChartXEvents_MouseMoveEventHandler(object sender, _DStockChartXEvents_MouseMoveEvent e);
    public delegate void _DStockChartXEvents_PaintEventHandler(object sender, _DStockChartXEvents_PaintEvent e);
    public delegate void _DStockChartXEvents_EnumIndicatorEventHandler(object sender, _DStockChartXEvents_EnumIndicatorEvent e);
    public delegate void _DStockChartXEvents_EnumPriceStyleEventHandler(object sender, _DStockChartXEvents_EnumPriceStyleEvent e);
    public delegate void _DStockChartXEvents_EnumSeriesEventHandler(object sender, _DStockChartXEvents_EnumSeriesEvent e);
    public delegate void _DStockChartXEvents_DeleteSeriesEventHandler(object sender, _DStockChartXEvents_DeleteSeriesEvent e);
    public delegate void _DStockChartXEvents_UserDrawingCompleteEventHandler(object sender, _DStockChartXEvents_UserDrawingCompleteEvent e);
    public delegate void _DStockChartXEvents_ItemMouseMoveEventHandler(object sender, _DStockChartXEvents_ItemMouseMoveEvent e);
    public delegate void _DStockChartXEvents_ItemLeftClickEventHandler(object sender, _DStockChartXEvents_ItemLeftClickEvent e);
    public delegate void _DStockChartXEvents_ItemRightClickEventHandler(object sender, _DStockChartXEvents_ItemRightClickEvent e);
    public delegate void _DStockChartXEvents_SelectSeriesEventHandler(object sender, _DStockChartXEvents_SelectSeriesEvent e);

    public class _DStockChartXEvents_MouseMoveEvent
    {
        public int record;
        public int y;

        public _DStockChartXEvents_MouseMoveEvent(int record, int y)
        {
            this.record = record;
            this.y = y;
        }
    }

    public class _DStockChartXEvents_PaintEvent
    {
        public int panel;

        public _DStockChartXEvents_PaintEvent(int panel)
        {
            this.panel = panel;
        }
    }

    public class _DStockChartXEvents_EnumIndicatorEvent
    {
        public int indicatorID;
        public string indicatorName;

        public _DStockChartXEvents_EnumIndicatorEvent(int indicatorID, string indicatorName)
        {
            this.indicatorID = indicatorID;
            this.indicatorName = indicatorName;
        }
    }

    public class _DStockChartXEvents_EnumPriceStyleEvent
    {
        public string priceStyleName;

        public _DStockChartXEvents_EnumPriceStyleEvent(string priceStyleName)
        {
            this.priceStyleName = priceStyleName;
        }
    }

    public class _DStockChartXEvents_EnumSeriesEvent
    {
        public string name;

        public _DStockChartXEvents_EnumSeriesEvent(string name)
        {
            this.name = name;
        }
    }

    /// <summary>
    /// Unlike the event classes that AxImp generates, this class has no constructor taking its
    /// fields, and neither do the two click-event classes below.
    /// </summary>
    public class _DStockChartXEvents_DeleteSeriesEvent
    {
        public string name;
    }

    public class _DStockChartXEvents_ItemLeftClickEvent
    {
        public ObjectType objectType;
        public string name;
    }

    public class _DStockChartXEvents_ItemRightClickEvent
    {
        public ObjectType objectType;
        public string name;
    }

    /// <summary>
    /// These three classes are empty here, so handlers get none of the event's data. AxImp makes
    /// such a class only for an event that has arguments, with a public field for each.
    /// </summary>
    public class _DStockChartXEvents_UserDrawingCompleteEvent { }

    public class _DStockChartXEvents_ItemMouseMoveEvent { }

    public class _DStockChartXEvents_SelectSeriesEvent { }
}
