#pragma warning disable

namespace STOCKCHARTXLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// InterfaceType 2 is ComInterfaceType.InterfaceIsIDispatch, so together with ComImport the
    /// runtime resolves every call through IDispatch.Invoke using the member's DispId. Renaming a
    /// C# method is therefore harmless, but altering a DispId or a parameter's type changes what
    /// the control receives. The Guid must equal the interface ID in the control's type library, or
    /// the cast from the control object fails. TypeLibType 4112 is the flag sum 4096 + 16, which is
    /// FDispatchable plus FHidden.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceType(((short)(2)))]
    [System.Runtime.InteropServices.Guid("68A22D73-5C59-47A3-96A0-978E141AACA3")]
    [System.Runtime.InteropServices.TypeLibType(((short)(4112)))]
    [System.Runtime.InteropServices.ComImport()]
    public interface _DStockChartX
    {
        /// <summary>
        /// Sends one (JDate, Value) pair for the series string Name. Like every parameter here
        /// marked BStr, Name crosses as a BSTR inside the dispatch VARIANT, so a null string
        /// arrives as a null BSTR instead of failing on the managed side. JDate is a double of the
        /// same type that ToJulianDate, ToJulianDateEx and GetJDate produce, so calendar fields can
        /// be converted through the control and the result passed straight in.
        /// </summary>
        [System.Runtime.InteropServices.DispId(99)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AppendValue([MarshalAs(UnmanagedType.BStr)] string Name, double JDate, double Value);
        
        /// <summary>
        /// Locates the point to change by Name and JDate, whereas EditValueByRecord (DispId 132)
        /// locates it by record index; both take the new value last. A caller holding only a date
        /// can use this one without first calling GetRecordByJDate.
        /// </summary>
        [System.Runtime.InteropServices.DispId(63)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EditValue([MarshalAs(UnmanagedType.BStr)] string Name, double JDate, double Value);
        
        /// <summary>
        /// Takes only the series string, like RemoveSeries (DispId 100), while ClearAllSeries
        /// (DispId 143) and RemoveAllSeries (DispId 76) take nothing. Because these four differ
        /// only by DispId, swapping IDs between them would silently invoke the wrong operation with
        /// no compile-time sign.
        /// </summary>
        [System.Runtime.InteropServices.DispId(64)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearValues([MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// Like ForcePaint, ResetZoom, ResetBarColors and RecalculateIndicators, this takes no
        /// arguments and returns nothing, so DispId 65 alone selects the operation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(65)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Update();

        [System.Runtime.InteropServices.DispId(100)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveSeries([MarshalAs(UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// ScrollLeft, ScrollRight, ZoomIn and ZoomOut (DispIds 66 to 69) each take a single 32-bit
        /// int count of records and return nothing. The same call such as ScrollLeft(10) therefore
        /// differs from ScrollRight(10) only in the DispId sent.
        /// </summary>
        [System.Runtime.InteropServices.DispId(66)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ScrollLeft(int Records);
        
        [System.Runtime.InteropServices.DispId(67)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ScrollRight(int Records);
        
        [System.Runtime.InteropServices.DispId(68)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ZoomIn(int Records);
        
        [System.Runtime.InteropServices.DispId(69)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ZoomOut(int Records);
        
        /// <summary>
        /// Reads a double by series string and int record index. GetValueByJDate (DispId 71) reads
        /// by date instead, and GetJDate (DispId 93) returns the date stored for a record, so
        /// GetValue(name, r) together with GetJDate(name, r) yields one (date, value) pair.
        /// </summary>
        [System.Runtime.InteropServices.DispId(70)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetValue([MarshalAs(UnmanagedType.BStr)] string Name, int Record);
        
        [System.Runtime.InteropServices.DispId(71)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetValueByJDate([MarshalAs(UnmanagedType.BStr)] string Name, double JDate);
        
        /// <summary>
        /// Converts six calendar and clock fields into the double used for every JDate parameter in
        /// this interface. Because the conversion runs inside the control, managed code needs no
        /// date arithmetic of its own to match it. ToJulianDateEx (DispId 154) takes the same six
        /// fields in the same order, plus a seventh for milliseconds.
        /// </summary>
        [System.Runtime.InteropServices.DispId(72)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double ToJulianDate(int nYear, int nMonth, int nDay, int nUHour, int nUMinute, int nUSecond);
        
        /// <summary>
        /// Converts a JDate double back to a single string rather than to separate fields. The
        /// return attribute marks the result as a BSTR, which the marshaler turns into a managed
        /// string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(73)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string FromJulianDate(double JulianDate);

        /// <summary>
        /// Takes the panel as an int and returns an int. AddChartPanel (DispId 74) also returns an
        /// int, the same type as Panel here. SeriesType travels as its numeric value, so changing
        /// that enum's values on the managed side would change which type the control receives.
        /// </summary>
        [System.Runtime.InteropServices.DispId(101)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddSeries([MarshalAs(UnmanagedType.BStr)] string Name, STOCKCHARTXLib.SeriesType Type, int Panel);
        
        [System.Runtime.InteropServices.DispId(74)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddChartPanel();

        [System.Runtime.InteropServices.DispId(75)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetZoom();
        
        [System.Runtime.InteropServices.DispId(76)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveAllSeries();
        
        [System.Runtime.InteropServices.DispId(77)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ZoomUserDefined();
        
        /// <summary>
        /// SaveFile and LoadFile each take a path as a BSTR and return an int, as do the four
        /// template calls at DispIds 138 to 141. SaveChartBitmap (DispId 92) also takes a path but
        /// returns nothing, so only these six give the caller a result to inspect.
        /// </summary>
        [System.Runtime.InteropServices.DispId(78)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SaveFile([MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispId(79)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int LoadFile([MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispId(80)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearDrawings();
        
        [System.Runtime.InteropServices.DispId(81)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowLastTick([MarshalAs(UnmanagedType.BStr)] string Series, double Value);
        
        [System.Runtime.InteropServices.DispId(82)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReDrawYScale(int Panel);
        
        /// <summary>
        /// Returns the panel as an int, matching the int Panel parameters of AddSeries,
        /// ReDrawYScale, SetYScale and ResetYScale. MoveSeries (DispId 131) needs this value as
        /// FromPanel as well as a target panel.
        /// </summary>
        [System.Runtime.InteropServices.DispId(83)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetPanelBySeriesName([MarshalAs(UnmanagedType.BStr)] string Series);
        
        [System.Runtime.InteropServices.DispId(84)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PrintChart();
        
        /// <summary>
        /// Removes by key alone, whereas RemoveObject (DispId 90) takes an ObjectType together with
        /// the key. Most per-object calls below are indexed by such an (ObjectType, key) pair.
        /// </summary>
        [System.Runtime.InteropServices.DispId(85)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveSymbolObject([MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// Position is given as Panel, then Value on the vertical scale, then Record on the
        /// horizontal one. Key comes before Text here; both are BSTR strings, so passing them
        /// swapped compiles silently.
        /// </summary>
        [System.Runtime.InteropServices.DispId(86)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddSymbolObject(int Panel, double Value, int Record, STOCKCHARTXLib.SymbolType Type, [MarshalAs(UnmanagedType.BStr)] string Key, [MarshalAs(UnmanagedType.BStr)] string Text);
        
        /// <summary>
        /// Unlike AddSymbolObject, this takes no position, only the symbol type, key and text.
        /// AddUserDefinedText and AddUserTrendLine likewise take just a key.
        /// </summary>
        [System.Runtime.InteropServices.DispId(87)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddUserSymbolObject(STOCKCHARTXLib.SymbolType Type, [MarshalAs(UnmanagedType.BStr)] string Key, [MarshalAs(UnmanagedType.BStr)] string Text);
        
        /// <summary>
        /// Text comes before Key here, the reverse of AddSymbolObject; both are strings, so the
        /// compiler cannot catch a swap. Color is an OLE_COLOR carried as uint with red in the low
        /// byte, then green, then blue: pure red is 0x000000FF (255) and pure blue is 0x00FF0000
        /// (16711680). Selectable travels as a VARIANT boolean, and X and Y are plain ints.
        /// </summary>
        [System.Runtime.InteropServices.DispId(88)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddStaticText(int Panel, [MarshalAs(UnmanagedType.BStr)] string Text, [MarshalAs(UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] uint Color, bool Selectable, int X, int Y);
        
        [System.Runtime.InteropServices.DispId(89)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddUserDefinedText([MarshalAs(UnmanagedType.BStr)] string Key);
        
        [System.Runtime.InteropServices.DispId(90)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveObject(STOCKCHARTXLib.ObjectType ObjectType, [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [System.Runtime.InteropServices.DispId(91)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddUserTrendLine([MarshalAs(UnmanagedType.BStr)] string Key);
        
        [System.Runtime.InteropServices.DispId(92)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveChartBitmap([MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispId(93)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetJDate([MarshalAs(UnmanagedType.BStr)] string Name, int Record);
        
        [System.Runtime.InteropServices.DispId(94)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ForcePaint();
        
        /// <summary>
        /// Maps an int record to a horizontal pixel. GetYPixel (DispId 96) needs both a panel and a
        /// value to give the vertical pixel. GetYValueByPixel (DispId 121) converts a pixel back to
        /// a value and takes no panel argument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(95)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetXPixel(int Record);
        
        /// <summary>
        /// This and the next method are the read and write halves of one parameterized COM property
        /// with DispId 156. C# cannot declare a named property that takes an index, so the
        /// accessors appear as SpecialName methods. Invoke tells them apart by the property-get or
        /// property-put flag, so a getter and its setter must keep the same DispId. The setter's
        /// final parameter is the new value; for example, set_PanelY1(0, 120) writes 120 for panel
        /// 0.
        /// </summary>
        [System.Runtime.InteropServices.DispId(156)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        int get_PanelY1(int Panel);
        
        [System.Runtime.InteropServices.DispId(156)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_PanelY1(int Panel, int p1);
        
        /// <summary>
        /// Same get/put pairing as PanelY1, under its own DispId 157 and indexed by the int Panel.
        /// </summary>
        [System.Runtime.InteropServices.DispId(157)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        int get_PanelY2(int Panel);
        
        [System.Runtime.InteropServices.DispId(157)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_PanelY2(int Panel, int p1);
        
        /// <summary>
        /// Indexed by (ObjectType, Key) and typed as an OLE_COLOR uint. get_SeriesColor (DispId
        /// 166) and get_BarColor (DispId 167) use int for color instead, so moving a value between
        /// them needs an explicit cast, for example (uint)255.
        /// </summary>
        [System.Runtime.InteropServices.DispId(158)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
        uint get_ObjectColor(STOCKCHARTXLib.ObjectType ObjectType, [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [System.Runtime.InteropServices.DispId(158)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_ObjectColor(STOCKCHARTXLib.ObjectType ObjectType, [MarshalAs(UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] uint p2);
        
        /// <summary>
        /// A bool property indexed like ObjectColor. The value crosses as VT_BOOL inside the
        /// dispatch VARIANT, where true is -1 rather than 1, and the marshaler converts it in both
        /// directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(159)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        bool get_ObjectSelectable(STOCKCHARTXLib.ObjectType ObjectType, [MarshalAs(UnmanagedType.BStr)] string Key);

        [System.Runtime.InteropServices.DispId(159)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_ObjectSelectable(STOCKCHARTXLib.ObjectType ObjectType, [MarshalAs(UnmanagedType.BStr)] string Key, bool p2);
        
        /// <summary>
        /// Reads or writes a value of the same SeriesType enum that AddSeries takes, keyed by the
        /// series string only. The setter takes the enum as its last argument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(160)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        STOCKCHARTXLib.SeriesType get_SeriesType([MarshalAs(UnmanagedType.BStr)] string Name);
        
        [System.Runtime.InteropServices.DispId(160)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_SeriesType([MarshalAs(UnmanagedType.BStr)] string Name, STOCKCHARTXLib.SeriesType p1);
        
        /// <summary>
        /// Style is a plain int here, unlike SeriesType's enum, so any int compiles and no range
        /// check happens on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(161)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        int get_SeriesStyle([MarshalAs(UnmanagedType.BStr)] string Name);
        
        [System.Runtime.InteropServices.DispId(161)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_SeriesStyle([MarshalAs(UnmanagedType.BStr)] string Name, int p1);
        
        /// <summary>
        /// Keyed by (ObjectType, Name). The key is called Name here and in ObjectWeight and
        /// ObjectStyle but Key in ObjectColor and ObjectSelectable, though it sits second in all
        /// five. The returned text is a BSTR converted to a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(162)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ObjectText(STOCKCHARTXLib.ObjectType ObjectType, [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [System.Runtime.InteropServices.DispId(162)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_ObjectText(STOCKCHARTXLib.ObjectType ObjectType, [MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string p2);
        
        [System.Runtime.InteropServices.DispId(163)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        int get_ObjectWeight(STOCKCHARTXLib.ObjectType ObjectType, [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [System.Runtime.InteropServices.DispId(163)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_ObjectWeight(STOCKCHARTXLib.ObjectType ObjectType, [MarshalAs(UnmanagedType.BStr)] string Name, int p2);

        [System.Runtime.InteropServices.DispId(164)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        int get_ObjectStyle(STOCKCHARTXLib.ObjectType ObjectType, [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [System.Runtime.InteropServices.DispId(164)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_ObjectStyle(STOCKCHARTXLib.ObjectType ObjectType, [MarshalAs(UnmanagedType.BStr)] string Name, int p2);
        
        /// <summary>
        /// A per-series bool property in the usual get/put pattern; the setter's p1 is the new flag
        /// and crosses as VT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(165)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        bool get_ShareScale([MarshalAs(UnmanagedType.BStr)] string Series);
        
        [System.Runtime.InteropServices.DispId(165)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_ShareScale([MarshalAs(UnmanagedType.BStr)] string Series, bool p1);
        
        /// <summary>
        /// Color here is a signed int, not the OLE_COLOR uint used by ObjectColor and
        /// SetSeriesUpDownColors, so values exchanged with those members need a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispId(166)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        int get_SeriesColor([MarshalAs(UnmanagedType.BStr)] string Name);
        
        [System.Runtime.InteropServices.DispId(166)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_SeriesColor([MarshalAs(UnmanagedType.BStr)] string Name, int p1);
        
        [System.Runtime.InteropServices.DispId(96)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetYPixel(int Panel, double Value);
        
        /// <summary>
        /// Indexed by record first and series string second, the reverse of the name-first order in
        /// GetValue, with the color as an int. ResetBarColors (DispId 123) takes no arguments at
        /// all.
        /// </summary>
        [System.Runtime.InteropServices.DispId(167)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        int get_BarColor(int Record, [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [System.Runtime.InteropServices.DispId(167)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_BarColor(int Record, [MarshalAs(UnmanagedType.BStr)] string Name, int p2);
        
        /// <summary>
        /// Takes two (value, record) points on one panel, left then right, followed by a key.
        /// SetObjectPosition (DispId 120) also takes two points but in record-before-value order,
        /// so arguments copied between the two calls must be reordered.
        /// </summary>
        [System.Runtime.InteropServices.DispId(97)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawTrendLine(int Panel, double LeftValue, int LeftRecord, double RightValue, int RightRecord, [MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// Returns bool, where AddSeries returns int. Indicator travels as its numeric value, Panel
        /// as an int and UserParams as a VARIANT boolean. Key is a string like the Key arguments of
        /// the IndProp properties and ShowIndicatorDialog.
        /// </summary>
        [System.Runtime.InteropServices.DispId(98)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool AddIndicatorSeries(STOCKCHARTXLib.Indicator IndicatorType, [MarshalAs(UnmanagedType.BStr)] string Key, int Panel, bool UserParams);
        
        /// <summary>
        /// Three property pairs (DispIds 168, 169 and 170) read and write indicator parameters as
        /// string, double or short. Each is indexed by Key and a short ParamNum. Because ParamNum
        /// is 16-bit, an int index needs a cast, as in get_IndPropDbl(key, (short)1).
        /// </summary>
        [System.Runtime.InteropServices.DispId(168)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_IndPropStr([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum);
        
        [System.Runtime.InteropServices.DispId(168)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_IndPropStr([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum, [MarshalAs(UnmanagedType.BStr)] string p2);
        
        [System.Runtime.InteropServices.DispId(169)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        double get_IndPropDbl([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum);
        
        [System.Runtime.InteropServices.DispId(169)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_IndPropDbl([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum, double p2);
        
        /// <summary>
        /// Both the index and the value are short here, so values outside -32768 to 32767 cannot be
        /// expressed. Narrowing 40000 with an unchecked cast, for example, wraps to -25536 before
        /// it reaches the control.
        /// </summary>
        [System.Runtime.InteropServices.DispId(170)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        short get_IndPropInt([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum);
        
        [System.Runtime.InteropServices.DispId(170)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_IndPropInt([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum, short p2);

        [System.Runtime.InteropServices.DispId(102)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowHelp([MarshalAs(UnmanagedType.BStr)] string chmFileName, int helpTopic);
        
        [System.Runtime.InteropServices.DispId(103)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowIndicatorDialog([MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// Identifies the line only by panel and value, and RemoveHorizontalLine (DispId 105) takes
        /// the same pair. DrawHorizontalLine (DispId 187) instead takes a key and a caption.
        /// </summary>
        [System.Runtime.InteropServices.DispId(104)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddHorizontalLine(int Panel, double Value);
        
        [System.Runtime.InteropServices.DispId(105)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveHorizontalLine(int Panel, double Value);
        
        /// <summary>
        /// Indexed by an int Index, unlike the short ParamNum of the indicator properties; the
        /// getter and setter share DispId 171.
        /// </summary>
        [System.Runtime.InteropServices.DispId(171)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        double get_PriceStyleParam(int Index);
        
        [System.Runtime.InteropServices.DispId(171)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_PriceStyleParam(int Index, double p1);
        
        /// <summary>
        /// EnumIndicators, EnumPriceStyles and EnumSeries take and return nothing, so whatever they
        /// enumerate cannot come back through a return value of this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(106)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnumIndicators();
        
        /// <summary>
        /// Max comes before Min; both are doubles, so a swapped call compiles. ResetYScale (DispId
        /// 108) takes only the panel.
        /// </summary>
        [System.Runtime.InteropServices.DispId(107)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetYScale(int Panel, double Max, double Min);
        
        [System.Runtime.InteropServices.DispId(108)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetYScale(int Panel);
        
        [System.Runtime.InteropServices.DispId(109)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnumPriceStyles();
        
        /// <summary>
        /// GetMaxValue and GetMinValue (DispIds 110 and 112) take a series string, as do
        /// GetVisibleMaxValue and GetVisibleMinValue (148 and 149). Their DispIds are not
        /// consecutive, so each must be checked individually against the type library.
        /// </summary>
        [System.Runtime.InteropServices.DispId(110)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetMaxValue([MarshalAs(UnmanagedType.BStr)] string Series);
        
        /// <summary>
        /// Uses the same Panel, Value, Record position as AddSymbolObject, but a FileName string
        /// replaces the SymbolType and comes before Key and Text. All three strings are BSTRs, so
        /// their order is the only guard against mix-ups.
        /// </summary>
        [System.Runtime.InteropServices.DispId(111)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddSymbolObjectFromFile(int Panel, double Value, int Record, [MarshalAs(UnmanagedType.BStr)] string FileName, [MarshalAs(UnmanagedType.BStr)] string Key, [MarshalAs(UnmanagedType.BStr)] string Text);
        
        [System.Runtime.InteropServices.DispId(112)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetMinValue([MarshalAs(UnmanagedType.BStr)] string Series);
        
        /// <summary>
        /// Four getters (DispIds 113 to 116) return the start and end record as int and the start
        /// and end value as double for an (ObjectType, Key) pair. SetObjectPosition writes all four
        /// at once, in the order StartRecord, StartValue, EndRecord, EndValue.
        /// </summary>
        [System.Runtime.InteropServices.DispId(113)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetObjectStartRecord(STOCKCHARTXLib.ObjectType ObjectType, [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [System.Runtime.InteropServices.DispId(114)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetObjectEndRecord(STOCKCHARTXLib.ObjectType ObjectType, [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [System.Runtime.InteropServices.DispId(115)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetObjectStartValue(STOCKCHARTXLib.ObjectType ObjectType, [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [System.Runtime.InteropServices.DispId(116)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetObjectEndValue(STOCKCHARTXLib.ObjectType ObjectType, [MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// Takes the same three arguments as AppendValue in the same order, under its own DispId
        /// 117, so switching between the two changes only the method called.
        /// </summary>
        [System.Runtime.InteropServices.DispId(117)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AppendValueAsTick([MarshalAs(UnmanagedType.BStr)] string Name, double JDate, double Value);
        
        /// <summary>
        /// Takes no series string, unlike GetValueByJDate, and returns an int of the same type as
        /// the Record argument of GetValue, EditValueByRecord and GetXPixel.
        /// </summary>
        [System.Runtime.InteropServices.DispId(118)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetRecordByJDate(double JDate);
        
        /// <summary>
        /// Takes two OLE_COLOR uints, up then down. Since OLE_COLOR stores red in the low byte,
        /// green is 0x0000FF00 (65280) and red is 0x000000FF (255).
        /// </summary>
        [System.Runtime.InteropServices.DispId(119)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetSeriesUpDownColors([MarshalAs(UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] uint UpColor, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] uint DownColor);
        
        [System.Runtime.InteropServices.DispId(120)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetObjectPosition(STOCKCHARTXLib.ObjectType ObjectType, [MarshalAs(UnmanagedType.BStr)] string Key, int StartRecord, double StartValue, int EndRecord, double EndValue);
        
        [System.Runtime.InteropServices.DispId(172)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        bool get_SeriesVisible([MarshalAs(UnmanagedType.BStr)] string Name);
        
        [System.Runtime.InteropServices.DispId(172)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_SeriesVisible([MarshalAs(UnmanagedType.BStr)] string Name, bool p1);
        
        [System.Runtime.InteropServices.DispId(121)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetYValueByPixel(int Pixel);
        
        /// <summary>
        /// Read-only: only a getter is declared for DispId 173, so there is no set_SeriesName. It
        /// maps an int index to a series string that the name-based calls accept.
        /// </summary>
        [System.Runtime.InteropServices.DispId(173)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_SeriesName(int Index);
        
        [System.Runtime.InteropServices.DispId(122)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetIndicatorCountByType(STOCKCHARTXLib.Indicator IndicatorType);

        [System.Runtime.InteropServices.DispId(123)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetBarColors();
        
        /// <summary>
        /// Price-style values come in three numbered variants, each readable by record (DispIds
        /// 125, 126 and 129) or by JDate (127, 124 and 128). The IDs do not follow the numeric
        /// suffixes, so each DispId must be taken from the type library rather than filled in by
        /// pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispId(124)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetPriceStyleValueByJDate2(double JDate);
        
        [System.Runtime.InteropServices.DispId(125)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetPriceStyleValue1(int Record);
        
        [System.Runtime.InteropServices.DispId(126)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetPriceStyleValue2(int Record);
        
        [System.Runtime.InteropServices.DispId(127)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetPriceStyleValueByJDate1(double JDate);
        
        [System.Runtime.InteropServices.DispId(128)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetPriceStyleValueByJDate3(double JDate);
        
        [System.Runtime.InteropServices.DispId(129)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetPriceStyleValue3(int Record);
        
        [System.Runtime.InteropServices.DispId(130)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnumSeries();
        
        /// <summary>
        /// Needs the current panel as FromPanel as well as the target; both are ints of the kind
        /// GetPanelBySeriesName returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(131)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MoveSeries([MarshalAs(UnmanagedType.BStr)] string Name, int FromPanel, int ToPanel);
        
        [System.Runtime.InteropServices.DispId(132)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EditValueByRecord([MarshalAs(UnmanagedType.BStr)] string Name, int Record, double Value);

        [System.Runtime.InteropServices.DispId(133)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RecalculateIndicators();
        
        /// <summary>
        /// The study type travels as its enum value together with a key. LineStudyParam (DispId
        /// 174) is indexed by a Key string and a short ParamNum of the same kinds.
        /// </summary>
        [System.Runtime.InteropServices.DispId(134)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawLineStudy(STOCKCHARTXLib.StudyType Type, [MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// CrossOverRecord and CrossOverValue take identical arguments (a record, then two series
        /// strings) and differ only in result type, int versus double. Swapping Series1 and Series2
        /// compiles without complaint.
        /// </summary>
        [System.Runtime.InteropServices.DispId(135)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int CrossOverRecord(int Record, [MarshalAs(UnmanagedType.BStr)] string Series1, [MarshalAs(UnmanagedType.BStr)] string Series2);
        
        [System.Runtime.InteropServices.DispId(136)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double CrossOverValue(int Record, [MarshalAs(UnmanagedType.BStr)] string Series1, [MarshalAs(UnmanagedType.BStr)] string Series2);
        
        [System.Runtime.InteropServices.DispId(174)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        double get_LineStudyParam([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum);
        
        [System.Runtime.InteropServices.DispId(174)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_LineStudyParam([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum, double p2);
        
        /// <summary>
        /// Returns a bool that arrives as VT_BOOL and is converted by the marshaler.
        /// </summary>
        [System.Runtime.InteropServices.DispId(137)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsSelected([MarshalAs(UnmanagedType.BStr)] string Key);
        
        [System.Runtime.InteropServices.DispId(138)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SaveGeneralTemplate([MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispId(139)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int LoadGeneralTemplate([MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispId(140)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SaveObjectTemplate([MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispId(141)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int LoadObjectTemplate([MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispId(142)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetObjectCount(STOCKCHARTXLib.ObjectType Type);
        
        [System.Runtime.InteropServices.DispId(143)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearAllSeries();
        
        /// <summary>
        /// The Str, Int and Dbl variants (DispIds 144 to 146) are separate names rather than C#
        /// overloads and differ only in DefValue's type. Each returns a short, the same type as
        /// ParamNum in the IndProp properties. The Int variant takes DefValue as a 32-bit int,
        /// while get_IndPropInt works in short.
        /// </summary>
        [System.Runtime.InteropServices.DispId(144)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short AddCustomIndDlgIndPropStr([MarshalAs(UnmanagedType.BStr)] string IndicatorName, STOCKCHARTXLib.ParamType ParamType, [MarshalAs(UnmanagedType.BStr)] string DefValue);
        
        [System.Runtime.InteropServices.DispId(145)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short AddCustomIndDlgIndPropInt([MarshalAs(UnmanagedType.BStr)] string IndicatorName, STOCKCHARTXLib.ParamType ParamType, int DefValue);
        
        [System.Runtime.InteropServices.DispId(146)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short AddCustomIndDlgIndPropDbl([MarshalAs(UnmanagedType.BStr)] string IndicatorName, STOCKCHARTXLib.ParamType ParamType, double DefValue);

        /// <summary>
        /// Data is an object marshaled as UnmanagedType.Struct, which means a VARIANT. A managed
        /// double[] therefore arrives as a SAFEARRAY of doubles inside that VARIANT, and null
        /// arrives as an empty VARIANT. Append is a VARIANT boolean, and the result is an int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(147)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetCustomIndicatorData([MarshalAs(UnmanagedType.BStr)] string IndicatorName, [MarshalAs(UnmanagedType.Struct)] object Data, bool Append);
        
        /// <summary>
        /// ZOrder and FillStyle (DispIds 175 and 176) put Key before ObjectType, the opposite of
        /// ObjectColor and the other object properties. Because one is a string and the other an
        /// enum, the compiler rejects a swapped call here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(175)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        STOCKCHARTXLib.ZOrder get_ObjectZOrder([MarshalAs(UnmanagedType.BStr)] string Key, STOCKCHARTXLib.ObjectType ObjectType);
        
        [System.Runtime.InteropServices.DispId(175)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_ObjectZOrder([MarshalAs(UnmanagedType.BStr)] string Key, STOCKCHARTXLib.ObjectType ObjectType, STOCKCHARTXLib.ZOrder p2);
        
        [System.Runtime.InteropServices.DispId(176)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        STOCKCHARTXLib.FillStyle get_ObjectFillStyle([MarshalAs(UnmanagedType.BStr)] string Key, STOCKCHARTXLib.ObjectType ObjectType);
        
        [System.Runtime.InteropServices.DispId(176)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_ObjectFillStyle([MarshalAs(UnmanagedType.BStr)] string Key, STOCKCHARTXLib.ObjectType ObjectType, STOCKCHARTXLib.FillStyle p2);
        
        [System.Runtime.InteropServices.DispId(148)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetVisibleMaxValue([MarshalAs(UnmanagedType.BStr)] string Series);
        
        [System.Runtime.InteropServices.DispId(149)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetVisibleMinValue([MarshalAs(UnmanagedType.BStr)] string Series);

        /// <summary>
        /// Pairs a trend line key with a series string. RemoveTrendLineWatch (DispId 151) takes the
        /// same two strings in the same order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(150)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddTrendLineWatch([MarshalAs(UnmanagedType.BStr)] string TrendLineName, [MarshalAs(UnmanagedType.BStr)] string SeriesName);
        
        [System.Runtime.InteropServices.DispId(151)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveTrendLineWatch([MarshalAs(UnmanagedType.BStr)] string TrendLineName, [MarshalAs(UnmanagedType.BStr)] string SeriesName);
        
        /// <summary>
        /// Returns the same Indicator enum that AddIndicatorSeries and GetIndicatorCountByType
        /// take.
        /// </summary>
        [System.Runtime.InteropServices.DispId(152)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        STOCKCHARTXLib.Indicator GetIndicatorType([MarshalAs(UnmanagedType.BStr)] string SeriesName);
        
        /// <summary>
        /// Unlike the value edits, takes no series argument, and Record comes before JDate.
        /// </summary>
        [System.Runtime.InteropServices.DispId(153)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EditJDate(int Record, double JDate);
        
        [System.Runtime.InteropServices.DispId(154)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double ToJulianDateEx(int nYear, int nMonth, int nDay, int nUHour, int nUMinute, int nUSecond, int nUMilliSecond);

        /// <summary>
        /// -552 is the standard DISPID_ABOUTBOX that ActiveX containers invoke to show a control's
        /// about box. It is fixed by that convention and is not part of the positive ID range used
        /// elsewhere.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AboutBox();

        [System.Runtime.InteropServices.DispId(177)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Freeze(bool Freeze);
        
        /// <summary>
        /// Left and right extension are separate bool properties (DispIds 179 and 180), each
        /// indexed by the key alone, without an ObjectType.
        /// </summary>
        [System.Runtime.InteropServices.DispId(179)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        bool get_ExtendTrendLineRight([MarshalAs(UnmanagedType.BStr)] string Key);
        
        [System.Runtime.InteropServices.DispId(179)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_ExtendTrendLineRight([MarshalAs(UnmanagedType.BStr)] string Key, bool p1);
        
        [System.Runtime.InteropServices.DispId(180)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        bool get_ExtendTrendLineLeft([MarshalAs(UnmanagedType.BStr)] string Key);
        
        [System.Runtime.InteropServices.DispId(180)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_ExtendTrendLineLeft([MarshalAs(UnmanagedType.BStr)] string Key, bool p1);
        
        /// <summary>
        /// Style and Weight are ints and Color is an OLE_COLOR uint. HideDateSeparator (DispId 182)
        /// takes no arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispId(181)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowDateSeparator(int Style, int Weight, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] uint Color);
        
        [System.Runtime.InteropServices.DispId(182)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void HideDateSeparator();
        
        /// <summary>
        /// The count is a short keyed by the study key, and the level value and color properties
        /// (DispIds 184 and 185) take a short ParamNum. A loop driven by this count therefore needs
        /// a short counter or (short) casts on an int one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(183)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        short get_FiboRetracementLevelCount([MarshalAs(UnmanagedType.BStr)] string Key);
        
        [System.Runtime.InteropServices.DispId(183)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_FiboRetracementLevelCount([MarshalAs(UnmanagedType.BStr)] string Key, short p1);
        
        [System.Runtime.InteropServices.DispId(184)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        double get_FiboRetracementLevelValue([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum);
        
        [System.Runtime.InteropServices.DispId(184)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_FiboRetracementLevelValue([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum, double p2);
        
        [System.Runtime.InteropServices.DispId(185)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
        uint get_FiboRetracementLevelColor([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum);
        
        [System.Runtime.InteropServices.DispId(185)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_FiboRetracementLevelColor([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] uint p2);

        /// <summary>
        /// Panel is a short here, while every other Panel parameter is an int, so an int panel
        /// number needs an explicit cast, as in PanelMargin((short)panel, 0.1).
        /// </summary>
        [System.Runtime.InteropServices.DispId(186)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PanelMargin(short Panel, double newValue);
        
        /// <summary>
        /// Key and lineCaption carry LPWStr marshaling attributes, whereas most strings elsewhere
        /// carry BStr; the value parameter of set_SeriesLineName is the other such case.
        /// </summary>
        [System.Runtime.InteropServices.DispId(187)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawHorizontalLine(int Panel, double price, [MarshalAs(UnmanagedType.LPWStr)] string Key, [MarshalAs(UnmanagedType.LPWStr)] string lineCaption);
        
        /// <summary>
        /// Read-only count: DispId 190 has no setter. The per-line properties at DispIds 191 to 195
        /// are indexed by the same Key plus a short Index. Lines are added one at a time with
        /// AddSeriesLine, and ClearSeriesLines takes only the key.
        /// </summary>
        [System.Runtime.InteropServices.DispId(190)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        short get_SeriesLinesCount([MarshalAs(UnmanagedType.BStr)] string Key);
        
        [System.Runtime.InteropServices.DispId(191)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_SeriesLineName([MarshalAs(UnmanagedType.BStr)] string Key, short Index);
        
        /// <summary>
        /// The getter returns a BSTR, but this setter's value parameter is declared LPWStr, so the
        /// two halves of DispId 191 carry different string marshaling attributes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(191)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_SeriesLineName([MarshalAs(UnmanagedType.BStr)] string Key, short Index, [MarshalAs(UnmanagedType.LPWStr)] string p2);
        
        [System.Runtime.InteropServices.DispId(192)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        double get_SeriesLineValue([MarshalAs(UnmanagedType.BStr)] string Key, short Index);
        
        [System.Runtime.InteropServices.DispId(192)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_SeriesLineValue([MarshalAs(UnmanagedType.BStr)] string Key, short Index, double p2);
        
        /// <summary>
        /// Color is an OLE_COLOR uint with red in the low byte. The style and weight properties
        /// that follow use short for their values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(193)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
        uint get_SeriesLineColor([MarshalAs(UnmanagedType.BStr)] string Key, short Index);
        
        [System.Runtime.InteropServices.DispId(193)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_SeriesLineColor([MarshalAs(UnmanagedType.BStr)] string Key, short Index, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] uint p2);
        
        [System.Runtime.InteropServices.DispId(194)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        short get_SeriesLineStyle([MarshalAs(UnmanagedType.BStr)] string Key, short Index);
        
        [System.Runtime.InteropServices.DispId(194)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_SeriesLineStyle([MarshalAs(UnmanagedType.BStr)] string Key, short Index, short p2);
        
        [System.Runtime.InteropServices.DispId(195)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        short get_SeriesLineWeight([MarshalAs(UnmanagedType.BStr)] string Key, short Index);
        
        [System.Runtime.InteropServices.DispId(195)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_SeriesLineWeight([MarshalAs(UnmanagedType.BStr)] string Key, short Index, short p2);
        
        [System.Runtime.InteropServices.DispId(196)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearSeriesLines([MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// Takes Style and Weight as int, while SeriesLineStyle and SeriesLineWeight use short.
        /// Values read back from those getters widen without loss, but an int above 32767 given
        /// here has no equal in the short properties. Color is an OLE_COLOR uint, and the result is
        /// a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispId(197)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool AddSeriesLine([MarshalAs(UnmanagedType.BStr)] string Key, [MarshalAs(UnmanagedType.BStr)] string Name, double Value, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] uint Color, int Style, int Weight);
    }
}
#pragma warning restore
