namespace WELSAVO.Interfaces
{
	/// <summary>
	/// Ordered by severity, so comparisons like level &gt;= Warn rely on this order.
	/// </summary>
	public enum LogLevel
	{
		Debug,
		Info,
		Warn,
		Error,
		Fatal
	}

	public enum LogActionType
	{
		VIEW,
		EDIT,
		PRINT,
		STARTED_BROADCAST,
		ENDED_BROADCAST
	}
}
