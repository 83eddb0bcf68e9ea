/*
 * Order item data for a card replenishment; it carries only the card, through the base class.
 */
namespace Brarovo.CashServer.PaymentSystem.Jetton.OrderItems
{
    internal sealed class JettonReplenishmentData : JettonOrderItemData
    {
        private JettonReplenishmentData()
        {
        }

        public JettonReplenishmentData(Cards.JettonCard card)
            : base(card)
        {
        }
    }
}
