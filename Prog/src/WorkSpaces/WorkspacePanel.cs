/*
 * Holds a dock-filled panel that can be split into nested panels from a context menu, can show one
 * control dropped onto it, and can save and rebuild its tree as XML. The split handlers add two
 * child WorkspacePanels with a Splitter between them. Removing a panel collapses its parent by
 * lifting the sibling's children up into the parent. SaveXml writes a Container element per panel,
 * with a Count of direct children, and recurses into child panels. LoadXml consumes one element
 * per call, and a Container calls it Count more times on the panel it creates. The context menu is
 * attached only if IsDesignMode is already true when the handle is created.
 */
using Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Prog.WorkSpaces
{
    public sealed partial class WorkspacePanel : Panel
    {
        /// <summary>
        /// Starts true, so the Remove Panel item stays enabled until a caller turns it off.
        /// </summary>
        private bool _enableRemovePanel = true;

        public WorkspacePanel()
        {
            InitializeComponent();

            this.AllowDrop = true;

            // A plain instance paints the gradient and gets no context menu; the split handlers
            // set the flag to true through object initializers, which run after this constructor.
            this.IsDesignMode = false;
        }

        public bool EnableRemovePanel
        {
            get { return _enableRemovePanel; }
            set
            {
                _enableRemovePanel = value;

                // The menu's Opening handler never sets this item, so the state set here is the
                // one the user sees.
                removePanelToolStripMenuItem.Enabled = value;
            }
        }

        /// <summary>
        /// Read in OnPaint and OnHandleCreated; changing it after the handle exists does not attach
        /// or detach the menu.
        /// </summary>
        public bool IsDesignMode { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            if(IsDesignMode) return;

            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;

            Color c1 = Core.Table.Themes.Color1;
            Color c2 = Core.Table.Themes.Color2;

            // LinearGradientBrush rejects an empty rectangle, so a collapsed panel skips painting.
            if (r.Width == 0 || r.Height == 0) return;

            // Blends from Color2 at the left edge to Color1 at the right.
            LinearGradientBrush brush = new LinearGradientBrush(
                r, c2, c1, LinearGradientMode.Horizontal);

            g.FillRectangle(brush, r);
            brush.Dispose();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            this.ContextMenuStrip = IsDesignMode ? ctxWSAddRemove : null;

            splitHorizandalToolStripMenuItem.Click += new EventHandler(splitHorizandalToolStripMenuItem_Click);
            splitVerticalToolStripMenuItem.Click +=new EventHandler(splitVerticalToolStripMenuItem_Click);
            removePanelToolStripMenuItem.Click +=new EventHandler(removePanelToolStripMenuItem_Click);
            clearToolStripMenuItem.Click+=new EventHandler(clearToolStripMenuItem_Click);
        }

        void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Controls.Clear();
        }

        private void ctxWSAddRemove_Opening(object sender, CancelEventArgs e)
        {
            // Split is offered only on an empty panel and Clear only on one with children. After a
            // split the panel holds three children, so only Clear remains, and Clear removes the
            // nested panels too.
            bool ctlIsExists = this.Controls.Count > 0;

            clearToolStripMenuItem.Enabled = ctlIsExists;
            splitHorizandalToolStripMenuItem.Enabled = !ctlIsExists;
            splitVerticalToolStripMenuItem.Enabled = !ctlIsExists;
        }

        private void splitVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WorkspacePanel panel1, panel2;

            // Example: a 400-wide panel gets a 200-wide left child. Docking lays out the
            // last-added control first, so panel1 takes the left edge, the splitter sits to its
            // right, and panel2 fills the rest.
            panel1 = new WorkspacePanel 
            {  IsDesignMode = true,  Width = this.Width / 2, Dock = DockStyle.Left, BorderStyle = BorderStyle.FixedSingle };
            panel2 = new WorkspacePanel 
            { IsDesignMode = true, Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };
            
            Splitter splitter = new Splitter(){ Dock = DockStyle.Left, Name = "spt" };

            this.Controls.Add(panel2);
            this.Controls.Add(splitter);
            this.Controls.Add(panel1);

            // The children's single borders now draw the outlines, so the split panel drops its
            // own.
            this.BorderStyle = BorderStyle.None;
        }

        private void splitHorizandalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WorkspacePanel panel1, panel2;

            // Same as the vertical split, but panel1 takes the top half of the height.
            panel1 = new WorkspacePanel 
            { IsDesignMode = true, Height = this.Height / 2, Dock = DockStyle.Top, BorderStyle = BorderStyle.FixedSingle };
            panel2 = new WorkspacePanel 
            { IsDesignMode = true, Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };

            Splitter splitter = new Splitter() { Dock = DockStyle.Top };

            this.Controls.Add(panel2);
            this.Controls.Add(splitter);
            this.Controls.Add(panel1);

            this.BorderStyle = BorderStyle.None;
        }

        private void removePanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control control = this.Parent;
            // A panel placed directly on a form is never removed.
            if(control is Form) return;

            WorkspacePanel parent = control as WorkspacePanel;
            if( parent == null) return;

            // The panel whose menu raised the event is the one removed, wherever the menu item
            // lies on screen.
            parent.Controls.Remove(this);
            // The parent now holds the splitter and the sibling panel, or nothing.
            if (parent.Controls.Count == 0) return;

            foreach (object obj in parent.Controls)
            {
                // The loop stops at the first splitter, because changing Controls during the
                // foreach would throw.
                if (obj is Splitter) { parent.Controls.Remove(obj as Splitter); break; }
            }

            if(parent.Controls.Count == 0) return;

            parent.Controls[0].Dock = DockStyle.Fill;

            // The sibling's children are copied to an array first, because adding a control to the
            // parent takes it out of the sibling's collection. Example: parent holds [B, splitter,
            // A]; removing A and the splitter leaves [B], and B's content becomes the parent's
            // direct children.
            Control[] ctls = new Control[parent.Controls[0].Controls.Count];

            parent.Controls[0].Controls.CopyTo(ctls, 0);

            parent.Controls.Clear();

            parent.Controls.AddRange(ctls);
        }

        public void RemoveAllPanel()
        {
            // This removes every child, including nested panels and splitters.
            this.Controls.Clear();
        }
        protected override void OnDragDrop(DragEventArgs e)
        {
            // A drop always empties the panel first, even when the data is not a string or no
            // control can be built.
            if (this.Controls.Count > 0)
            {
                this.Controls.Clear();
            }

            if (e.Data.GetDataPresent(typeof(string)))
            {
                string typeName = (string)e.Data.GetData(typeof(string));

                // The dragged string is taken as a type name and passed with empty arguments.
                Control wsCtl = WorkspaceControlBuilder.GetControl(typeName, "");

                if (wsCtl == null) return;

                wsCtl.Dock = DockStyle.Fill;

                this.Controls.Add(wsCtl);
            }

            base.OnDragDrop(e);
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            // Accepts whatever effect the drag source allows, so any drag shows as droppable.
            drgevent.Effect = drgevent.AllowedEffect;

            base.OnDragOver(drgevent);
        }

        public void SaveXml(System.Xml.XmlTextWriter writer)
        {
            writer.WriteStartElement("Container");
            // LoadXml relies on Count to know how many child elements follow. Splitters are
            // counted, so a split panel writes 3.
            writer.WriteAttributeString("Count", this.Controls.Count.ToString());
            writer.WriteAttributeString("Dock", this.Dock.ToString());
            writer.WriteAttributeString("Width", this.Width.ToString());
            writer.WriteAttributeString("Height", this.Height.ToString());
            writer.WriteAttributeString("BorderStyle", this.BorderStyle.ToString());

            // Children are written in collection order, and LoadXml adds them back in the same
            // order, so the docking order survives.
            foreach (Control ctl in this.Controls)
            {
                if (ctl is WorkspacePanel) 
                {
                    try
                    {
                        (ctl as WorkspacePanel).SaveXml(writer); 
                    }
                    catch(Exception err) 
                    { AppLogs.Logs.Write(err);} 
                    
                    continue;
                }

                if (ctl is Splitter)
                {
                    writer.WriteStartElement("Splitter");
                    writer.WriteAttributeString("Dock", ctl.Dock.ToString());
                    writer.WriteAttributeString("Width", ctl.Width.ToString());
                    writer.WriteAttributeString("Height", ctl.Height.ToString());
                    writer.WriteEndElement();
                }
                else
                {
                    writer.WriteStartElement("UserControl");
                    // The name below the namespace that WorkspaceControlBuilder puts in front, so a
                    // control of a sub-namespace (WorkSpaces.WorkSpaceEditor) loads back.
                    writer.WriteAttributeString("TypeName", ctl.GetType().FullName.Substring(ctl.GetType().FullName.IndexOf('.') + 1));
                    writer.WriteAttributeString("Args", WorkspaceControlBuilder.GetControlArgs(ctl));
                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Each call reads one element and adds one control to this panel. Panels built here keep
        /// IsDesignMode false, so they get no menu and paint the gradient.
        /// </summary>
        public void LoadXml(System.Xml.XmlTextReader reader)
        {
            MoveToNextElement(reader);

            // Whitespace and text nodes have empty names, so these are skipped until an element is
            // reached.
            while (string.IsNullOrEmpty(reader.Name.Trim()))
            {
                MoveToNextElement(reader);
            }

            if (reader.Name.Equals("Container"))
            {
                WorkspacePanel panel = new WorkspacePanel();

                DockStyle dockStyle;
                // If the value does not parse, dockStyle stays at its default, None; the same
                // holds for BorderStyle below.
                Enum.TryParse<DockStyle>(reader.GetAttribute("Dock"), true, out dockStyle);

                panel.Dock = dockStyle;
                // A missing attribute passes null to Convert.ToInt32, which yields 0.
                panel.Width = Convert.ToInt32(reader.GetAttribute("Width"));
                panel.Height = Convert.ToInt32(reader.GetAttribute("Height"));

                BorderStyle borderStyle;
                Enum.TryParse<BorderStyle>(reader.GetAttribute("BorderStyle"),true, out borderStyle);
                panel.BorderStyle = borderStyle;
                panel.CreateControl();

                this.Controls.Add(panel);

                int count = Convert.ToInt32(reader.GetAttribute("Count"));

                // Each nested call reads exactly one of the Count child elements written by
                // SaveXml, recursing again for nested containers.
                for (int i = 0; i < count; i++) 
                { panel.LoadXml(reader); }

                return;
            }

            if (reader.Name.Equals("Splitter"))
            {
                Splitter splitter = new Splitter();

                DockStyle dockStyle;
                Enum.TryParse<DockStyle>(reader.GetAttribute("Dock"), true, out dockStyle);

                splitter.Dock = dockStyle;
                splitter.CreateControl();

                this.Controls.Add(splitter);

                return;
            }

            if (reader.Name.Equals("UserControl"))
            {
                string typeName = reader.GetAttribute("TypeName");
                string args = reader.GetAttribute("Args");

                // Null or empty Args are passed on as an empty string.
                Control control = string.IsNullOrEmpty(args) ? WorkspaceControlBuilder.GetControl(typeName, "") : WorkspaceControlBuilder.GetControl(typeName, args);

                // If the type cannot be built, the element is still consumed and nothing is added.
                if (control == null) return;

                control.Dock = DockStyle.Fill;

                this.Controls.Add(control);
            }
        }

        /// <summary>
        /// Advances at least one node, then past any run of end tags, so the reader stops on a
        /// start element, text or whitespace. It returns false when the input ends.
        /// </summary>
        private static bool MoveToNextElement(System.Xml.XmlTextReader xmlIn)
        {
            if (xmlIn.Read() == false)
                return false;

            while (xmlIn.NodeType == System.Xml.XmlNodeType.EndElement)
            {
                if (xmlIn.Read() == false)
                    return false;
            }

            return true;
        }
    }
}
