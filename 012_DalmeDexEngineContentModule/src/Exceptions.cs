/*
 * Defines the content module's error types, each derived from BaseException and overriding Code
 * with its own fixed number between 1010 and 1024, so a failure can be told apart by number as
 * well as by type. Four target-path errors also implement IDistinctException and store the
 * rejected path with the ItemType of the item; the others hold no data of their own.
 */
using System;
using WELSAVO.Interfaces;
using DalmeDex.Engine.ManagedInterfaces;

namespace DalmeDex.Engine.ContentModule
{
    public class NoPermissionsException : BaseException
    {
        public NoPermissionsException()
        {
        }

        public override int Code
        {
            // Code is a constant per type and no two types here share a value, so a new type needs
            // an unused number.
            get { return 1010; }
        }
    }

    public class ChangeInExchangeFolderException : BaseException
    {
        public ChangeInExchangeFolderException()
        {
        }

        public override int Code
        {
            get { return 1011; }
        }
    }

    public class FileNotInWSException : BaseException
    {
        public FileNotInWSException()
        {
        }

        public override int Code
        {
            get { return 1012; }
        }
    }

    public class TargetPathTooLongException : BaseException, IDistinctException
    {
        /// <summary>
        /// The argument named token is stored as Item, the kind of entry, such as a file or folder,
        /// whose target path was rejected.
        /// </summary>
        public TargetPathTooLongException(String path, ItemType token)
        {
            Path = path;
            Item = token;
        }

        public override int Code
        {
            get { return 1013; }
        }

        public String Path { get; private set; }
        public ItemType Item { get; private set; }
    }

    /// <summary>
    /// <para>Represents an exception in errors of network communication when a server cannot be reached or the machine is not connected to the network</para>
    /// </summary>
    public class NoServerConnectionException : BaseException
    {
        public NoServerConnectionException()
        {
        }


        public override int Code
        {
            get { return 1014; }
        }
    }

    public class PdfOnDemandTimeoutException : BaseException
    {
        public PdfOnDemandTimeoutException()
        {
        }


        public override int Code
        {
            get { return 1017; }
        }
    }

    public class CopyException : BaseException
    {
        /// <summary>
        /// The fixed text becomes the exception message; every other type here calls the base
        /// constructor without arguments.
        /// </summary>
        public CopyException() : base("Failed to copy item to Sync")
        {
        }

        public override int Code
        {
            get { return 1020; }
        }
    }

    public class TargetPathInavlidCharsException : BaseException, IDistinctException
    {
		public TargetPathInavlidCharsException(String path, ItemType token)
        {
            Path = path;
            Item = token;
        }

        public override int Code
        {
            get { return 1021; }
        }

        public String Path { get; private set; }
        public ItemType Item { get; private set; }
    }

    public class TargetPathForbiddenNameException : BaseException, IDistinctException
    {
		public TargetPathForbiddenNameException(String path, ItemType token)
        {
            Path = path;
            Item = token;
        }

        public override int Code
        {
            get { return 1022; }
        }

        public String Path { get; private set; }
        public ItemType Item { get; private set; }
    }

    /// <summary>
    /// Like the other target-path errors, the read-only Path and Item are set once in the
    /// constructor and cannot change afterwards.
    /// </summary>
    public class TargetPathEndsWithPeriodException : BaseException, IDistinctException
    {
		public TargetPathEndsWithPeriodException(String path, ItemType token)
        {
            Path = path;
            Item = token;
        }

        public override int Code
        {
            get { return 1023; }
        }

        public String Path { get; private set; }
        public ItemType Item { get; private set; }
    }

    public class FailedMetaDataRequestException : BaseException
    {
        public FailedMetaDataRequestException()
        {
        }

        public override int Code
        {
            get { return 1024; }
        }
    }
}
