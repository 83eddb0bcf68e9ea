using System.ServiceModel;

namespace Quarimex.Pos.Contracts
{
	[ServiceContract]
	public interface IQuarimexPosConfigurationService
	{
		/// <summary>
		/// Sets the login this POS signs in to Main with, creating the POS settings on first use.
		/// </summary>
		[OperationContract]
		void SetPosLogin(string login);
	}
}
