/*
 * Session kinds, Default 0 and Lncorporation 1, that key SessionManagerProvider's managers.
 */
namespace jalneLio.Common.Enums
{
	public enum SessionType
	{
		Default,
		Lncorporation
	}
}
