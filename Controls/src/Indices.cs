/*
 * Builds an indices menu whose entries open the indices map, sector view, support and resistance
 * levels, index performance and weightage windows. MakeMenu stores the menu statically, hooks
 * DropDownOpening and fills it once, and every opening clears the items and checks feature flags
 * again. Hidden entries leave their enum index in the Tag of the entries that remain, so
 * DisplayMenu can switch straight on that index and check the feature a second time before opening
 * anything.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Core;
using Images;
using Strings;
using Timer = System.Windows.Forms.Timer;

namespace Controls
{
    public class Indices
    {

        #region Menuname

        private static CMenu _menu;
        private static ToolStripMenuItem _mit;


        public static CMenu MakeMenu(string menuname)
        {
            _menu = new CMenu(menuname) { Image = Images.Images.Get(menuname) };

            _menu.DropDownOpening += menu_DropDownOpening;
            menu_DropDownOpening(_menu, EventArgs.Empty);
            return _menu;
        }

        #endregion



        #region Menu Details
        private enum IndType
        {
            MAP, VIEW, INDICESSRSLEVELS, IDXPER, WEIGHTAGEBETA
        }
        #endregion


        static void menu_DropDownOpening(object sender, EventArgs e)
        {

            _menu.DropDownItems.Clear();

            for (var i = 0; i < Enum.GetNames(typeof(IndType)).Length; i++)
            {
                var sval = Enum.Parse(typeof(IndType), i.ToString()).ToString();

                var enumval = (IndType)Enum.Parse(typeof(IndType), i.ToString());
                // A refused feature makes continue skip the item; feature keys here, such as
                // INDICESMAP for MAP, differ from the enum names.
                switch (enumval)
                {
                    case IndType.MAP:
                        if (!FeatureMaster.AcceptedSilent("INDICESMAP")) continue;
                        break;
                    case IndType.VIEW:
                        if (!FeatureMaster.AcceptedSilent("INDICESVIEW")) continue;
                        // VIEW is also hidden when LoginManager.MCXonlySubscribe is true, even if
                        // the feature is allowed.
                        if (LoginManager.MCXonlySubscribe) continue;
                        break;
                    case IndType.INDICESSRSLEVELS:
                        if (!FeatureMaster.AcceptedSilent("SRSLEVELS")) continue;
                        break;
                    case IndType.IDXPER:
                        if (!FeatureMaster.AcceptedSilent("IDXPERF")) continue;
                        break;
                    case IndType.WEIGHTAGEBETA:
                        if (!FeatureMaster.AcceptedSilent("WEIGHTAGEBETA")) continue;
                        break;

                }

                // Tag stores the enum index, not the visible position: with MAP hidden, VIEW is
                // shown first but still carries 1.
                _mit = new ToolStripMenuItem(Strings.Strings.Get(sval)) { Tag = i };
                _mit.Click += Indice;
                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void Indice(object src, EventArgs e)
        {
            var nitem = src as ToolStripMenuItem;
            if (nitem == null) return;

            DisplayMenu(int.Parse(nitem.Tag.ToString()));

        }


        static void DisplayMenu(int submenuId)
        {
            // Each case checks the same feature key as the build loop, this time with
            // FeatureMaster.Accepted, so the rule holds even if it changed after the menu opened.
            switch (submenuId)
            {
                case 0:
                    // This entry goes through Views.Show with a localized title, not
                    // WorkSpace.Manager like the others.
                    if (FeatureMaster.Accepted("INDICESMAP"))
                        Views.Show("IndicesMap", Strings.Strings.Get("INDICESMAPIND"), Core.WindowsBound.Get("FrmIndicesMap"));
                    break;
                case 1:
                    if (FeatureMaster.Accepted("INDICESVIEW"))
                        WorkSpace.Manager.Create("Frmsec", null, WindowsBound.Get("FrmSectors"));
                    break;
                case 2:
                    if (FeatureMaster.Accepted("SRSLEVELS"))
                        WorkSpace.Manager.Create("FrmSRSLevels", null, WindowsBound.Get("FrmSRSLevels"));
                    break;
                case 3:
                    if (FeatureMaster.Accepted("IDXPERF"))
                        WorkSpace.Manager.Create("Controls", "FrmIdxHis", null, Core.WindowsBound.Get("FrmIdxHis"));
                    break;
                case 4:
                    if (FeatureMaster.Accepted("WEIGHTAGEBETA"))
                        WorkSpace.Manager.Create("Controls", "FrmWeightageandbeta", null, Core.WindowsBound.Get("FrmWeightageandbeta"));
                    break;

                default:
                    return;
            }
        }


    }


}
