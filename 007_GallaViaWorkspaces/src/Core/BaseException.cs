using GallaVia.Workspaces.Logger;

namespace GallaVia.Workspaces.Core
{
    using System;

    /// <summary>
    /// The base exception class for all SDK exceptions.
    /// All thrown exceptions should derive from this class.
    /// </summary>
    public class BaseException : Exception
    {
        // Hold exception for log request
        private Exception _Ex;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseException"/> class.
        /// </summary>
        public BaseException()
        {
            // Every constructor logs at construction time, so creating an instance without
            // throwing it still writes an error entry.
            WorkspacesLogger.Log.Error(this, "Exception was thrown");
        }

        /// <summary>
        /// Gets the internal exception that thrown the current exception
        /// </summary>
        public Exception InternalException => _Ex;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseException"/> class.
        /// </summary>
        /// <param name="ex">The exception of the underlying layer.</param>
        public BaseException(Exception ex)
        {
            // Kept only here; the exception is not passed to base, so InnerException on Exception
            // stays null and callers must read InternalException.
            _Ex = ex;
            WorkspacesLogger.Log.Error(ex, "An exception was thrown: ");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseException"/> class.
        /// </summary>
        /// <param name="message">The message to attach to the exception.</param>
        public BaseException(string message)
            : base(message)
        {
            // Subclasses that call the parameterless constructor log the generic text above
            // instead of a message.
            WorkspacesLogger.Log.Error("An exception was thrown: {0}", message);
        }

        /// <summary>
        /// Gets the exception error code to differentiate between exception types.
        /// </summary>
        /// <remarks>This is an integer code that specifies the exception type, where each type has a unique code.
        /// The code for BaseException is 1001.</remarks>
        public virtual int Code => 1001;
    }
}
