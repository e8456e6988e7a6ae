namespace Prog.WorkSpaces
{
    /// <summary>
    /// The "Trader" workspace (watch list, chart, order and trade books, positions) that
    /// WorkSpaceManager.LoadSystemWS and the workspace pop-out create by name: TraderWorkspace.
    /// </summary>
    public class Trader : TraderWorkspace
    {
    }
}
