namespace PrivoVan.Common
{
    /// <summary>
    /// Error codes the loops put into a reply's ErrorCode when the exchange itself failed. They share
    /// the range of the board error codes (VALBEZABoard.ErrorCodes) and a loop controller reports
    /// them in its replies too, for example ERROR_COMM_TIMEOUT when a board on a sub-loop did not
    /// answer.
    /// </summary>
    public static class VALBEZAErrorCode
    {
        public const int ERROR_COMM_TIMEOUT = -902;
        public const int ERROR_MODULE_BAD_ECHO = -903;
        public const int ERROR_MODULE_BAD_CHECKSUM = -904;
        public const int ERROR_MODULE_LINE_BREAK = -905;
        public const int ERROR_MODULE_BAD_COM = -906;
        public const int ERROR_MODULE_BAD_SAFETY_LINE = -907;
        public const int ERROR_MODULE_BAD_REPLY = -908;
    }

    /// <summary>
    /// Names of the loop errors, used as the ErrorMessage text of a failed reply.
    /// </summary>
    public class SystemError
    {
        public enum Error
        {
            Timeout,
            EchoError,
            Checksum,
            LoopBreakError,
            MessageFormatError,
            TagError
        }
    }
}
