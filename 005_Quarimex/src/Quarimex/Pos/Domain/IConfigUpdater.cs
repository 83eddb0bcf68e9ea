/*
 * Declares the configuration-updater contract of the POS domain.
 */
namespace Quarimex.Pos.Domain
{
	public interface IConfigUpdater
	{
	}
}
