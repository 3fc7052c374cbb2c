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

	// The names travel to the server as ToString() text. No alias names here: with two names on one
	// value ToString() returns either of them (e.g. "Open"), so callers use these names.
	public enum LogActionType
	{
		VIEW,
		EDIT,
		PRINT,
		STARTED_BROADCAST,
		ENDED_BROADCAST
	}
}
