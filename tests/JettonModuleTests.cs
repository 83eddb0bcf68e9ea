/*
 * Tests the Jetton module parts that work without a card server: receipt models, dialog
 * validators, card external ids, payment mapping XML and localized resources. Each instance
 * installs a fresh JettonConfig with one card mask and replenishment limits. It also installs a
 * scripted front, whose message box collects the errors, and sets the terminal and cashier names
 * that receipts read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Brarovo.CashServer.PaymentSystem.Jetton;
using Brarovo.CashServer.PaymentSystem.Jetton.Cards;
using Brarovo.CashServer.PaymentSystem.Jetton.Cheques;
using Brarovo.CashServer.PaymentSystem.Jetton.Settings;
using Brarovo.CashServer.PaymentSystem.Jetton.UI;
using Brarovo.CashServer.PaymentSystem.Jetton.UI.Validators;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data.CardParsers;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Front.Common.Ui.Core.CardProcessor.CardParser;
using Brarovo.Front.Controllers.Core;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.Main.MVC;
using Brarovo.Front.PrintTemplates.Cheques.Xslt.TemplateModels;
using Brarovo.Front.Views.Cheques;
using Xunit;
using CardReceipt = Brarovo.CashServer.PaymentSystem.Jetton.Cheques.BraratroCard;

namespace Loyalty.Tests
{
	/// <summary>
	/// The Jetton module's parts that need no card server, with the front's stand-ins.
	/// </summary>
	public class JettonModuleTests
	{
		private readonly ViewManager front = new ViewManager();

		public JettonModuleTests()
		{
			// The mask's first group captures the part before "-digits", and sums must lie between
			// 100 and 1000 in steps of 50.
			JettonConfig.Instance = new JettonConfig { CardMasks = { @"^(\w+)-\d+$" }, ReplenishmentMin = 100, ReplenishmentMax = 1000, ReplenishmentStep = 50 };
			Controller.ViewManager = front;
			ServiceFactory.Instance.LocalDevices.LocalTerminal.FriendlyName = "Till 1";
			// Receipts pick these names up as the cashier and the terminal.
			ServiceFactory.Instance.Users.ActiveSession.User.Name = "Anna";
		}

		/// <summary>
		/// Every argument except the type and the order is fixed, so the receipts below differ only
		/// in what the type selects.
		/// </summary>
		private static CardReceipt Receipt(BraratroCardChequeTypes type, IBaseOrder order = null)
		{
			return new CardReceipt(new ChequeCommonData(), Guid.NewGuid(), type, order, "Owner", "red", null, "7", 300, true, new IBraratroCardRow[0], DateTime.MinValue);
		}

		[Fact]
		public void CardReceiptTakesItsTextsAndFlagsFromTheTypeAndTheFront()
		{
			var activation = Receipt(BraratroCardChequeTypes.Activation, new Order());
			var info = activation.CardInfo;
			// An activation has a signature, an amount and operation ids, but is not a payment.
			Assert.Equal(("Активация", true, true, true, false), (info.OperationName, info.HasSignature, info.HasAmount, info.HasOperationIds, info.IsPayment));
			Assert.Equal(("По операции № {0} от {1} на сумму {2}", "По запросу № {0} от {1} на сумму {2}"), (info.OperationNumTitle, info.RequestNumTitle));
			Assert.Equal(("Anna", "Till 1", false), (info.CashierName, info.Terminal, info.HasHostTime));
			// HasOrder follows from the order that was passed in.
			Assert.True(activation.HasOrder);

			var voided = Receipt(BraratroCardChequeTypes.Void).CardInfo;
			// A void drops the signature and the amount but keeps operation ids, and uses cancel
			// titles.
			Assert.Equal((false, false, true), (voided.HasSignature, voided.HasAmount, voided.HasOperationIds));
			Assert.Equal(("Отмена операции № {0} от {1} на сумму {2}", "Отмена запроса № {0} от {1} на сумму {2}"), (voided.OperationNumTitle, voided.RequestNumTitle));
			Assert.False(Receipt(BraratroCardChequeTypes.Check).CardInfo.HasOperationIds);
			Assert.True(Receipt(BraratroCardChequeTypes.Payment).CardInfo.IsPayment);
			// An unlisted type value makes the constructor throw.
			Assert.Throws<NotSupportedException>(() => Receipt((BraratroCardChequeTypes)99));

			// The short form shares the full receipt's CardInfo instance.
			Assert.Same(info, new BraratroCardShort((BraratroCardInfo)info, new ChequeCommonData()).CardInfo);
			// Text made only of whitespace counts as having no lines.
			Assert.False(new BraratroCardRow("Balance", 5, " ").HasLines);
			Assert.True(new BraratroCardRow("Balance", 5, "text").HasLines);
		}

		[Fact]
		public void DialogValidatorsShowTheirErrorsInOneTextThroughTheFront()
		{
			var all = new CompositeDialogValidator
			{
				Validators = new List<DialogValidator> { new CardDialogValidator(), new CardDialogOperationGuidValidator(), new CardDialogReplenishmentValidator() }
			};
			// Returns null when all validators pass. Otherwise it returns the last message shown,
			// which holds every failing validator's text joined by newlines.
			string Errors(CardDialogModel model) => all.CheckDialog(model) ? null : front.MessageBox.Errors.Last();

			// No card, a code that is not a GUID, and 1020, which is above 1000 and not a multiple
			// of 50 (1020 / 50 = 20.4), give four errors in validator order.
			Assert.Equal("Карта не была проведена.\nВ качестве имени операции ожидается непустой GUID.\nСумма не может быть больше 1000.\nСумма должна быть кратна 50.",
				Errors(new CardDialogModel("t") { OperationCode = "not a guid", Sum = 1020 }));
			var card = new Brarovo.CashServer.PaymentSystem.Jetton.BraratroCard("red-1");
			// With a card present, the empty code is reported as missing; 50 is below 100 but a
			// multiple of 50, so only the lower bound fails.
			Assert.Equal("Не указано имя операции.\nСумма не может быть меньше 100.", Errors(new CardDialogModel("t") { Card = card, Sum = 50 }));
			JettonConfig.Instance.ReplenishmentMin = -10;
			// With the minimum set to -10, a sum of 0 still fails, and the message names 0.
			Assert.Equal("Сумма не может быть меньше 0.", Errors(new CardDialogModel("t") { Card = card, OperationCode = Guid.NewGuid().ToString(), Sum = 0 }));
			Assert.Null(Errors(new CardDialogModel("t") { Card = card, OperationCode = Guid.NewGuid().ToString(), Sum = 150 }));
			// The three failing checks showed three messages, and the passing one showed none.
			Assert.Equal(3, front.MessageBox.Errors.Count);
		}

		/// <summary>
		/// A card kind that the extension does not handle.
		/// </summary>
		private class UnknownCard : ICardInfo
		{
		}

		[Fact]
		public void CardExternalIdIsTheMasksFirstCaptureElseTheWholeIdentifier()
		{
			Assert.Equal("red", new JettonCard("red-0042").CardExternalId());
			// An auth card is read through its user's card string.
			Assert.Equal("blue", new AuthCard { User = new User { Card = "blue-7" } }.CardExternalId());
			// "1234" has no dash, so the mask does not match and the whole number comes back.
			Assert.Equal("1234", new MagnetCard { Number = "1234" }.CardExternalId());
			Assert.Equal("green", new Brarovo.CashServer.PaymentSystem.Jetton.BraratroCard("green-1").CardExternalId());
			// An unhandled card kind throws ArgumentException.
			Assert.Throws<ArgumentException>(() => new UnknownCard().CardExternalId());
		}

		[Fact]
		public void PaymentTypeMappingReadsAndWritesAsXml()
		{
			var serializer = new XmlSerializer(typeof(PaymentTypeMapping));
			var id = Guid.NewGuid();
			var written = new StringWriter();
			serializer.Serialize(written, new PaymentTypeMapping { PaymetTypeName = "Cash", Id = id, ExtendedOperations = { "bonus" }, CategoryMapping = { new ProductCategoryMapping { CategoryName = "Drinks" } } });

			var read = (PaymentTypeMapping)serializer.Deserialize(new StringReader(written.ToString()));
			// A full round trip keeps the name, the id and both lists.
			Assert.Equal(("Cash", id, "bonus", "Drinks"), (read.PaymetTypeName, read.Id, read.ExtendedOperations.Single(), read.CategoryMapping.Single().CategoryName));

			var bare = (PaymentTypeMapping)serializer.Deserialize(new StringReader("<PaymentTypeMapping><PaymetTypeName>Card</PaymetTypeName></PaymentTypeMapping>"));
			// An element with only a name deserializes with empty lists, not null ones.
			Assert.Empty(bare.ExtendedOperations);
			Assert.Empty(bare.CategoryMapping);
		}

		[Fact]
		public void LocalizedTextsComeFromTheResources()
		{
			// The resources hold Russian texts.
			Assert.Equal("Начисление баллов", JettonLocalResources.ActionBonus);
			Assert.Equal("Выводить ошибки печати.", JettonConfigLocalResources.PrintErrors);
			Assert.Equal("Сумма:", PaymentSystemLocalResources.LabelSum);
		}
	}
}
