/*
 * Holds one shared, thread-synchronized store of per-user window placement values (location, size,
 * maximised flag, minimised flag) for fifteen named windows, built on ApplicationSettingsBase.
 * Every property reads and writes through the base class's string-keyed indexer, so the key string
 * in each accessor must match the property name exactly. Until a value has been set or loaded,
 * each getter returns the default from its DefaultSettingValueAttribute, parsed by the type's
 * converter. Values set through the setters stay in memory on the shared instance and are only
 * written to the user's store when Save is called on it.
 */
namespace Controls.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Created once when the type is first used. Synchronized wraps the new instance so that
        /// reads and writes from different threads are serialized through a lock. It returns the
        /// SettingsBase type, hence the cast back to Settings.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Every caller gets this same instance, so a value set by one window is immediately
        /// visible to any other code reading Default.
        /// </summary>
        public static Settings Default {
            get {
                // Returns the field as it is, with no lazy creation, because the static
                // initializer has already built it.
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// When no user value is stored, the string default is turned into a Point by its type
        /// converter, giving X = 230 and Y = 91. Every Point setting in this class has this same
        /// default, so windows with no stored location all read the same position.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 91")]
        public global::System.Drawing.Point OhlcWinLocation {
            // The base indexer returns object, so the value is unboxed to Point here.
            get {
                // The key must equal the property name, because the base class finds the setting's
                // metadata by that name. A renamed property with a stale key throws
                // SettingsPropertyNotFoundException at run time.
                return ((global::System.Drawing.Point)(this["OhlcWinLocation"]));
            }
            // Goes through the base indexer rather than a field, so the SettingChanging event
            // (which can cancel) and then PropertyChanged are raised.
            set {
                // The value is held only in memory on the shared instance until Save is called on
                // it.
                this["OhlcWinLocation"] = value;
            }
        }
        
        /// <summary>
        /// The default string converts to a Size of Width 600 and Height 410.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 410")]
        public global::System.Drawing.Size OhlcWinSize {
            get {
                // Unboxes the stored object to Size. The cast fails if the entry holds anything
                // other than a Size.
                return ((global::System.Drawing.Size)(this["OhlcWinSize"]));
            }
            set {
                this["OhlcWinSize"] = value;
            }
        }
        
        /// <summary>
        /// The default "False" is parsed to false. This flag is stored separately from
        /// OhlcMinimised, and this class does not relate the two, so both can be true at once.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OhlcMaximised {
            get {
                // Unboxes to bool. A missing user value yields the parsed default rather than
                // null.
                return ((bool)(this["OhlcMaximised"]));
            }
            set {
                this["OhlcMaximised"] = value;
            }
        }
        
        /// <summary>
        /// Also defaults to false and is kept independently of the maximised flag above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OhlcMinimised {
            get {
                return ((bool)(this["OhlcMinimised"]));
            }
            set {
                this["OhlcMinimised"] = value;
            }
        }
        
        /// <summary>
        /// Parses to X = 230, Y = 91, the same starting point as the Ohlc location.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 91")]
        public global::System.Drawing.Point EodReportsWinLocation {
            get {
                return ((global::System.Drawing.Point)(this["EodReportsWinLocation"]));
            }
            set {
                this["EodReportsWinLocation"] = value;
            }
        }
        
        /// <summary>
        /// The default converts to Width 680 and Height 438.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("680, 438")]
        public global::System.Drawing.Size EodReportsWinSize {
            get {
                // The key string and the property name must stay identical for the lookup to
                // succeed.
                return ((global::System.Drawing.Size)(this["EodReportsWinSize"]));
            }
            set {
                this["EodReportsWinSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false when the user has no stored value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EodReportsMaximised {
            get {
                return ((bool)(this["EodReportsMaximised"]));
            }
            set {
                this["EodReportsMaximised"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false and is written through the same raised-event path as every other
        /// setter.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EodReportsMinimised {
            get {
                return ((bool)(this["EodReportsMinimised"]));
            }
            set {
                this["EodReportsMinimised"] = value;
            }
        }
        
        /// <summary>
        /// The default converts to X = 230 and Y = 91.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 91")]
        public global::System.Drawing.Point IntradayHLWinLocation {
            get {
                return ((global::System.Drawing.Point)(this["IntradayHLWinLocation"]));
            }
            set {
                this["IntradayHLWinLocation"] = value;
            }
        }
        
        /// <summary>
        /// Converts to Width 675 and Height 540.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("675, 540")]
        public global::System.Drawing.Size IntradayHLWinSize {
            get {
                return ((global::System.Drawing.Size)(this["IntradayHLWinSize"]));
            }
            set {
                this["IntradayHLWinSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false and is stored separately from IntradayHLMinimised.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IntradayHLMaximised {
            get {
                return ((bool)(this["IntradayHLMaximised"]));
            }
            set {
                this["IntradayHLMaximised"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false. Changes only reach the per-user store after Save.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IntradayHLMinimised {
            get {
                return ((bool)(this["IntradayHLMinimised"]));
            }
            set {
                this["IntradayHLMinimised"] = value;
            }
        }
        
        /// <summary>
        /// The default converts to X = 230 and Y = 91.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 91")]
        public global::System.Drawing.Point HeatMapWinLocation {
            get {
                return ((global::System.Drawing.Point)(this["HeatMapWinLocation"]));
            }
            set {
                this["HeatMapWinLocation"] = value;
            }
        }
        
        /// <summary>
        /// Converts to Width 600 and Height 550. The width matches the Ohlc default, but the height
        /// is 140 larger.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 550")]
        public global::System.Drawing.Size HeatMapWinSize {
            get {
                return ((global::System.Drawing.Size)(this["HeatMapWinSize"]));
            }
            set {
                this["HeatMapWinSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HeatMapMaximised {
            get {
                return ((bool)(this["HeatMapMaximised"]));
            }
            set {
                this["HeatMapMaximised"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false and is kept apart from HeatMapMaximised.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HeatMapMinimised {
            get {
                return ((bool)(this["HeatMapMinimised"]));
            }
            set {
                this["HeatMapMinimised"] = value;
            }
        }
        
        /// <summary>
        /// The default converts to X = 230 and Y = 91.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 91")]
        public global::System.Drawing.Point ActionInFutWinLocation {
            get {
                return ((global::System.Drawing.Point)(this["ActionInFutWinLocation"]));
            }
            set {
                this["ActionInFutWinLocation"] = value;
            }
        }
        
        /// <summary>
        /// Converts to Width 860 and Height 505.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("860, 505")]
        public global::System.Drawing.Size ActionInFutWinSize {
            get {
                return ((global::System.Drawing.Size)(this["ActionInFutWinSize"]));
            }
            set {
                this["ActionInFutWinSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ActionInFutMaximised {
            get {
                return ((bool)(this["ActionInFutMaximised"]));
            }
            set {
                this["ActionInFutMaximised"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false. Setting it raises PropertyChanged on the shared instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ActionInFutMinimised {
            get {
                return ((bool)(this["ActionInFutMinimised"]));
            }
            set {
                this["ActionInFutMinimised"] = value;
            }
        }
        
        /// <summary>
        /// The default converts to X = 230 and Y = 91.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 91")]
        public global::System.Drawing.Point SectorMapWinLocation {
            get {
                return ((global::System.Drawing.Point)(this["SectorMapWinLocation"]));
            }
            set {
                this["SectorMapWinLocation"] = value;
            }
        }
        
        /// <summary>
        /// Converts to Width 531 and Height 518.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("531, 518")]
        public global::System.Drawing.Size SectorMapWinSize {
            get {
                return ((global::System.Drawing.Size)(this["SectorMapWinSize"]));
            }
            set {
                this["SectorMapWinSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SectorMapMaximised {
            get {
                return ((bool)(this["SectorMapMaximised"]));
            }
            set {
                this["SectorMapMaximised"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false and is stored independently of SectorMapMaximised.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SectorMapMinimised {
            get {
                return ((bool)(this["SectorMapMinimised"]));
            }
            set {
                this["SectorMapMinimised"] = value;
            }
        }
        
        /// <summary>
        /// The default converts to X = 230 and Y = 91.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 91")]
        public global::System.Drawing.Point IndexDQWinLocation {
            get {
                return ((global::System.Drawing.Point)(this["IndexDQWinLocation"]));
            }
            set {
                this["IndexDQWinLocation"] = value;
            }
        }
        
        /// <summary>
        /// Converts to Width 318 and Height 383.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("318, 383")]
        public global::System.Drawing.Size IndexDQWinSize {
            get {
                return ((global::System.Drawing.Size)(this["IndexDQWinSize"]));
            }
            set {
                this["IndexDQWinSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IndexDQMaximised {
            get {
                return ((bool)(this["IndexDQMaximised"]));
            }
            set {
                this["IndexDQMaximised"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IndexDQMinimised {
            get {
                return ((bool)(this["IndexDQMinimised"]));
            }
            set {
                this["IndexDQMinimised"] = value;
            }
        }
        
        /// <summary>
        /// The default converts to X = 230 and Y = 91.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 91")]
        public global::System.Drawing.Point DMACrossOverWinLocation {
            get {
                return ((global::System.Drawing.Point)(this["DMACrossOverWinLocation"]));
            }
            set {
                this["DMACrossOverWinLocation"] = value;
            }
        }
        
        /// <summary>
        /// Converts to Width 580 and Height 370.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("580, 370")]
        public global::System.Drawing.Size DMACrossOverWinSize {
            get {
                return ((global::System.Drawing.Size)(this["DMACrossOverWinSize"]));
            }
            set {
                this["DMACrossOverWinSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DMACrossOverMaximised {
            get {
                return ((bool)(this["DMACrossOverMaximised"]));
            }
            set {
                this["DMACrossOverMaximised"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false and is stored separately from DMACrossOverMaximised.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DMACrossOverMinimised {
            get {
                return ((bool)(this["DMACrossOverMinimised"]));
            }
            set {
                this["DMACrossOverMinimised"] = value;
            }
        }
        
        /// <summary>
        /// The default converts to X = 230 and Y = 91.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 91")]
        public global::System.Drawing.Point SectorViewWinLocation {
            get {
                return ((global::System.Drawing.Point)(this["SectorViewWinLocation"]));
            }
            set {
                this["SectorViewWinLocation"] = value;
            }
        }
        
        /// <summary>
        /// Converts to Width 400 and Height 600. This is the only Size default here whose height
        /// exceeds its width.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("400, 600")]
        public global::System.Drawing.Size SectorViewWinSize {
            get {
                return ((global::System.Drawing.Size)(this["SectorViewWinSize"]));
            }
            set {
                this["SectorViewWinSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SectorViewMaximised {
            get {
                return ((bool)(this["SectorViewMaximised"]));
            }
            set {
                this["SectorViewMaximised"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SectorViewMinimised {
            get {
                return ((bool)(this["SectorViewMinimised"]));
            }
            set {
                this["SectorViewMinimised"] = value;
            }
        }
        
        /// <summary>
        /// The default converts to X = 230 and Y = 91.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 91")]
        public global::System.Drawing.Point TPFnewsWinLocation {
            get {
                return ((global::System.Drawing.Point)(this["TPFnewsWinLocation"]));
            }
            set {
                this["TPFnewsWinLocation"] = value;
            }
        }
        
        /// <summary>
        /// Converts to Width 600 and Height 350.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 350")]
        public global::System.Drawing.Size TPFnewsWinSize {
            get {
                return ((global::System.Drawing.Size)(this["TPFnewsWinSize"]));
            }
            set {
                this["TPFnewsWinSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TPFnewsMaximised {
            get {
                return ((bool)(this["TPFnewsMaximised"]));
            }
            set {
                this["TPFnewsMaximised"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false and is kept independently of TPFnewsMaximised.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TPFnewsMinimised {
            get {
                return ((bool)(this["TPFnewsMinimised"]));
            }
            set {
                this["TPFnewsMinimised"] = value;
            }
        }
        
        /// <summary>
        /// The default converts to X = 230 and Y = 91.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 91")]
        public global::System.Drawing.Point PortfolioWinLocation {
            get {
                return ((global::System.Drawing.Point)(this["PortfolioWinLocation"]));
            }
            set {
                this["PortfolioWinLocation"] = value;
            }
        }
        
        /// <summary>
        /// Converts to Width 970 and Height 350, the widest Size default in this class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("970, 350")]
        public global::System.Drawing.Size PortfolioWinSize {
            get {
                return ((global::System.Drawing.Size)(this["PortfolioWinSize"]));
            }
            set {
                this["PortfolioWinSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PortfolioMaximised {
            get {
                return ((bool)(this["PortfolioMaximised"]));
            }
            set {
                this["PortfolioMaximised"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PortfolioMinimised {
            get {
                return ((bool)(this["PortfolioMinimised"]));
            }
            set {
                this["PortfolioMinimised"] = value;
            }
        }
        
        /// <summary>
        /// The default converts to X = 230 and Y = 91.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 91")]
        public global::System.Drawing.Point IdxHisWinLocation {
            get {
                return ((global::System.Drawing.Point)(this["IdxHisWinLocation"]));
            }
            set {
                this["IdxHisWinLocation"] = value;
            }
        }
        
        /// <summary>
        /// Converts to Width 596 and Height 322.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("596, 322")]
        public global::System.Drawing.Size IdxHisWinSize {
            get {
                return ((global::System.Drawing.Size)(this["IdxHisWinSize"]));
            }
            set {
                this["IdxHisWinSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IdxHisMaximised {
            get {
                return ((bool)(this["IdxHisMaximised"]));
            }
            set {
                this["IdxHisMaximised"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false and is stored apart from IdxHisMaximised.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IdxHisMinimised {
            get {
                return ((bool)(this["IdxHisMinimised"]));
            }
            set {
                this["IdxHisMinimised"] = value;
            }
        }
        
        /// <summary>
        /// The default converts to X = 230 and Y = 91.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 91")]
        public global::System.Drawing.Point WeightageandbetaWinLocation {
            get {
                return ((global::System.Drawing.Point)(this["WeightageandbetaWinLocation"]));
            }
            set {
                this["WeightageandbetaWinLocation"] = value;
            }
        }
        
        /// <summary>
        /// Converts to Width 770 and Height 200, the shortest height among the Size defaults.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("770, 200")]
        public global::System.Drawing.Size WeightageandbetaWinSize {
            get {
                return ((global::System.Drawing.Size)(this["WeightageandbetaWinSize"]));
            }
            set {
                this["WeightageandbetaWinSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WeightageandbetaMaximised {
            get {
                return ((bool)(this["WeightageandbetaMaximised"]));
            }
            set {
                this["WeightageandbetaMaximised"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WeightageandbetaMinimised {
            get {
                return ((bool)(this["WeightageandbetaMinimised"]));
            }
            set {
                this["WeightageandbetaMinimised"] = value;
            }
        }
        
        /// <summary>
        /// The default converts to X = 230 and Y = 91.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 91")]
        public global::System.Drawing.Point RBIRefWinLocation {
            get {
                return ((global::System.Drawing.Point)(this["RBIRefWinLocation"]));
            }
            set {
                this["RBIRefWinLocation"] = value;
            }
        }
        
        /// <summary>
        /// Converts to Width 321 and Height 321, the only square Size default here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("321, 321")]
        public global::System.Drawing.Size RBIRefWinSize {
            get {
                return ((global::System.Drawing.Size)(this["RBIRefWinSize"]));
            }
            set {
                this["RBIRefWinSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RBIRefMaximised {
            get {
                return ((bool)(this["RBIRefMaximised"]));
            }
            set {
                this["RBIRefMaximised"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false and is kept independently of RBIRefMaximised.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RBIRefMinimised {
            get {
                return ((bool)(this["RBIRefMinimised"]));
            }
            set {
                this["RBIRefMinimised"] = value;
            }
        }
        
        /// <summary>
        /// The default converts to X = 230 and Y = 91.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 91")]
        public global::System.Drawing.Point NiftyPutCallWinLocation {
            get {
                return ((global::System.Drawing.Point)(this["NiftyPutCallWinLocation"]));
            }
            set {
                this["NiftyPutCallWinLocation"] = value;
            }
        }
        
        /// <summary>
        /// Converts to Width 550 and Height 325.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("550, 325")]
        public global::System.Drawing.Size NiftyPutCallWinSize {
            get {
                return ((global::System.Drawing.Size)(this["NiftyPutCallWinSize"]));
            }
            set {
                this["NiftyPutCallWinSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NiftyPutCallMaximised {
            get {
                return ((bool)(this["NiftyPutCallMaximised"]));
            }
            set {
                this["NiftyPutCallMaximised"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false. Like every setter here, it raises change events and holds the value
        /// in memory until Save is called.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NiftyPutCallMinimised {
            get {
                return ((bool)(this["NiftyPutCallMinimised"]));
            }
            set {
                this["NiftyPutCallMinimised"] = value;
            }
        }
    }
}
