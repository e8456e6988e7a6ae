using System;
using System.Collections.Generic;

namespace Core
{
    /// <summary>
    /// Named application events. Handlers are registered under a name and each Invoke of that name
    /// calls them, in the order added, on the calling thread with the payload.
    /// </summary>
    public static class EventManager
    {
        public delegate void CommandEventHandler(object obj);

        private static readonly Dictionary<string, CommandEventHandler> Events = new Dictionary<string, CommandEventHandler>();
        private static readonly object Sync = new object();

        public static void Add(string name, CommandEventHandler handler)
        {
            if (name == null || handler == null) return;
            lock (Sync)
            {
                CommandEventHandler current;
                Events.TryGetValue(name, out current);
                Events[name] = current + handler;
            }
        }

        /// <summary>
        /// Removes the last registration of the same method on the same target, as -= does on an
        /// event.
        /// </summary>
        public static void Remove(string name, CommandEventHandler handler)
        {
            if (name == null || handler == null) return;
            lock (Sync)
            {
                CommandEventHandler current;
                if (!Events.TryGetValue(name, out current)) return;
                current -= handler;
                if (current == null) Events.Remove(name);
                else Events[name] = current;
            }
        }

        /// <summary>
        /// The handler list is taken under the lock and called outside it, so a handler may add
        /// or remove handlers, or invoke other events.
        /// </summary>
        public static void Invoke(string name, object obj = null)
        {
            if (name == null) return;
            CommandEventHandler handlers;
            lock (Sync)
            {
                Events.TryGetValue(name, out handlers);
            }
            if (handlers != null) handlers(obj);
        }

        public static void ClearAllEvents()
        {
            lock (Sync)
            {
                Events.Clear();
            }
        }
    }
}
