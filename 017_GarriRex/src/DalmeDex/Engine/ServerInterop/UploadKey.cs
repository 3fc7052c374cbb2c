/*
 * Implements IUploadKey with no data; its explicit ICloneable.Clone returns a shallow
 * MemberwiseClone.
 */
using System;
using System.Security;
using WELSAVO.Interfaces;

namespace DalmeDex.Engine.ServerInterop
{
    public class UploadKey : IUploadKey
    {
        #region ICloneable Members

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        #endregion
    }
}
