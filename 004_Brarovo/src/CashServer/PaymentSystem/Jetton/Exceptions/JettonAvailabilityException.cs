/*
 * A JettonException subtype that only passes its message to the base.
 */
namespace Brarovo.CashServer.PaymentSystem.Jetton.Exceptions
{
    public class JettonAvailabilityException : JettonException
    {
        public JettonAvailabilityException(string message)
            : base(message)
        {
        }
    }
}
