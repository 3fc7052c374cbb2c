namespace WELSAVO.Interfaces
{
	/// <summary>
	/// Default is the third state and defers to a policy.
	/// </summary>
	public enum PermissionMode
	{
		Disabled,
		Allowed,
		Default,

		// Names the callers use for the same modes.
		NotAllowed = Disabled,
		None = Disabled,
		DefaultOff = Allowed,
		DefaultOn = Default,
		Recommend = Default
	}
}
