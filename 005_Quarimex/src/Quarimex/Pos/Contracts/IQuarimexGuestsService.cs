using System.ServiceModel;
using Quarimex.Pos.Contracts.Data;

namespace Quarimex.Pos.Contracts
{
	[ServiceContract]
	public interface IQuarimexGuestsService
	{
		/// <summary>
		/// The terminals' reports that they became available or unavailable.
		/// </summary>
		[OperationContract]
		void LogPosAvailabilityChanged(PosAvailabilityChangedEvent[] events);
	}
}
