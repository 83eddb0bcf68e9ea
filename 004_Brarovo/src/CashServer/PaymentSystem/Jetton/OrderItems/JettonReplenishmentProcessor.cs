/*
 * Processes a card replenishment order item. It uses a Replenish transaction and the payment
 * system's replenish product instead of a dish. CreateTransaction records the transaction at the
 * item's priced cost. PerformTransaction calls the service's Replenish and returns the cheque it
 * passed in. The cancel pair records a Void transaction and voids the given one. The transaction's
 * Id also serves as the cheque's id.
 */
using System;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.PaymentSystem.Jetton.Cheques;
using Brarovo.CashServer.PaymentSystem.Jetton.Settings;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.Data.PriceList;

namespace Brarovo.CashServer.PaymentSystem.Jetton.OrderItems
{
    internal sealed class JettonReplenishmentProcessor :
        ServiceOrderItemProcessor<JettonReplenishmentData, JettonCardTransaction>
    {
        protected override JettonCardTransaction CreateTransaction(
            IServiceOrderItem orderItem,
            JettonReplenishmentData data, IOrderPrices orderPrices,
            Guid? sessionId)
        {
            // The amount is this item's cost from the order price table, timestamped with the
            // local clock.
            return new JettonCardTransaction(
                DateTime.Now,
                orderItem.PaymentSystem,
                Brarovo.Data.CardTransactionType.Replenish,
                sessionId,
                orderPrices[orderItem].Cost,
                data.Card
                );
        }

        protected override ICheque PerformTransaction(
            IServiceOrderItem orderItem,
            JettonCardTransaction transaction,
            JettonReplenishmentData data,
            IBaseOrder order,
            IOrderPrices orderPrices)
        {
            var cheque = new JettonCheque(
                transaction.Id,
                JettonConfig.Instance.ChequeAmount,
                JettonConfig.Instance.PrintErrors,
                BraratroCardChequeTypes.Replenishment,
                null
                );
            // The product id sent is the payment system's replenish product, not the order item's
            // dish. The returned cheque is the same object passed into this call.
            JettonPluginContext.Service.Replenish(
                orderItem.PaymentSystem.ReplenishProduct.Id.ToString(),
                transaction.Id,
                data.Card.ExternalId,
                orderPrices[orderItem].Cost,
                transaction,
                cheque,
                order
                );

            return cheque;
        }

        protected override JettonCardTransaction CreateCancelTransaction(
            IServiceOrderItem orderItem,
            JettonReplenishmentData data,
            IOrderPrices orderPrices,
            Guid? sessionId)
        {
            return new JettonCardTransaction(
                DateTime.Now,
                orderItem.PaymentSystem,
                Brarovo.Data.CardTransactionType.Void,
                sessionId,
                orderPrices[orderItem].Cost,
                data.Card
                );
        }

        protected override void PerformCancelTransaction(
            JettonCardTransaction transaction,
            JettonReplenishmentData data,
            Guid orderId,
            JettonCardTransaction cancelTransaction)
        {
            // The Void cheque is keyed by the original transaction's Id, and the card id is looked
            // up through CardHelper.
            var cheque = new JettonCheque(
                transaction.Id,
                JettonConfig.Instance.ChequeAmount,
                JettonConfig.Instance.PrintErrors,
                BraratroCardChequeTypes.Void,
                null
                );
            JettonPluginContext.Service
                .VoidTransaction(CardHelper.CardExternalId(data.Card), transaction, cheque);
        }
    }
}
