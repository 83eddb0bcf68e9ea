using Brarovo.Framework.Common;

namespace Brarovo.CashServer.PaymentSystem.Jetton.Exceptions
{
    /// <summary>
    /// Plugin base exception. It derives from BrarovoException, so handlers for that type catch
    /// it.
    /// </summary>
    public class JettonException : BrarovoException
    {
        public JettonException()
        {
        }

        public JettonException(string message)
            : base(message)
        {
        }
    }
}
