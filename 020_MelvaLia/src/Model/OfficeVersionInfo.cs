namespace MelvaLia.Model
{
	/// <summary>
	/// An Office release: its internal major version (the registry's "NN.0") and its public name.
	/// </summary>
	internal class OfficeVersionInfo
	{
		public int microsoftVersion;
		public string publicVersion;

		public OfficeVersionInfo(int microsoftVersion, string publicVersion)
		{
			this.microsoftVersion = microsoftVersion;
			this.publicVersion = publicVersion;
		}
	}
}
