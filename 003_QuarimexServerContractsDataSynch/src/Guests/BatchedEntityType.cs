/*
 * Lists the entity kinds exchanged in batches; BatchKnownEntitiesInfo records how far one kind has
 * gone, by revision and entity id.
 */
namespace Quarimex.Server.Contracts.Data.Synchronize.Guests
{
	public enum BatchedEntityType
	{
		Guest,
		GuestCategory,
		Card,
		WalletBalance,
		Coupon,
		CouponSerie,
		Certificate,
		CertificateSerie,
		GuestCounter,
		UserWalletCounter,
		Transaction,
		GuestStatistics,
		CardMask,
		GuestLoyaltyCounter,
		GuestsReferer,
		PosClientInfo,
		GuestsToPosLink
	}
}
