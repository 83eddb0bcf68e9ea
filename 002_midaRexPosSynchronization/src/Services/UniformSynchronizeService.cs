/*
 * Declares an empty service class that holds no state and no behavior.
 */
namespace midaRex.Pos.Synchronization.Services
{
	public class UniformSynchronizeService
	{
	}
}
