/*
 * Builds and shows a modal message dialog. Show fills in default buttons and icon, builds the
 * form, runs ShowDialog and disposes the form when it returns. The constructor maps the icon
 * choice to a system icon and lays out a one-column table, with the message label above a
 * right-to-left row of buttons. The affirmative button becomes the AcceptButton, so Enter presses
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Core
{
    /// <summary>
    /// The program's message box: a message, an icon and a set of buttons, shown modal with the
    /// application title; Show returns the button pressed.
    /// </summary>
    public class ConfirmBox : Form
    {
        /// <summary>
        /// Several names stand for the same set, as the callers spell them. DontDoAnything shows
        /// OK only, for a notice after which the caller goes on (or exits) whatever is pressed.
        /// </summary>
        public enum Buttons
        {
            OK,
            Ok = OK,
            OKOnly = OK,
            DontDoAnything = OK,
            OKCancel,
            OkCancel = OKCancel,
            YesNo,
            Yes_No = YesNo,
            Yes__No = YesNo,
            YesNoCancel
        }

        /// <summary>
        /// Each alias shares its first name's value, so the constructor's switch treats them alike;
        /// None and OnlyIcon map to no system icon.
        /// </summary>
        public enum Icons
        {
            None,
            OnlyIcon = None,
            Information,
            Info = Information,
            Asterik = Information,
            Question,
            Warning,
            Exclamation = Warning,
            Caution = Warning,
            Error,
            ERROR = Error
        }

        private ConfirmBox(string msg, Buttons buttons, Icons icon)
        {
            // Stays null for None and its alias, which leaves the label with no image and no extra
            // padding.
            Icon icon1 = null;
            switch (icon)
            {
                case Icons.Information: icon1 = SystemIcons.Information; break;
                case Icons.Question: icon1 = SystemIcons.Question; break;
                case Icons.Warning: icon1 = SystemIcons.Warning; break;
                case Icons.Error: icon1 = SystemIcons.Error; break;
            }
            Text = Res.Strings.Get("APPTITLE");
            Font = new Font("Arial", 8.5F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            // A maximum width of 420 with height 0 wraps long text at 420 px and sets no height
            // limit. With UseMnemonic off, an ampersand shows as typed. A null message shows as
            // empty.
            var lblMsg = new CLabel
            {
                AutoSize = true,
                MaximumSize = new Size(420, 0),
                UseMnemonic = false,
                Text = msg ?? "",
                Margin = new Padding(20, 20, 20, 16),
                MinimumSize = new Size(0, 36),
                TextAlign = ContentAlignment.MiddleLeft
            };
            if (icon1 != null)
            {
                lblMsg.Image = icon1.ToBitmap();
                lblMsg.ImageAlign = ContentAlignment.MiddleLeft;
                // Moves the text to the right of the image: a 32-px icon gives a left padding of
                // 44 px.
                lblMsg.Padding = new Padding(icon1.Width + 12, 0, 0, 0);
            }
            var flButtons = new CFlowLayoutPanel
            {
                FlowDirection = FlowDirection.RightToLeft,
                Dock = DockStyle.Bottom,
                AutoSize = true,
                WrapContents = false,
                Padding = new Padding(4)
            };
            var layout = new CTableLayoutPanel { AutoSize = true, Dock = DockStyle.Fill, ColumnCount = 1, MinimumSize = new Size(300, 0) };
            layout.Controls.Add(lblMsg, 0, 0);
            layout.Controls.Add(flButtons, 0, 1);
            Controls.Add(layout);

            // The panel flows right to left, so the first button added ends up rightmost: Cancel
            // or No sits at the right edge, with Yes or OK to its left. OK, its aliases and any
            // other value fall to the default, a single OK button.
            switch (buttons)
            {
                case Buttons.OKCancel:
                    AddButton(flButtons, "CANCEL", "Cancel", DialogResult.Cancel);
                    AcceptButton = AddButton(flButtons, "OK", "OK", DialogResult.OK);
                    break;
                case Buttons.YesNo:
                    AddButton(flButtons, "NO", "No", DialogResult.No);
                    AcceptButton = AddButton(flButtons, "YES", "Yes", DialogResult.Yes);
                    break;
                case Buttons.YesNoCancel:
                    AddButton(flButtons, "CANCEL", "Cancel", DialogResult.Cancel);
                    AddButton(flButtons, "NO", "No", DialogResult.No);
                    AcceptButton = AddButton(flButtons, "YES", "Yes", DialogResult.Yes);
                    break;
                default:
                    AcceptButton = AddButton(flButtons, "OK", "OK", DialogResult.OK);
                    break;
            }
        }

        private static Button AddButton(Control parent, string key, string fallback, DialogResult result)
        {
            string text = Strings.Strings.Get(key);
            // A missing or empty string falls back to the English text. Setting DialogResult makes
            // a click close the modal form with that result.
            var b = new CButton { Text = string.IsNullOrEmpty(text) ? fallback : text, DialogResult = result, Size = new Size(75, 23) };
            parent.Controls.Add(b);
            return b;
        }

        public static DialogResult Show(string msg)
        {
            return Show(msg, Buttons.OK, Icons.Information);
        }

        public static DialogResult Show(string msg, Buttons buttons)
        {
            return Show(msg, buttons, Icons.Information);
        }

        public static DialogResult Show(string msg, Buttons buttons, Icons icon)
        {
            // The using block disposes the form, since a modal dialog is not disposed when it
            // closes. Closing the box from its title bar returns Cancel, even for the OK-only set.
            using (var box = new ConfirmBox(msg, buttons, icon))
            {
                return box.ShowDialog();
            }
        }
    }
}
