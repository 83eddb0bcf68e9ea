using Quarimex.Pos.Contracts.Data;

namespace midaRex.Pos.Synchronization.Services
{
	/// <summary>
	/// External programs received through the POS API.
	/// </summary>
	public interface IProgramsService
	{
		SaveProgramsResponse Save(SaveProgramsRequest request);

		GetProgramsMaxRevisionResponse GetMaxRevision();

		DeleteProgramsResponse DeleteAllPrograms();
	}
}
