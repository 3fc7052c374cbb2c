/*
 * Sends client log records to three /logs endpoints by POST with a JSON body and APIVersion.v3_0,
 * through a per-instance ApiRunner, in blocking and async forms. The CIFS call returns a
 * BulkOperationResultJson. The device-action and general log calls request a String and discard
 * it, so they hand nothing back to the caller.
 */
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System;
using System.Threading.Tasks;


namespace GallaVia.Workspaces.Resource
{
    public class Logs
    {
        private ApiRunner m_ApiRunner;

        public Logs(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }

        
        public BulkOperationResultJson LogCIFSExceptionV30(LogCIFSExceptionJson logCIFSExceptionJson)
        {
            string resourceUri = "/logs/logCIFS";
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourceUri, logCIFSExceptionJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Awaits the async send with the same path and arguments as LogCIFSExceptionV30, so both
        /// must be changed together.
        /// </summary>
        public async Task<BulkOperationResultJson> LogCIFSExceptionV30Async(LogCIFSExceptionJson logCIFSExceptionJson)
        {
            string resourceUri = "/logs/logCIFS";
            return await this.m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourceUri, logCIFSExceptionJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// The String type argument only sets how the reply is read; the value is dropped, so using
        /// the server's answer would need a return type here and in LogDeviceV30Async.
        /// </summary>
        public void LogDeviceV30(DeviceActionLogJson deviceActionLogJson)
        {
            string resourceUri = "/logs/logDevice";
            this.m_ApiRunner.SendAPIRequest<String>(RequestMethod.POST, resourceUri, deviceActionLogJson, "application/json", APIVersion.v3_0);
        }

        public async Task LogDeviceV30Async(DeviceActionLogJson deviceActionLogJson)
        {
            string resourceUri = "/logs/logDevice";
            await this.m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.POST, resourceUri, deviceActionLogJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// Posts to /logs/add, the general log path, as opposed to /logs/logDevice used for device
        /// action records.
        /// </summary>
        public void LogV30(DeviceLogJson deviceLogJson)
        {
            string resourceUri = "/logs/add";
            this.m_ApiRunner.SendAPIRequest<String>(RequestMethod.POST, resourceUri, deviceLogJson, "application/json", APIVersion.v3_0);
        }

        public async Task LogV30Async(DeviceLogJson deviceLogJson)
        {
            string resourceUri = "/logs/add";
            await this.m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.POST, resourceUri, deviceLogJson, "application/json", APIVersion.v3_0);
        }


    }
}
