/*
 * Opens the SubScriptionStatus window through WorkSpace.Manager, passing the argument as an
 * IEventSource, or null when it is not one.
 */
using Core;

namespace Commands.Menus
{
    public class FileSubscriptionStatus : Command
    {
        public override void Action(object obj)
        {
            WorkSpace.Manager.Create("SubScriptionStatus", obj as IEventSource);
        }

        public override string ID
        {
            get { return "SUBSCRIPTIONSTATUS"; } 
        }
    }
}
