/*
 * Starts the process by passing control to Program.Startup on a single-threaded apartment thread.
 */
using System;

namespace AppMain
{
    static class EntryPoint
    {
        [STAThread]
        static void Main()
        {
            Program.Startup();
        }
    }
}
