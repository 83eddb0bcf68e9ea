/*
 * Order item data for a card activation; it carries only the card, through the base class.
 */
namespace Brarovo.CashServer.PaymentSystem.Jetton.OrderItems
{
    internal sealed class JettonActivationData : JettonOrderItemData
    {
        private JettonActivationData()
        {
        }

        public JettonActivationData(Cards.JettonCard card)
            : base(card)
        {
        }
    }
}
