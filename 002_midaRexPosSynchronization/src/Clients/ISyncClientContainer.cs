namespace midaRex.Pos.Synchronization.Clients
{
	public interface ISyncClientContainer
	{
		/// <summary>
		/// The client to Main, or null while the POS settings are missing.
		/// </summary>
		IApiAsyncClient GetApiAsyncClient();
	}
}
