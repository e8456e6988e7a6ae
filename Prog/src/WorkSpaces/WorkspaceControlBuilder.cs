/*
 * Recreates workspace controls from a type name and turns live controls back into argument
 * strings, so a saved workspace can be rebuilt. GetControl picks the assembly that holds the type
 * and creates an instance, handing off to GetControlWithArgs when an argument string is given.
 * GetControlArgs writes the "value,typecode" text that BuildArgs later parses into constructor
 * arguments. Failures are logged and produce null rather than an exception.
 */
using AppLogs;
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using Controls;

namespace Prog.WorkSpaces
{
    public class WorkspaceControlBuilder
    {
        /// <summary>
        /// With no arguments, the type is looked up by namespace-qualified name and built with its
        /// parameterless constructor. Because of the "as UserControl" casts, a type that exists but
        /// is not a UserControl also yields null.
        /// </summary>
        public static Control GetControl(string type, string argsList = "")
        {
            if (!String.IsNullOrEmpty(argsList))
            {
                return GetControlWithArgs(type, argsList);
            }
            Control contr;
            try
            {
                string appStartupPath = System.Windows.Forms.Application.StartupPath;
                    // Only these three names come from Controls.dll and only "Ann" from anns.dll.
                    // Every other name must live in the running assembly, under a namespace equal
                    // to that assembly's name.
                    if (type == "TPFnews" || type == "OhlWatch" || type == "UCActionInFutures")
                    {
                        Assembly contrAssm = Assembly.LoadFrom(appStartupPath + "\\Controls.dll");
                        contr = contrAssm.CreateInstance("Controls." + type) as UserControl;
                    }
                    else if (type == "Ann")
                    {
                        Assembly contrAssm = Assembly.LoadFrom(appStartupPath + "\\anns.dll");
                        contr = contrAssm.CreateInstance("Anns." + type) as UserControl;
                    }
                else
                {
                    Assembly contrAssm = Assembly.GetExecutingAssembly();
                    string assm = contrAssm.GetName().Name;
                    contr = contrAssm.CreateInstance(assm + "." + type) as UserControl;
                }
            }
            catch (Exception err)
            {
                contr = null;
                AppLogs.Logs.Write(err);
            }
            return contr;
        }
        /// <summary>
        /// The instance is created with case-insensitive name lookup. The constructor is chosen to
        /// match the parsed argument types. Unlike the parameterless path, the result is docked to
        /// fill its parent.
        /// </summary>
        static Control GetControlWithArgs(string type, string argsList)
        {
            try
            {
                Assembly asm = Assembly.GetExecutingAssembly();
                string assm = asm.GetName().Name;
                if (type == "TPFnews" || type == "OhlWatch" || type == "UCActionInFutures")
                {
                    asm = Assembly.LoadFrom("Controls.dll");
                    assm = asm.GetName().Name;
                }
                else if (type == "Ann")
                {
                    asm = Assembly.LoadFrom("anns.dll");
                    assm = asm.GetName().Name;
                    // The class is looked up as "Anns.Ann", while the assembly is named "anns", so
                    // the prefix is re-cased here.
                    if (assm == "anns")
                    {
                        assm = "Anns";
                    }
                }
                object[] args = BuildArgs(argsList);
                Control contr = asm.CreateInstance(assm + "." + type, true,
                         BindingFlags.CreateInstance, null,
                         args, null, null) as Control;
                if (contr != null)
                {
                    contr.Dock = DockStyle.Fill;
                }
                return contr;
            }
            catch (Exception err)
            {
                AppLogs.Logs.Write(err);
                return null;
            }
        }
        /// <summary>
        /// Parses "value,typecode" pairs separated by '|'. For example, "ABC,18|42,9" gives the
        /// string "ABC" and the int 42, since TypeCode.String is 18 and TypeCode.Int32 is 9. Empty
        /// segments are dropped. Text after a second comma in a pair is ignored. A pair with no
        /// type code throws, and the caller's catch turns that into null.
        /// </summary>
        static object[] BuildArgs(string list)
        {
            string[] args = list.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            object[] oargs = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                string[] parm = args[i].Split(new char[] { ',' });
                oargs[i] = Convert.ChangeType(parm[0], (TypeCode)int.Parse(parm[1]));
            }
            return oargs;
        }
        /// <summary>
        /// Types are matched exactly, so subclasses of these forms fall through to "". That empty
        /// result makes GetControl use the parameterless constructor. For example, an FrmCTXMBP
        /// with Token 1234 gives "1234,9", which is rebuilt through an int constructor.
        /// </summary>
        public static string GetControlArgs(Control control)
        {
            Type type = control.GetType();
            if (typeof(FrmAllMarket) == type)
            {
                string args;
                FrmAllMarket fam = (FrmAllMarket)control;
                // A custom watch list is saved by its name, and any other list by its Typemid,
                // both tagged as strings.
                if (fam.IsCustomWatchList == true)
                    args = fam.WatchName + "," + (int)TypeCode.String;
                else
                    args = fam.Typemid + "," + (int)TypeCode.String;
                return args;
            }
            else if (typeof(FrmCTXMBP) == type)
            {
                return ((FrmCTXMBP)control).Token + "," + (int)TypeCode.Int32;
            }
            else if (typeof(FrmCTXTimeSales) == type)
            {
                return ((FrmCTXTimeSales)control).Token + "," + (int)TypeCode.Int32;
            }
            // An exception in the chart branch is only logged. Execution then continues through
            // the remaining checks and ends by returning "".
            try
            {
                if (typeof(FrmCTXChart) == type)
                {
                    return ((FrmCTXChart)control).Token + "," + (int)TypeCode.Int32;
                }
            }
            catch (Exception err)
            {
                AppLogs.Logs.Write(err, "WorkspaceManager chart loading issue");
            }
            if (typeof(CtxDetailedView) == type)
            {
                return ((CtxDetailedView)control).Token + "," + (int)TypeCode.Int32;
            }
            else if (typeof(TSSummary) == type)
            {
                return ((TSSummary)control).Token + "," + (int)TypeCode.Int32;
            }
            else if (typeof(RSI) == type)
            {
                return ((RSI)control).Token + "," + (int)TypeCode.Int32;
            }
            else if (typeof(FrmTSFilter) == type)
            {
                return ((FrmTSFilter)control).token + "," + (int)TypeCode.Int32;
            }
            else if (typeof(SymMovement) == type)
            {
                return ((SymMovement)control).Token + "," + (int)TypeCode.Int32;
            }

            return "";
        }
    }
}
