/*
 * Sets NetStatus.FeedConnect to false and LoginManager.DisConnect to true, mirroring the CONNECT
 * command; no other work is done here.
 */
using System;
using System.Windows.Forms;

using Core;

using Net;
using Prog;

namespace Commands.Menus
{
    public class FileDisconnect : Command
    {
        public override string ID { get { return "DISCONNECT"; } }
        public override void Action(Object obj)
        {
            NetStatus.FeedConnect = false;
            LoginManager.DisConnect = true;
        }

    }
}
