/*
 * Sets NetStatus.FeedConnect to true and LoginManager.DisConnect to false, the exact opposite of
 * the DISCONNECT command; nothing else runs here.
 */
using System;
using System.Windows.Forms;

using Core;

using Net;

namespace Commands.Menus
{
    public class FileConnect : Command
    {
        public override string ID { get { return "CONNECT"; } }
        public override void Action(Object obj)
        {
            NetStatus.FeedConnect = true;
            LoginManager.DisConnect = false;
        }

    }
}
