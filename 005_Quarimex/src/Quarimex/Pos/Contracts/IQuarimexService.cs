/*
 * WCF contract for saving external programs, reading the highest revision stored among them and
 * deleting all of them; every request and response is a data contract.
 */
using System.ServiceModel;
using Quarimex.Pos.Contracts.Data;

namespace Quarimex.Pos.Contracts
{
	/// <summary>
	/// The POS API's external programs.
	/// </summary>
	[ServiceContract]
	public interface IQuarimexService
	{
		[OperationContract]
		SaveProgramsResponse SaveExternalPrograms(SaveProgramsRequest request);

		[OperationContract]
		GetProgramsMaxRevisionResponse GetExternalProgramsMaxRevision();

		[OperationContract]
		DeleteProgramsResponse DeleteAllExternalPrograms();
	}
}
