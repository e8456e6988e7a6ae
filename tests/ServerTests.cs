using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Core;
using ExData;
using Xunit;

namespace Tests
{
    /// <summary>Starts the stand-in servers through stubs/start-servers.sh, as the README's run command does.</summary>
    public sealed class Servers : IDisposable
    {
        private static readonly string Stubs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs");

        public Servers() => Run("start-servers.sh");

        public void Dispose() => Run("stop-servers.sh");

        private static void Run(string script)
        {
            using (var p = Process.Start(new ProcessStartInfo("/bin/bash", Path.Combine(Stubs, script)) { UseShellExecute = false }))
            {
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }
    }

    public partial class ServerTests : IClassFixture<Servers>
    {
        // Message lengths after the code byte, as Data DataParse reads them.
        private static readonly Dictionary<char, int> Lengths = new Dictionary<char, int>
            { { 'd', 4 }, { 'T', 20 }, { 'B', 20 }, { 'V', 28 }, { 'P', 144 }, { 'i', 46 } };

        [Fact]
        public void FeedSendsTheSubscribedTokensFramesAndNoOther()
        {
            using (var client = new TcpClient("localhost", 22110))
            {
                var stream = client.GetStream();
                stream.ReadTimeout = 3000;
                // auth frame and its 7-byte reply, as TcpHandler.DoAuth writes and checks them
                byte[] key = Encoding.ASCII.GetBytes("test-key");
                var auth = new List<byte> { 0, 0 };
                auth.AddRange(BitConverter.GetBytes((short)key.Length));
                auth.AddRange(key);
                auth.InsertRange(0, BitConverter.GetBytes(auth.Count));
                stream.Write(auth.ToArray(), 0, auth.Count);
                byte[] reply = Read(stream, 7);
                Assert.True(reply[5] == 0x7A && reply[6] == 1);
                // subscription with snapshot, as DataSubscribe.SubscribeTcp builds it (type 1, Trade)
                var sub = new List<byte> { 0, 1 };
                sub.AddRange(BitConverter.GetBytes((ushort)1));
                sub.AddRange(BitConverter.GetBytes(1000012));
                sub.InsertRange(0, BitConverter.GetBytes(sub.Count));
                stream.Write(sub.ToArray(), 0, sub.Count);

                var tokens = new HashSet<int>();
                var codes = new HashSet<char>();
                var end = DateTime.Now.AddSeconds(5);
                while (DateTime.Now < end)
                {
                    stream.Write(new byte[4], 0, 4); // heartbeat
                    byte[] frame = Read(stream, BitConverter.ToInt32(Read(stream, 4), 0));
                    Assert.Equal(0, frame[0]); // raw, not LZ4
                    for (int p = 1; p < frame.Length;)
                    {
                        char code = (char)frame[p++];
                        if (code == '\0') continue;
                        if (code == 'X') // market breadth, of no token: kind, level, a 2-byte count, volume and value each ended by ';'
                        {
                            p += 4;
                            for (int ends = 0; ends < 2; p++) if (frame[p] == ';') ends++;
                            continue;
                        }
                        Assert.True(Lengths.ContainsKey(code), "unknown message " + code);
                        if (code != 'd') tokens.Add(code == 'i' ? -1 : BitConverter.ToInt32(frame, p));
                        codes.Add(code);
                        p += Lengths[code];
                    }
                }
                Assert.Equal(new[] { 1000012 }, tokens.ToArray());
                Assert.Superset(new HashSet<char> { 'd', 'T', 'B', 'V', 'P' }, codes);
            }
        }

        [Fact]
        public void FirstDownloadsAreReadByTheProgramsOwnParsers()
        {
            // The feature master from the broker host, as the sign-in hands it to FeatureMaster; its
            // DS1 row names the data server.
            var domain = DataLayerTests.Start(new WebClient().DownloadString("https://localhost/IM/NFM.txt"));
            domain.DoCallBack(() =>
            {
                using (var wc = new CWC())
                {
                    LoginManager.DataServerIP = FeatureMaster.FMDSIP1;
                    string ds = "https://" + LoginManager.DataServerIP;

                    // cmv by the rules of SDManager.LoadVersions, in Prog, which doesn't build yet:
                    // blocks split by "||\r\n", a header naming the market, then key<TAB>version rows.
                    var rows = wc.DownloadString(ds + "/dataservice/imservice.aspx?cmd=cmv").Split(new[] { "||\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0]
                        .Trim().Split('\n').Select(l => l.Trim().Split('\t')).ToList();
                    var versions = rows.Skip(1).ToDictionary(f => rows[0][1] + f[0], f => int.Parse(f[1]));

                    // The master through Symbols, its contracts kept up to the server's last trading day as SDManager sets it.
                    LoginManager.LTDateFromServer = new Dictionary<int, DateTime> { { 1, LoginManager.GetTime(versions["NSELTD"].ToString()) } };
                    Symbols.Symbols.DoInit(new string[4], 0);

                    // The end-of-day files SDManager fetches when cmv lists NSEEOD and NSERSWK, written into Data\ as it does.
                    var files = new Dictionary<string, string>
                        { { "/1/EOD/1.eodXc.txt", "1.EOD.txt" }, { "/1/EOD/1.eodoptionsXc.txt", "1.EODOptions.txt" }, { "/1/1.WkRSLevelXc.txt", "1.WkRSLevel.txt" } };
                    foreach (var file in files)
                        ExDataTests.WriteData(file.Value, wc.DownloadData(ds + file.Key));
                    EODDatas.LoadData();
                    foreach (var file in files.Values)
                        File.Delete(LoginManager.AllUsersPath + "\\Data\\" + file);

                    AppDomain.CurrentDomain.SetData("found", new object[]
                    {
                        ds, FeatureMaster.Accepted("RSL"), FeatureMaster.AcceptedSilent("EODREPORT"),
                        versions.ContainsKey("NSEMASTER") && versions.ContainsKey("NSEEOD") && versions.ContainsKey("NSERSWK"),
                        Symbols.Symbols.Ticker(1000012), Symbols.Symbols.MktLot(2000021),
                        string.Join(",", EODDatas.GetEODMktData(1)), EODDatas.GetLTDfromEODfile(1) == versions["NSELTD"].ToString(),
                        EODDatas.GetPDayClose("NIFTY 50") > 0, EODDatas.GetOptPDayHigh(Symbols.Symbols.Name(2000031)) > 0,
                        EODDatas.GetWkMnRslData(2000021) != null, EODDatas.newflash.Contains(LoginManager.LTDateFromServer[1].ToString("dd-MMM-yyyy") + " in NSE market")
                    });
                }
            });
            // Entitlement 3 has RSL (3) and not EODREPORT (5); the January contracts outlive the
            // last trading day; the future's EOD row is found by its name in the master.
            Assert.Equal(new object[] { "https://localhost:8443", true, false, true, "BRAVO", "500", "1000011,1000012,1000013,1000014,1000015,2000021,2000022,2000023,2000024,2000025,2000026,2000027,2000028,2000041,2000042", true, true, true, true, true },
                (object[])domain.GetData("found"));
        }

        internal static byte[] Read(Stream stream, int n)
        {
            var buffer = new byte[n];
            for (int got = 0, r; got < n; got += r)
                if ((r = stream.Read(buffer, got, n - got)) <= 0) throw new IOException("closed");
            return buffer;
        }
    }
}
