/*
 * Base for Jetton order item data that holds the card chosen for the item.
 */
using Brarovo.CashServer.PaymentSystem.Jetton.Cards;
using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.CashServer.PaymentSystem.Jetton.OrderItems
{
    internal abstract class JettonOrderItemData : IServiceOrderItemData
    {
        private readonly JettonCard card;

        /// <summary>
        /// Leaves card null; the private parameterless constructors of derived classes chain here.
        /// </summary>
        protected JettonOrderItemData()
        {
        }
        
        protected JettonOrderItemData(JettonCard card)
        {
            this.card = card;
        }

        public JettonCard Card
        {
            get { return card; }
        }

        public IServiceOrderItemData Clone()
        {
            // Returns this instance, not a copy, so a clone shares the same card object.
            return this;
        }
    }
}
