namespace Quarimex.Server.Contracts.Versioning
{
	/// <summary>
	/// The last member is the version this build speaks.
	/// </summary>
	public enum GlobalContractsVersion
	{
		V1
	}
}
