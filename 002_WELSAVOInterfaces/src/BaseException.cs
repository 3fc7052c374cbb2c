/*
 * Defines the program's exception hierarchy: BaseException and subclasses that each report a fixed
 * integer Code for one kind of failure. Every BaseException constructor writes to the assembly's
 * NLog logger at Error level, so creating any of these exceptions logs it even if it is never
 * thrown. A subclass decides what gets logged by the base constructor it calls: a message, a
 * wrapped exception, or the instance itself. ServerException and the CIFS exceptions take their
 * codes from ServerCodes, and the rest use fixed numbers from 1001 up.
 */
using System;
using NLog;

namespace WELSAVO.Interfaces
{
    public class BaseException : Exception
    {
        /// <summary>
        /// Set only by the Exception constructor and exposed as InternalException; it is not passed
        /// to Exception's constructor, so InnerException stays null.
        /// </summary>
        private Exception _Ex;

        /// <summary>
        /// Logs this instance itself. Every subclass constructor without an explicit base call runs
        /// this one, such as NoAvailableUsersException().
        /// </summary>
        public BaseException()
        {
            Logger.Log.LogException(NLog.LogLevel.Error, "Exception was thrown", this);
        }

        public Exception InternalException
        {
            get { return _Ex; }
        }

        /// <summary>
        /// Logs the wrapped exception rather than this one, and Message keeps Exception's default
        /// text because no message reaches the base.
        /// </summary>
        public BaseException(Exception ex)
        {
            _Ex = ex;
            Logger.Log.LogException(NLog.LogLevel.Error, "An exception was thrown: ", ex);
        }

        /// <summary>
        /// The message becomes Message and is appended to the logged text, e.g. "x" logs "An
        /// exception was thrown: x".
        /// </summary>
        public BaseException(string message)
            : base(message)
        {
            Logger.Log.Error("An exception was thrown: " + message);
        }

        /// <summary>
        /// Default code 1001; subclasses override it, and ServerException returns the code taken
        /// from the server response.
        /// </summary>
        virtual public int Code { get { return 1001; } }
    }


    //1002
    public class NoSessionFoundException : BaseException
    {
        public NoSessionFoundException(string message)
            : base(message)
        {
        }

        public override int Code { get { return 1002; } }
    }

    //1003
    public class NoAvailableUsersException : BaseException
    {
        public NoAvailableUsersException()
        {
        }

        public override int Code { get { return 1003; } }
    }

    //1004
    public class DownloadInterruptedException : BaseException
    {
        public DownloadInterruptedException()
        {
        }

        public override int Code { get { return 1004; } }
    }

    //1005
    public class CannotFindFileException : BaseException
    {
        public CannotFindFileException()
        {
        }

        public override int Code { get { return 1005; } }
    }

    //1006
    public class NoFlashInstalledException : BaseException
    {
        public NoFlashInstalledException()
        {
        }
        public NoFlashInstalledException(Exception ex)
            : base(ex)
        {
        }
        public override int Code { get { return 1006; } }
    }

    //1007
    public class NoCookieDirException : BaseException
    {
        public NoCookieDirException()
        {
        }
        public NoCookieDirException(Exception ex)
            : base(ex)
        {
        }
        public override int Code { get { return 1007; } }
    }

    //1008
    public class CorruptDeviceIdException : BaseException
    {
        public CorruptDeviceIdException()
        {
        }
        public override int Code { get { return 1008; } }
    }

    //1009
    public class FailedToParseJsonException : BaseException
    {
        public FailedToParseJsonException(string message): base(message)
        {
        }
        public override int Code { get { return 1009; } }
    }

    //used to signal an error while creating folders/documents tree
    public class TransactionStatusErrorException : BaseException
    {
        public TransactionStatusErrorException()
            : base("Error while creating folders/documents tree")
        {
        }
        public override int Code { get { return 1018; } }
    }

    //used to signal that the returned Json had no ExternalTransactionStatus status
    public class TransactionStatusEmptyException : BaseException
    {
        public TransactionStatusEmptyException()
            : base("Return Json returned no ExternalTransactionStatus status")
        {
        }
        public override int Code { get { return 1019; } }
    }

    #region Cifs exceptions

    public class CifsUserNotFoundInADException : BaseException
    {
        public CifsUserNotFoundInADException(string message)
            : base(message)
        {
        }

        public CifsUserNotFoundInADException() { }

        /// <summary>
        /// Taken from ServerCodes, so this reports 10301, the same number a ServerException carries
        /// for that server error.
        /// </summary>
        public override int Code { get { return ServerCodes.CIFS_USER_NOT_FOUND; } }
    }

    public class CifsActionNotAllowedException : BaseException
    {
        public CifsActionNotAllowedException(string message)
            : base(message)
        {
        }

        public CifsActionNotAllowedException() { }
        public override int Code { get { return ServerCodes.CIFS_USER_DONT_HAVE_PERMISSIONS; } }
    }

    public class CifsUsedByAnotherProcessException : BaseException
    {
        public CifsUsedByAnotherProcessException(string message)
            : base(message)
        {
        }

        public CifsUsedByAnotherProcessException() { }
        public override int Code { get { return ServerCodes.CIFS_USED_BY_ANOTHER_PROCESS; } }
    }
    #endregion
}
