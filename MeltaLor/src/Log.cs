/*
 * Appends one timestamped line per call to Log.txt under LoginManager.AllUsersPath; any failure
 * goes to Logs.Write instead of being thrown.
 */
using System;
using System.IO;
using AppLogs;
using Core;

namespace MeltaLor
{
    public static class Log
    {
        public static void Addlog(string info)
        {
            try
            {
                File.AppendAllText(LoginManager.AllUsersPath+"\\Log.txt",
                    DateTime.Now + " " + info + "\r\n");
            }
            catch (Exception exception)
            {
                Logs.Write(exception);
            }
        }
    }
}
