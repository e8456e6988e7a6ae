/*
 * Starts creating a new watch list through CreateWL.CreateNew, ignoring the argument, under the
 * CREATE command ID.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    public class WatchListNew : Command
    {
        public override void Action(object obj)
        {
            CreateWL.CreateNew();
        }

        public override string ID
        {
            get { return "CREATE"; }
        }
    }
}
