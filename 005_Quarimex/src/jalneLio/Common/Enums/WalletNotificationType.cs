/*
 * Declares the WalletNotificationType enum, which names no values.
 */
namespace jalneLio.Common.Enums
{
	public enum WalletNotificationType
	{
	}
}
