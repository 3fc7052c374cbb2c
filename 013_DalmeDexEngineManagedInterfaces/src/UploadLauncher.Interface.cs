/*
 * WCF contract with one operation taking a set of document strings, each present at most once per
 * call.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace DalmeDex.Engine.ManagedInterfaces
{
    [ServiceContract]
    public interface IUploadLauncher
    {
        [OperationContract]
        void Upload(HashSet<String> docs);
    }
}
