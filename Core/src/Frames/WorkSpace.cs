using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Core
{
    /// <summary>
    /// Opens the workspace windows (WSForm) and keeps the list of open ones. The program's own
    /// subclass (Prog.MDIWorkSpace) does the opening; every part reaches it through Manager.Create.
    /// </summary>
    public abstract class WorkSpace
    {
        /// <summary>
        /// The open windows, in the order they loaded: wsforms[0] to wsforms[nforms - 1].
        /// </summary>
        public static WSForm[] wsforms = new WSForm[16];
        public static int nforms;

        /// <summary>
        /// Whether the "Did you know" box may appear on a new day.
        /// </summary>
        public static bool isdidukn = true;

        public abstract void Create(string typeName, IEventSource eventSrc);
        public abstract void Create(string typeName, object args, Rectangle bounds);
        public abstract void Create(string assemblyName, string typeName, IEventSource eventSrc, Rectangle bounds);
        public abstract void Create(string assemblyName, string typeName, object args, Rectangle bounds);
        public abstract void Create(string assemblyName, string typeName, object args, Size size);
        public abstract void Load(string sectionString);
        public abstract string Save();

        internal static void AddForm(WSForm form)
        {
            lock (typeof(WorkSpace))
            {
                if (Array.IndexOf(wsforms, form, 0, nforms) >= 0) return;
                if (nforms == wsforms.Length) Array.Resize(ref wsforms, nforms * 2);
                wsforms[nforms++] = form;
            }
        }

        internal static void RemoveForm(WSForm form)
        {
            lock (typeof(WorkSpace))
            {
                int i = Array.IndexOf(wsforms, form, 0, nforms);
                if (i < 0) return;
                Array.Copy(wsforms, i + 1, wsforms, i, nforms - i - 1);
                wsforms[--nforms] = null;
            }
        }

        /// <summary>
        /// The open windows of the type: typeName is the class name, or its name under the
        /// assembly's namespace ("Alertmanager.FrmDisplayAlert").
        /// </summary>
        private static WSForm[] FormsOf(string typeName)
        {
            lock (typeof(WorkSpace))
            {
                return wsforms.Take(nforms).Where(f => f != null && !f.IsDisposed &&
                    (f.GetType().Name == typeName || f.GetType().FullName.EndsWith("." + typeName))).ToArray();
            }
        }

        public static bool IsWsforms(string typeName)
        {
            return FormsOf(typeName).Length > 0;
        }

        /// <summary>
        /// True when an open window of the type accepts args; that window is brought to the front
        /// and no new one should open.
        /// </summary>
        public static bool Accepted(string typeName, object args)
        {
            return Accepted(typeName, f => f.Accept(args));
        }

        public static bool Accepted(string typeName, IEventSource eventSrc)
        {
            return Accepted(typeName, f => f.Accept(eventSrc));
        }

        private static bool Accepted(string typeName, Func<WSForm, bool> accept)
        {
            foreach (var form in FormsOf(typeName))
            {
                if (!accept(form)) continue;
                if (form.WindowState == FormWindowState.Minimized) form.WindowState = FormWindowState.Normal;
                form.Activate();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hands each request to the program's WorkSpace: the first concrete subclass found among
        /// the loaded assemblies, made once.
        /// </summary>
        public static class Manager
        {
            private static WorkSpace _workSpace;

            private static WorkSpace Current
            {
                get
                {
                    if (_workSpace != null) return _workSpace;
                    foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        Type[] types;
                        try { types = asm.GetTypes(); }
                        catch (System.Reflection.ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
                        var type = types.FirstOrDefault(t => t.IsSubclassOf(typeof(WorkSpace)) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
                        if (type == null) continue;
                        _workSpace = (WorkSpace)Activator.CreateInstance(type);
                        break;
                    }
                    return _workSpace;
                }
            }

            public static void Create(string typeName, IEventSource eventSrc)
            {
                var ws = Current;
                if (ws != null) ws.Create(typeName, eventSrc);
            }

            public static void Create(string typeName, object args, Rectangle bounds)
            {
                var ws = Current;
                if (ws != null) ws.Create(typeName, args, bounds);
            }

            public static void Create(string assemblyName, string typeName, IEventSource eventSrc, Rectangle bounds)
            {
                var ws = Current;
                if (ws != null) ws.Create(assemblyName, typeName, eventSrc, bounds);
            }

            public static void Create(string assemblyName, string typeName, object args, Rectangle bounds)
            {
                var ws = Current;
                if (ws != null) ws.Create(assemblyName, typeName, args, bounds);
            }

            public static void Create(string assemblyName, string typeName, object args, Size size)
            {
                var ws = Current;
                if (ws != null) ws.Create(assemblyName, typeName, args, size);
            }
        }
    }
}
