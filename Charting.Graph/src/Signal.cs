/*
 * Declares an enum of signal kinds and an interface for objects that take arguments, compute, and
 * return a list of results.
 */
using System.Collections.Generic;

namespace Charting.Graph
{    
    public enum TargetSignal
    {
        /// <summary>
        /// Values are explicit and skip 4, so integer casts depend on these exact numbers.
        /// </summary>
        Buy = 1,
        Sell = 2,
        Exit = 3,
        ExitLong = 5,
        ExitShort = 6
    }

    public interface ISignal
    {
        void Compute();

        void SetParams(params object[] args);

        List<SignalResult> GetResults();

        bool IsAvailable { get; }
        int LastResultCount { get; set; }
        int EndRecordCount { get; set; }

        string sigkey { get; set; }
        bool IsSelect { get; set; }
        bool IsDefaultSel { get; set; }

        object[] ArgsVal { get; set; }
    }
}
