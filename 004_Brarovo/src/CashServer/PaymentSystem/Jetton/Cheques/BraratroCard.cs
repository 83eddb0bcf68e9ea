/*
 * Holds everything a card-operation receipt needs and never changes it. The constructor builds
 * cheque settings from the common data, wraps the order in an OrderInfo when one is given, and
 * packs the operation details into a BraratroCardInfo. The properties then return these objects
 * unchanged.
 */
using Brarovo.CashServer.PaymentSystem.Jetton.Cheques;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Front.PrintTemplates.Cheques.Xslt.TemplateModels;
using Brarovo.Front.Views.Cheques;
using Brarovo.Front.Views.Cheques.Xslt;
using System;
using System.Collections.Generic;

namespace Brarovo.CashServer.PaymentSystem.Jetton.Cheques
{
    public sealed class BraratroCard : IBraratroCard
    {
        private readonly BraratroCardInfo cardInfo;
        private readonly IOrderInfo order;
        private readonly IChequeSettings settings;
        private readonly bool isSuccessful;

        public BraratroCard(
            ChequeCommonData data,
            Guid requestId,
            BraratroCardChequeTypes type,
            IBaseOrder order,
            string cardOwner,
            string cardNumber,
            string errorString,
            string operationId,
            decimal amount,
            bool isSuccessful,
            IEnumerable<IBraratroCardRow> chequeRows,
            DateTime hostTime)
        {
            this.isSuccessful = isSuccessful;
            settings = new ChequeSettings(data);
            // A null order is kept as null rather than wrapped, and HasOrder tests exactly this.
            this.order = (order != null) ? new OrderInfo(order) : null;
            // The request Guid is stored as text in its default hyphenated 36-character form.
            cardInfo = new BraratroCardInfo(type, requestId.ToString(),
                                        cardOwner, cardNumber, errorString, operationId, amount, chequeRows, hostTime);
        }

        public IChequeSettings Settings
        {
            get { return settings; }
        }

        public IBraratroCardInfo CardInfo
        {
            get { return cardInfo; }
        }

        public bool HasOrder
        {
            // True only when the constructor received a non-null order.
            get { return Order != null; }
        }

        public IOrderInfo Order
        {
            get { return order; }
        }

        public bool IsSuccessful
        {
            get { return isSuccessful; }
        }
    }
}
