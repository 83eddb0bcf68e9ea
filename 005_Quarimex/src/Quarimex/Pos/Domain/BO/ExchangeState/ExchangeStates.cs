/*
 * Concrete exchange-state types, one stored row each: the first six derive from
 * TwoWayExchangeState and so also track export to Main, while the remaining twelve track only
 * import. They add no members, so the type alone selects the row that ExchangeStateRepository
 * queries. Each relies on its implicit public parameterless constructor to satisfy the
 * repository's new() constraint.
 */
namespace Quarimex.Pos.Domain.BO.ExchangeState
{
	public class GuestsExchangeState : TwoWayExchangeState
	{
	}

	public class CardsExchangeState : TwoWayExchangeState
	{
	}

	public class WalletBalancesExchangeState : TwoWayExchangeState
	{
	}

	public class OrdersExchangeState : TwoWayExchangeState
	{
	}

	public class PosClientInfoExchangeState : TwoWayExchangeState
	{
	}

	public class GuestToPosLinkExchangeState : TwoWayExchangeState
	{
	}

	public class GuestCategoriesExchangeState : ExchangeState
	{
	}

	public class CouponsExchangeState : ExchangeState
	{
	}

	public class CouponSeriesExchangeState : ExchangeState
	{
	}

	public class CertificatesExchangeState : ExchangeState
	{
	}

	public class CertificateSeriesExchangeState : ExchangeState
	{
	}

	public class GuestCountersExchangeState : ExchangeState
	{
	}

	public class UserWalletCountersExchangeState : ExchangeState
	{
	}

	public class GuestStatisticsExchangeState : ExchangeState
	{
	}

	public class CardMasksExchangeState : ExchangeState
	{
	}

	public class GuestLoyaltyCounterExchangeState : ExchangeState
	{
	}

	public class GuestReferrersExchangeState : ExchangeState
	{
	}

	public class SettingsExchangeState : ExchangeState
	{
	}
}
