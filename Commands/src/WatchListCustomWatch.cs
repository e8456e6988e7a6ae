/*
 * Registers the CUSTOMWATCH command ID with an empty Action body, so running it changes nothing.
 */
using Core;

namespace Commands.Menus
{
    public class WatchListCustomWatch : Command
    {
        public override void Action(object obj)
        {
        }

        public override string ID
        {
            get { return "CUSTOMWATCH"; }
        }
    }
}
