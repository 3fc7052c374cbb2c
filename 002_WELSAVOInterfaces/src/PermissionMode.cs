namespace WELSAVO.Interfaces
{
	/// <summary>
	/// Default is the third state and defers to a policy.
	/// </summary>
	public enum PermissionMode
	{
		Disabled,
		Allowed,
		Default
	}
}
