using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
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

    // Until Core (FeatureMaster.Populate) and Symbols build, the feature master, cmv and master are
    // checked by the rules those parsers state; the gzip of the master goes through Valrivia.Pack.
    public class ServerTests : IClassFixture<Servers>
    {
        // Message lengths after the code byte, as 011_Data DataParse reads them.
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
        public void FirstDownloadsComeInTheFormatsTheProgramReads()
        {
            using (var wc = new WebClient())
            {
                // feature master: base64 ASCII, sections split by "||", a key row, tab-separated rows
                string fm = Encoding.ASCII.GetString(Convert.FromBase64String(wc.DownloadString("https://localhost/IM/NFM.txt")));
                var sections = fm.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => s.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                    .ToDictionary(r => r[0].Trim(), r => r.Skip(1).Where(l => !l.StartsWith("//")).Select(l => l.Split('\t')).ToList());
                Assert.All(sections["FE"], f => Assert.True(f.Length >= 3 && int.Parse(f[1]) > 0));
                Assert.Equal(new[] { "BSE", "MCX", "NSE" }, sections["ALLOWEDSEGMENTS"].Select(f => f[0].Substring(0, 3)).Distinct().OrderBy(s => s));
                string ds = sections["DS"].Single(f => f[0] == "DS1")[1];

                // cmv: blocks split by "||\r\n", a header naming the market, then key<TAB>version
                string cmv = wc.DownloadString("https://" + ds + "/dataservice/imservice.aspx?cmd=cmv");
                var rows = cmv.Split(new[] { "||\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim().Split('\n').Select(l => l.Trim().Split('\t')).ToList();
                Assert.Equal("NSE", rows[0][1]);
                var versions = rows.Skip(1).ToDictionary(f => f[0], f => int.Parse(f[1]));
                Assert.True(versions["MASTER"] > 0);
                Assert.Equal(2024, versions["LTD"] / 10000);

                // master: gzip of '|' lines of 23 fields, token and underlying numbers, segment and lot above 0
                string master = Valrivia.Pack.Compression.DecompressEx(wc.DownloadData("https://" + ds + "/IM/1.MasterMxCmp.txt"));
                var lines = master.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split('|')).ToList();
                Assert.NotEmpty(lines);
                Assert.All(lines, f => Assert.True(f.Length == 23 && int.Parse(f[1]) > 0 && int.Parse(f[2]) >= 0 && int.Parse(f[14]) >= 1 && int.Parse(f[9]) > 0));
            }
        }

        private static byte[] Read(Stream stream, int n)
        {
            var buffer = new byte[n];
            for (int got = 0, r; got < n; got += r)
                if ((r = stream.Read(buffer, got, n - got)) <= 0) throw new IOException("closed");
            return buffer;
        }
    }
}
