namespace Core
{
    /// <summary>
    /// A feature-master menu entry (#PLUS MENU, #LIMITS, #FUNDTRANSFER): feature key, caption and
    /// the link it opens.
    /// </summary>
    public class PlusMenu
    {
        public string featurename;
        public string displayname;
        public string link;

        public PlusMenu(string featurename, string displayname, string link)
        {
            this.featurename = featurename;
            this.displayname = displayname;
            this.link = link;
        }
    }

    /// <summary>
    /// A feature-master order or position menu entry (#ORDERS, #POSISTIONS).
    /// </summary>
    public class MenuInfo
    {
        public string featurename;
        public string displayname;
        public string AlaisName;
        public string ShortcutKey;

        public MenuInfo(string featurename, string displayname, string alaisName, string shortcutKey)
        {
            this.featurename = featurename;
            this.displayname = displayname;
            AlaisName = alaisName;
            ShortcutKey = shortcutKey;
        }
    }

    /// <summary>
    /// How many trade views are open on one symbol, and which kinds. A class, so an entry of
    /// FeatureMaster.TsScripsData is changed in place.
    /// </summary>
    public class TBStruct
    {
        public int count;
        public bool tsales;
        public bool tsfilter;
        public bool tssum;
        public bool symmove;
    }
}
