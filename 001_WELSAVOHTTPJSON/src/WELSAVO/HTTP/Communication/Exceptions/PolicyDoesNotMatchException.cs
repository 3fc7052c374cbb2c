using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.Communication.Exceptions
{
    //1015
    /// <summary>
    /// The file name is not allowed by the workspace policy (white list, black list or the global
    /// ignore list).
    /// </summary>
    public class PolicyDoesNotMatchException : BaseException
    {
        public PolicyDoesNotMatchException()
        {
        }

        public override int Code { get { return 1015; } }
    }
}
