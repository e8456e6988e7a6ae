using System;

namespace Core
{
    /// <summary>
    /// A menu or toolbar command: ID names it, Action runs it with the caller's argument.
    /// </summary>
    public abstract class Command
    {
        public abstract string ID { get; }

        public abstract void Action(Object obj);
    }
}
