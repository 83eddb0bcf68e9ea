/*
 * Answers the POS API's WCF calls to save external programs, read their highest revision and
 * delete them all, handing each call straight to the programs service and returning its response
 * unchanged.
 */
using midaRex.Pos.Synchronization.Services;
using Quarimex.Pos.Contracts;
using Quarimex.Pos.Contracts.Data;

namespace Quarimex.Pos.Host
{
	/// <summary>
	/// The POS API's WCF service.
	/// </summary>
	public class QuarimexPosController : IQuarimexService
	{
		private readonly IProgramsService programsService;

		public QuarimexPosController(UniformSynchronizeService uniformSynchronizeService, IQuarimexPosService quarimexPosService, IProgramsService programsService)
		{
			this.programsService = programsService;
		}

		public SaveProgramsResponse SaveExternalPrograms(SaveProgramsRequest request) => programsService.Save(request);

		public GetProgramsMaxRevisionResponse GetExternalProgramsMaxRevision() => programsService.GetMaxRevision();

		public DeleteProgramsResponse DeleteAllExternalPrograms() => programsService.DeleteAllPrograms();
	}
}
