/*
 * Opens MDI workspace forms by reflection and saves and restores their layout. Each Create
 * overload first asks the inherited Accepted whether the request is already served, and does
 * nothing if so. Otherwise it builds the type name as an assembly's simple name, a dot and the
 * given name. That assembly is either the running one or a plugin DLL in the startup folder. The
 * overload instantiates the type, casts it to WSForm, applies event source or args and bounds or
 * size, shows it and sets the theme colour. Save writes one tab-separated line per tracked form:
 * type name, event signature and bounds. Load closes all MDI children, resets nforms and replays
 * those lines through the event-source overload.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Reflection.Emit;

using Core;

using AppLogs;

namespace Prog {
  public class MDIWorkSpace : WorkSpace {
    // Public Methods

    public override void Create(string typeName, IEventSource eventSrc) {
      // Workspace form already exists?
      if (Accepted(typeName, eventSrc))
        return;

      try {
        Assembly asm = Assembly.GetExecutingAssembly();
        string pfx = asm.GetName().Name;
        // The type must sit in a namespace equal to the assembly's simple name. An unknown type or
        // a non-WSForm yields null, and nothing opens.
        WSForm frm = asm.CreateInstance(pfx + "." + typeName) as WSForm;

        if (frm != null) {
          frm.EventSource = eventSrc;
          frm.Show();
          // The theme colour is applied after Show.
          frm.BackColor = Core.Table.Themes.Color1;
        }
      }
      catch (Exception e) {
        Logs.Write(e);
      }
    }

    //--------------------------------------------------------------------------

    public override void Create(string typeName, object args, System.Drawing.Rectangle bounds) {
      string typeName1 = typeName;

      #region Reuse the forms

      if (args != null) {
        int val;
        // A non-numeric or null-string args leaves val at 0, and then none of the view limits
        // below apply.
        int.TryParse(args.ToString(), out val);

        // The four form types share one cap. With three or more entries in TsScripsData, a key not
        // yet present is refused. Example: with keys {1,2,3}, val 4 shows the message, while val 2
        // passes on to Accepted.
        if (typeName == "FrmSymTS" && Core.FeatureMaster.TsScripsData.Count >= 3 &&
                   val > 0 && !Core.FeatureMaster.TsScripsData.ContainsKey(val)) {
          ConfirmBox.Show("You have exceeded maximum number of Trade views");
          return;
        }
        else if (typeName == "FrmCTXTSFilter" && Core.FeatureMaster.TsScripsData.Count >= 3 &&
           val > 0 && !Core.FeatureMaster.TsScripsData.ContainsKey(val)) {
          ConfirmBox.Show("You have exceeded maximum number of Trade views");
          return;
        }
        else if (typeName == "FrmCTXTSSummary" && Core.FeatureMaster.TsScripsData.Count >= 3 &&
           val > 0 && !Core.FeatureMaster.TsScripsData.ContainsKey(val)) {
          ConfirmBox.Show("You have exceeded maximum number of Trade views");
          return;
        }
        else if (typeName == "FrmSymlMovement" && Core.FeatureMaster.TsScripsData.Count >= 3 &&
           val > 0 && !Core.FeatureMaster.TsScripsData.ContainsKey(val)) {
          ConfirmBox.Show("You have exceeded maximum number of Trade views");
          return;
        }
        else if (typeName.Equals("FrmAlert")) {
          typeName1 = "FrmAlert";
        }
      }
      #endregion

      // Checked only after the limit tests, so an over-limit request is refused before any
      // existing form is looked up.
      if (Accepted(typeName1, args))
        return;

      try {
        Assembly asm = Assembly.GetExecutingAssembly();
        string pfx = asm.GetName().Name;
        WSForm frm = asm.CreateInstance(pfx + "." + typeName) as WSForm;

        if (frm != null) {
          frm.Args = args;
          // Manual start position makes the form keep the given Bounds instead of a system-chosen
          // location.
          frm.StartPosition = FormStartPosition.Manual;
          frm.Bounds = bounds;
          frm.Show();
          frm.BackColor = Core.Table.Themes.Color1;
        }
      }
      catch (Exception e) {
        Logs.Write(e);
      }
    }

    //--------------------------------------------------------------------------   
    public override void Create(string assemblyName, string typeName,
    IEventSource eventSrc, System.Drawing.Rectangle bounds) {
      // Workspace form already exists?
      if (Accepted(typeName, eventSrc))
        return;

      try {
        // LoadFrom throws for a missing DLL; the catch below logs it.
        Assembly asm = Assembly.LoadFrom(Application.StartupPath + "\\" + assemblyName + ".dll");
        string pfx = asm.GetName().Name;
        WSForm frm = asm.CreateInstance(pfx + "." + typeName) as WSForm;

        if (frm != null) {
          frm.EventSource = eventSrc;
          frm.Bounds = bounds;
          frm.Show();
          frm.BackColor = Core.Table.Themes.Color1;
        }
      }
      catch (Exception e) {
        Logs.Write(e);
      }
    }

    //-------------------------------------------------------------------------- 
    public override void Create(string assemblyName, string typeName, object args, System.Drawing.Rectangle bounds) {
      // Workspace form already exists?
      if (Accepted(typeName, args))
        return;

      try {
        string mPluginName = Application.StartupPath + "\\" + assemblyName + ".dll";
        // This overload returns silently when the plugin file is absent, with nothing logged.
        if (!System.IO.File.Exists(mPluginName))
          return;
        Assembly asm = Assembly.LoadFrom(mPluginName);
        string pfx = asm.GetName().Name;
        WSForm frm = asm.CreateInstance(pfx + "." + typeName) as WSForm;

        if (frm != null) {
          frm.Args = args;
          frm.StartPosition = FormStartPosition.Manual;
          frm.Bounds = bounds;
          frm.Show();
          frm.BackColor = Core.Table.Themes.Color1;
        }
      }
      catch (Exception e) {
        Logs.Write(e);
      }
    }

    //--------------------------------------------------------------------------
    public override void Create(string assemblyName, string typeName, object args, System.Drawing.Size size) {
      // Workspace form already exists?
      if (Accepted(typeName, args))
        return;

      try {
        string mPluginName = Application.StartupPath + "\\" + assemblyName + ".dll";
        if (!System.IO.File.Exists(mPluginName))
          return;
        Assembly asm = Assembly.LoadFrom(mPluginName);
        string pfx = asm.GetName().Name;
        WSForm frm = asm.CreateInstance(pfx + "." + typeName) as WSForm;

        if (frm != null) {
          frm.Args = args;
          // Only the size is set; position follows the form's own StartPosition.
          frm.Size = size;
          frm.Show();
          frm.BackColor = Core.Table.Themes.Color1;
        }
      }
      catch (Exception e) {
        Logs.Write(e);
      }
    }

    //-------------------------------------------------------------------------- 
    // Private
    //--------------------------------------------------------------------------
    private static IEventSource MkEventSource(string s) {
      // The signature splits at the first colon into a type prefix and an argument. "Feed:A:1"
      // gives prefix "Feed" and argument "A:1". With no colon, the whole string is the prefix and
      // the argument is "".
      int p = s.IndexOf(':');
      string arg = "";
      string pfx = s;
      if (p >= 0) {
        pfx = s.Substring(0, p);
        arg = s.Substring(p + 1);
      }

      try {
        Assembly asm = Assembly.GetExecutingAssembly();
        string pfx1 = asm.GetName().Name;
        IEventSource es = asm.CreateInstance(pfx1 + "." + pfx) as IEventSource;

        // The reflected instance only serves to make the real source via NewInstance. Any failure
        // returns null.
        if (es != null)
          return es.NewInstance(arg);
      }
      catch (Exception e) {
        Logs.Write(e);
      }

      return null;
    }

    //--------------------------------------------------------------------------
    private static System.Drawing.Rectangle MkBounds(string s) {
      // x,y,width,height
      string[] tok = s.Split(new char[] { ',' });
      // Expects four comma-separated integers. Fewer tokens or non-numeric text throw, and since
      // Load has no catch, the exception leaves Load.
      return new System.Drawing.Rectangle(
        int.Parse(tok[0]), int.Parse(tok[1]),
        int.Parse(tok[2]), int.Parse(tok[3]));
    }

    /// <summary>
    /// Parses the text that Save produces. Each line needs at least three tab-separated fields, or
    /// indexing tok2 throws.
    /// </summary>
    public override void Load(string sectionString) {
      // Close all forms
      foreach (Form f in AppFrame.AppForm.MdiChildren)
        f.Close();

      // High-level forms go into following array
      WorkSpace.nforms = 0;

      // Blank lines are dropped, so a trailing "\r\n" from Save adds no empty entry.
      string[] tok = sectionString.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
      foreach (string s in tok) {
        string[] tok2 = s.Split(new char[] { '\t' });  // type, event, bounds

        // Event Source
        IEventSource es = MkEventSource(tok2[1]);

        // Bounds and create
        System.Drawing.Rectangle bounds = MkBounds(tok2[2]);
        // Each line goes through the eventSrc overload, so Accepted can skip a duplicate line
        // instead of opening the form twice; the form it opens takes the saved bounds.
        int n = nforms;
        Create(tok2[0], es);
        if (nforms > n) wsforms[nforms - 1].Bounds = bounds;
      }
    }

    /// <summary>
    /// Writes the layout Load reads back; a form that fails is logged and left out whole, so its
    /// partial text cannot run into the next form's line.
    /// </summary>
    public override string Save() {
      string s = "";
      for (int i = 0; i < nforms; ++i) {
        try {
          WSForm frm = wsforms[i];

          // Only the short type name is written, matching how Create rebuilds names from an
          // assembly prefix.
          string line = frm.GetType().Name;
          line += "\t" + frm.EventSource.EventSignature();
          line += "\t" + frm.Bounds.X + "," + frm.Bounds.Y + "," +
               frm.Bounds.Width + "," + frm.Bounds.Height;
          s += line + "\r\n";
        }
        catch (Exception e) {
          Logs.Write(e);
        }
      }

      return s;
    }
  }
}
