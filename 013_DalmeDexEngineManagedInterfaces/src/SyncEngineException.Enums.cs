/*
 * Two data contracts used as fault details: COMFault holds a message, error code and LicenseCode,
 * and ReportFault only a message and code. DataMember marks each property for serialization.
 */
using System;
using System.Runtime.Serialization;

namespace DalmeDex.Engine.ManagedInterfaces
{
    [Serializable]
    [DataContract]
    public class COMFault
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public Int32 ErrorCode { get; set; }

        [DataMember]
        public LicenseCode PeCode { get; set; }
    }

    [Serializable]
    [DataContract]
    public class ReportFault
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public Int32 ErrorCode { get; set; }
    }
}
