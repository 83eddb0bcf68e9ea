/*
 * The program's IConfigUpdater; the class declares no members.
 */
using Quarimex.Pos.Domain;

namespace midaRex.Pos.Common.Config
{
	public class ConfigUpdater : IConfigUpdater
	{
	}
}
