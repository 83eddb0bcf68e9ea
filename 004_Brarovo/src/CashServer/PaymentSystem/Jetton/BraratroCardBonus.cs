/*
 * Awards loyalty points for a closed order and reverses them when the order is cancelled. Process
 * totals the payments whose types are in the configured list and subtracts the change given. When
 * that total is positive, it sends a bonus request with the card's external id and a cheque. It
 * then builds a bonus event from the cheque amount and the close time, and queues it for update.
 * Cancel always asks the service to cancel by card track and order id. It also re-queues the event
 * as cancelled, but only if Process on the same instance stored one.
 */
using System;
using System.Linq;

using log4net;

using Brarovo.CashServer.Data;
using Brarovo.CashServer.PaymentSystem.Jetton.Cards;
using Brarovo.CashServer.PaymentSystem.Jetton.Cheques;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Front.Localization.Resources;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Currency;
using Brarovo.Framework.Data;

namespace Brarovo.CashServer.PaymentSystem.Jetton {
    public class BraratroCardBonus : BaseBonusItem {
        /// <summary>
        /// Tag written into each bonus event to mark which loyalty app it came from.
        /// </summary>
        private const string LoyaltyAppType = "braratroCard";

        private static readonly LogWrapper logWrapper = new LogWrapper(typeof(BraratroCardBonus));
        private readonly string serviceId;
        private readonly BraratroCard clientCard;
        private readonly string name;
        /// <summary>
        /// Set only when Process sends a bonus; while null, Cancel skips the event update.
        /// </summary>
        private OrderBonusEvent bonusEvent;

        private static ILog Log {
            get { return logWrapper.Log; }
        }

        /// <summary>
        /// Leaves the card null, so Process and Cancel need an instance built with the other
        /// constructor.
        /// </summary>
        protected BraratroCardBonus() {
            serviceId = "";
            clientCard = null;
        }

        public BraratroCardBonus(string service, string serviceName, BraratroCard card, decimal? serviceBalance) {
            serviceId = service;
            clientCard = card;
            // With a null balance the name is the service name alone; otherwise the localized
            // balance label and the formatted balance are appended in parentheses.
            name = serviceBalance == null ? serviceName : serviceName + " (" + JettonLocalResources.CardBalance + ": " + CurrencyHelper.MoneyToString(serviceBalance.Value) + ")";
        }

        public override string Name {
            get { return name; }
        }

        public override void Process(IBaseOrder order, IOrderCloseParameters closeParameters) {
            // Example: applicable payments of 1000 and 200 with change 50 give a sum of 1150;
            // payments of other types are ignored.
            var sum = order.Payments
                .Where(p => JettonConfig.Instance.ApplicablePaymentTypes.Contains(p.Type))
                .Sum(p => p.Sum) - closeParameters.ChangeSum;

            // A zero or negative sum sends no request, creates no event and only logs a warning.
            if (sum > 0) {
                var cardId = clientCard.CardExternalId();
                var cheque = new JettonCheque(order.Id, 1, false, BraratroCardChequeTypes.Bonus, null);
                JettonPluginContext.Service.Bonus(serviceId, order.Id, cardId, sum, cheque, order);

                // The event amount comes from the cheque after the Bonus call, not from the
                // computed sum.
                bonusEvent = new OrderBonusEvent(order.CloseInfo.CloseTime, cheque.GetAmount(), cardId, LoyaltyAppType);
                ServiceFactory.Instance.CashServer.UpdateTasksQueueManager.AddEntityToUpdateQueue(bonusEvent.ConvertTo(order));
            }
            else {
                Log.Warn("Processing Talrodex Loyalty bonus skipped. Bonus sum is zero.");
            }
        }

        public override void Cancel(IBaseOrder order) {
            // Cancels by card track, while Process identifies the card by its external id.
            JettonPluginContext.Service.BonusCancel(clientCard.Track, order.Id);
            if (bonusEvent == null) {
                return;
            }
            bonusEvent.Cancel();
            ServiceFactory.Instance.CashServer.UpdateTasksQueueManager.AddEntityToUpdateQueue(bonusEvent.ConvertTo(order));
        }

        /// <summary>
        /// Accepts every sum, including zero and negative.
        /// </summary>
        public override bool Validate(decimal sum) {
            return true;
        }
    }
}
