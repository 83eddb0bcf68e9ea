/*
 * Adds a card extension that derives an external id. It picks a raw identifier according to the
 * concrete card type. It then runs the configured card masks over that identifier and returns the
 * first capture, or the whole identifier when nothing is captured. The matcher is built from
 * configuration on first use and cached, so later mask changes are not re-read.
 */
using System;
using System.Linq;

using Brarovo.CashServer.PaymentSystem.Jetton.Cards;
using Brarovo.CashServer.Services.Data.CardParsers;
using Brarovo.Front.Common.Ui.Core.CardProcessor.CardParser;
using Brarovo.Framework.Common.CardProcessor;

namespace Brarovo.CashServer.PaymentSystem.Jetton {
    internal static class CardHelper {
        private static MaskMatcher matcher;

        /// <summary>
        /// Built lazily on first access and reused for every later call.
        /// </summary>
        private static MaskMatcher Matcher =>
            matcher ?? (matcher = new MaskMatcher(JettonConfig.Instance.CardMasks, MaskMatcherCaptureKind.FirstCapture));

        public static string CardExternalId(this ICardInfo card) {
            if (card == null) {
                throw new ArgumentNullException(nameof(card));
            }

            var cardIdentifier = GetCardIdentifier(card);
            var captures = Matcher.GetCaptures(cardIdentifier);
            // Example: for identifier "ABC-77" and a mask that captures "77", the result is "77";
            // with no capture the result is "ABC-77".
            return captures.Count == 0 ? cardIdentifier : captures.First();
        }

        private static string GetCardIdentifier(ICardInfo card) {
            switch (card) {
                case JettonCard jettonCard: return jettonCard.ExternalId;
                case AuthCard authCard: return authCard.User.Card;
                case MagnetCard magnetCard: return magnetCard.Number;
                case BraratroCard braratroCard: return braratroCard.Track;
                // Any card type not listed here raises ArgumentException.
                default: throw new ArgumentException("Unknown card type.");
            }
        }
    }
}
