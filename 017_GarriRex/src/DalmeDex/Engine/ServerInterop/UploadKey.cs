using System;
using System.Security;
using WELSAVO.Interfaces;
using Leansoft.LeanOriginalSources.BinaryLib;
using Leansoft.LeanOriginalSources.BinaryLib.Utils;
using GarriRex.OpenXmlFileFormat.Interfaces;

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
