/*
 * Wraps one log entry in a list, so the message carries a records array built from the client,
 * source, NLog level, module, process, thread and message.
 */
namespace WELSAVO.HTTP.JSON
{
	public class DeviceLogRequest : BaseJsonMessage
	{
		public System.Collections.Generic.List<DeviceLogRecord> records { get; set; }

		public DeviceLogRequest(string client, string src, NLog.LogLevel sev, string mdl, string prc, string thrd, string msg) : base()
		{
			this.records = new System.Collections.Generic.List<DeviceLogRecord>();
			this.records.Add (new DeviceLogRecord (client, src, sev, mdl, prc, thrd, msg));
		}
	}
}
