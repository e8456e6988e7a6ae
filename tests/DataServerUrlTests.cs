using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using AppLogs;
using Core;
using Xunit;

namespace Tests
{
    public class DataServerUrlTests
    {
        // Keeps each address asked and answers with an empty file.
        class Recorder : IWebRequestCreate
        {
            public static readonly List<string> Asked = new List<string>();

            public WebRequest Create(Uri uri)
            {
                Asked.Add(uri.AbsoluteUri);
                string file = Path.GetTempFileName();
                return WebRequest.Create(new Uri(file));
            }
        }

        /// <summary>
        /// The feature count at start and the user data of File > Restore are asked of the data
        /// server that the sign-in names after both classes were first used (in its own domain:
        /// the address is static).
        /// </summary>
        [Fact]
        public void TheFeatureCountAndTheRestoreAskTheDataServerNamedLater()
        {
            var domain = AppDomain.CreateDomain("DataServerUrlTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                LoginManager.UserName = "DataServerUrlTests";
                RuntimeHelpers.RunClassConstructor(typeof(Logs).TypeHandle);
                RuntimeHelpers.RunClassConstructor(typeof(UserData).TypeHandle);
                LoginManager.DataServerIP = "ds.test";
                WebRequest.RegisterPrefix("https://ds.test/", new Recorder());
                Logs.ReadFeatureCount();
                UserData.Get();
                AppDomain.CurrentDomain.SetData("found", string.Join(" ", Recorder.Asked));
            });
            string asked = (string)domain.GetData("found");
            Assert.StartsWith("https://ds.test/Instrument/", asked);
            Assert.Contains(" https://ds.test/Instrument/GetSet.aspx?fn=", asked);
            AppDomain.Unload(domain);
        }
    }
}
