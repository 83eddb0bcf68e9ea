using Brarovo.CashServer.PaymentSystem.Jetton.Cheques;
using Brarovo.Front.PrintTemplates.Cheques.Xslt.TemplateModels;
using Brarovo.Front.Views.Cheques;
using Brarovo.Front.Views.Cheques.Xslt;

namespace Brarovo.CashServer.PaymentSystem.Jetton.Cheques
{
    /// <summary>
    /// Short receipt with the same card info and settings as BraratroCard but without an order or a
    /// success flag.
    /// </summary>
    internal sealed class BraratroCardShort : IBraratroCardShort
    {
        private readonly BraratroCardInfo info;
        private readonly IChequeSettings settings;

        /// <summary>
        /// Shares an already built info object, so its cashier and terminal are those captured when
        /// that info was created.
        /// </summary>
        public BraratroCardShort(BraratroCardInfo info, ChequeCommonData data)
        {
            this.info = info;
            settings = new ChequeSettings(data);
        }

        public IBraratroCardInfo CardInfo
        {
            get { return info; }
        }

        public IChequeSettings Settings
        {
            get { return settings; }
        }
    }
}
