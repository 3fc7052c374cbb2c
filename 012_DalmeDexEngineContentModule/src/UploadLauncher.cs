/*
 * Implements the upload launcher interface with an entry point that accepts no work.
 */
using System;
using System.Collections.Generic;
using DalmeDex.Engine.ManagedInterfaces;

namespace DalmeDex.Engine.ContentModule
{
    class UploadLauncher : IUploadLauncher
    {
        //
        // Public methods.
        //
        #region Public methods

        public void Upload(HashSet<string> docs)
        {
            // Every call throws, whatever the set holds, even when it is empty.
            throw new NotSupportedException();
        }

        #endregion Public methods
    }
}
