namespace Evviro
{
    /// <summary>
    /// Scan codes of the commodity feed's hits: new high, new low, new high and new low from start,
    /// numbered as ScanItem gives them and as CommScannerUC's condition list stands.
    /// </summary>
    public enum Scannercode
    {
        DH = 0,
        DL,
        DHS,
        DLS
    }
}
