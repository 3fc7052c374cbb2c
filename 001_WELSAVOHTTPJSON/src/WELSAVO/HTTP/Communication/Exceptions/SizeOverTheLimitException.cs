using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.Communication.Exceptions
{
    //1016
    /// <summary>
    /// The file is bigger than the workspace policy allows.
    /// </summary>
    public class SizeOverTheLimitException : BaseException
    {
        public SizeOverTheLimitException()
        {
        }

        public override int Code { get { return 1016; } }
    }
}
