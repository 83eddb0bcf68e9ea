/*
 * Works out from the cheque type the flags and titles a card receipt needs, and keeps them with
 * the operation data. The constructor derives the operation name and which parts apply (signature,
 * amount, operation ids). It also picks the footer number formats, stores the passed values as
 * given, and reads the terminal name and the active cashier from ServiceFactory at construction
 * time. Every property then returns a stored value, except HasHostTime, which is computed on each
 * read.
 */
using Brarovo.CashServer.PaymentSystem.Jetton.Cheques;
using Brarovo.CashServer.Services;
using Brarovo.Framework.Common;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.PrintTemplates.Cheques.Xslt.TemplateModels;
using System.Collections.Generic;
using System;

namespace Brarovo.CashServer.PaymentSystem.Jetton.Cheques
{
    internal sealed class BraratroCardInfo : IBraratroCardInfo
    {
        private readonly string cardOwner;
        private readonly string cardNumber;
        private readonly decimal amount;
        private readonly string operationName;
        private readonly bool hasSignature;
        private readonly bool hasAmount;
        private readonly bool hasOperationIds;
        private readonly string operationNumTitle;
        private readonly string requestNumTitle;
        /// <summary>
        /// Stored as the caller's enumerable without copying it into a list.
        /// </summary>
        private readonly IEnumerable<IBraratroCardRow> chequeRows;
        private readonly string operationId;
        private readonly string requestId;
        private readonly DateTime hostTime;
        private readonly string errorString;
        private readonly string cashierName;
        private readonly string terminal;
        private readonly bool isPayment;

        public BraratroCardInfo(
            BraratroCardChequeTypes type,
            string requestId,
            string cardOwner,
            string cardNumber,
            string errorString,
            string operationId,
            decimal amount,
            IEnumerable<IBraratroCardRow> chequeRows,
            DateTime hostTime)
        {
            // Throws NotSupportedException for a type without a name, so no instance exists for
            // such a type.
            operationName = type.GetOperationName();
            // Signature applies to activation, deactivation, payment and replenishment; Bonus,
            // Check and Void have none.
            hasSignature = type.In(BraratroCardChequeTypes.Activation,
                                   BraratroCardChequeTypes.Deactivation,
                                   BraratroCardChequeTypes.Payment,
                                   BraratroCardChequeTypes.Replenishment);
            // Amount applies to activation, bonus, payment and replenishment. For example, a
            // Deactivation cheque has HasAmount false even if a non-zero amount is passed.
            hasAmount = type.In(BraratroCardChequeTypes.Activation,
                                BraratroCardChequeTypes.Bonus,
                                BraratroCardChequeTypes.Payment,
                                BraratroCardChequeTypes.Replenishment);
            // Every type except Check carries operation ids.
            hasOperationIds = type != BraratroCardChequeTypes.Check;
            isPayment = type == BraratroCardChequeTypes.Payment;
            // Void receipts use the cancel variants of both footer number formats, and all other
            // types use the plain ones.
            operationNumTitle = type == BraratroCardChequeTypes.Void
                                    ? JettonLocalResources.BraratroCardFooterCancelOperationNumFormat
                                    : JettonLocalResources.BraratroCardFooterOperationNumFormat;
            requestNumTitle = type == BraratroCardChequeTypes.Void
                                  ? JettonLocalResources.BraratroCardFooterCancelRequestNumFormat
                                  : JettonLocalResources.BraratroCardFooterRequestNumFormat;

            this.requestId = requestId;
            this.cardOwner = cardOwner;
            this.cardNumber = cardNumber;
            this.errorString = errorString;
            this.operationId = operationId;
            this.amount = amount;
            this.chequeRows = chequeRows;
            this.hostTime = hostTime;
            // Both values are captured once here, so later session changes do not alter this
            // receipt. Reading ActiveSession.User.Name dereferences the session and its user when
            // the object is built.
            terminal = ServiceFactory.Instance.LocalDevices.LocalTerminal.FriendlyName;
            cashierName = ServiceFactory.Instance.Users.ActiveSession.User.Name;
        }

        public string CardOwner
        {
            get { return cardOwner; }
        }

        public string CardNumber
        {
            get { return cardNumber; }
        }

        public decimal Amount
        {
            get { return amount; }
        }

        public string OperationName
        {
            get { return operationName; }
        }

        public bool HasSignature
        {
            get { return hasSignature; }
        }

        public bool HasAmount
        {
            get { return hasAmount; }
        }

        public bool IsPayment
        {
            get { return isPayment; }
        }

        public bool HasOperationIds
        {
            get { return hasOperationIds; }
        }

        public string OperationNumTitle
        {
            get { return operationNumTitle; }
        }

        public string RequestNumTitle
        {
            get { return requestNumTitle; }
        }

        public IEnumerable<IBraratroCardRow> ChequeRows
        {
            get { return chequeRows; }
        }

        public string OperationId
        {
            get { return operationId; }
        }

        public string RequestId
        {
            get { return requestId; }
        }

        public DateTime HostTime
        {
            get { return hostTime; }
        }

        public bool HasHostTime
        {
            // DateTime.MinValue marks a missing host time; for example, passing default(DateTime)
            // makes this false.
            get { return HostTime != DateTime.MinValue; }
        }

        public string ErrorString
        {
            get { return errorString; }
        }

        public string CashierName
        {
            get { return cashierName; }
        }

        public string Terminal
        {
            get { return terminal; }
        }
    }
}
