/*
 * String constants for the volume scanner: exchange and group names, index names, REST endpoint
 * templates, a status sentence template, default settings and an error message.
 */
namespace Prog
{
    using System.Collections.Generic;
    using Core;

    static class Constant
    {
        public class Exchange
        {
            public const string Nse = "NSE";
            public const string Bse = "BSE";
            public const string Mcx = "MCX";
            public const string WatchList = "Watch List";
        }

        public class ExchangeGroup
        {
            public const string Indices = "Indices";
            public const string Sectors = "Sectors";
            public const string Others = "Others";
        }

        public class ExchangeGroupOthers
        {
            public const string AllMarkets = "All Markets";

            public const string UnderlyingFnoScrips = "Underlying FnO Scrips";

            public const string AllFutures = "All Futures";

            public const string NearFutures = "Near Futures";

            public const string NextFutures = "Next Futures";

            public const string FarFutures = "Far Futures";
        }

        public class Indices
        {
            public const string Nifty50 = "NIFTY 50";
            public const string Bse500 = "BSE500";
            public const string Sensex = "SENSEX";
        }

        public class ApiUrl
        {
            /// <summary>
            /// These templates are static fields rather than const because they join
            /// LoginManager.HttpProtocal at run time. The prefix is read once, when the class is
            /// first used, so later changes to it don't reach these strings. In the three group
            /// templates the host fills slot {7}, after seven path segments {0} to {6}.
            /// </summary>
            public static string IndexGroupApiUrl = LoginManager.HttpProtocal + @"{7}/api/scanner/VolumeScanner/IndexGroup/{0}/{1}/{2}/{3}/{4}/{5}/{6}";
            public static string SectorsGroupApiUrl = LoginManager.HttpProtocal + @"{7}/api/scanner/VolumeScanner/Sector/{0}/{1}/{2}/{3}/{4}/{5}/{6}";
            public static string OthersGroupApiUrl = LoginManager.HttpProtocal + @"{7}/api/scanner/VolumeScanner/Others/{0}/{1}/{2}/{3}/{4}/{5}/{6}";
            /// <summary>
            /// Five path segments fill {0} to {4}, the subscription id goes into the query as {5},
            /// and the host is {6}.
            /// </summary>
            public static string TokensApiUrl = LoginManager.HttpProtocal + @"{6}/api/scanner/VolumeScanner/Tokens/{0}/{1}/{2}/{3}/{4}?subscriptionid={5}";
            /// <summary>
            /// The only placeholder, {0}, is the host.
            /// </summary>
            public static string SubscriptionApiUrl= LoginManager.HttpProtocal + @"{0}/api/volume/Subscription/Create";

            /// <summary>
            /// The argument order is reversed here: {0} is the username in the query string and {1}
            /// is the host.
            /// </summary>
            public static string AuthenticateApiUrl = LoginManager.HttpProtocal + @"{1}/api/users/authenticate?username={0}";
        }

        public class Message
        {
            /// <summary>
            /// {0} - Volume Mutliplier provided
            /// {1} - Last bars avg volume
            /// {2} - Interval minutes
            /// </summary>
            public const string SentenceText = "Scanning for symbols with vol {0} times equal or greater than the avg vol of last {1} bars({2} mins)";
        }

        public class Constants
        {
            /// <summary>
            /// These defaults are stored as text, not numbers, so callers must parse them before
            /// doing arithmetic.
            /// </summary>
            public const string VolumeMultiplier = "2";
            public const string MaxCount = "50";
            public const string FormName = "VolumeScanner";
        }

        public class ErrorMessage
        {
            public const string InvalidToken = "Invalid token, please contact administrator";
        }
    }
}
