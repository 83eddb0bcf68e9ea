/*
 * The IQuarimexPosService that the POS controller's constructor takes; it declares no members.
 */
using Quarimex.Pos.Contracts;

namespace Quarimex.Pos.Host
{
	public class QuarimexPosService : IQuarimexPosService
	{
	}
}
