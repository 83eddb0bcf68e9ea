/*
 * Declares the POS service contract, which has no operations of its own.
 */
namespace Quarimex.Pos.Contracts
{
	public interface IQuarimexPosService
	{
	}
}
