using Core;

namespace Login
{
    /// <summary>
    /// The WebClient of the auto-update (version checks and the update downloads): the program's
    /// CWC under the name the update code uses.
    /// </summary>
    public class UpdateWebClient : CWC
    {
    }
}
