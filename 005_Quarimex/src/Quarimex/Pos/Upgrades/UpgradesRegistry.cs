/*
 * The program's IUpgradesRegistry; the class declares no members.
 */
using jalneLio.Common.DBManagement;

namespace Quarimex.Pos.Upgrades
{
	public class UpgradesRegistry : IUpgradesRegistry
	{
	}
}
