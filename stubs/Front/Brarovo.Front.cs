// Stand-in for the front application's screens, message box, card parser, cheque settings and the
// print templates' model interfaces.
using System;
using System.Collections.Generic;
using System.IO;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Front.PrintTemplates.Cheques.Xslt.TemplateModels;
using Brarovo.Front.Views.Cheques;

namespace Brarovo.Front.Common.Ui.Core.CardProcessor.CardParser
{
	/// <summary>
	/// A magnetic-stripe card as parsed.
	/// </summary>
	public class MagnetCard : ICardInfo
	{
		public string Number { get; set; }
	}
}

namespace Brarovo.Front.PrintTemplates.Cheques.Xslt.TemplateModels
{
	public interface IBraratroCard
	{
		IChequeSettings Settings { get; }

		IBraratroCardInfo CardInfo { get; }

		bool HasOrder { get; }

		IOrderInfo Order { get; }

		bool IsSuccessful { get; }
	}

	public interface IBraratroCardShort
	{
		IBraratroCardInfo CardInfo { get; }

		IChequeSettings Settings { get; }
	}

	public interface IBraratroCardInfo
	{
		string CardOwner { get; }

		string CardNumber { get; }

		decimal Amount { get; }

		string OperationName { get; }

		bool HasSignature { get; }

		bool HasAmount { get; }

		bool IsPayment { get; }

		bool HasOperationIds { get; }

		string OperationNumTitle { get; }

		string RequestNumTitle { get; }

		IEnumerable<IBraratroCardRow> ChequeRows { get; }

		string OperationId { get; }

		string RequestId { get; }

		DateTime HostTime { get; }

		bool HasHostTime { get; }

		string ErrorString { get; }

		string CashierName { get; }

		string Terminal { get; }
	}

	public interface IBraratroCardRow
	{
		string Name { get; }

		decimal Value { get; }

		string Lines { get; }

		bool HasLines { get; }
	}

	public interface IChequeSettings
	{
	}

	public interface IOrderInfo
	{
	}
}

namespace Brarovo.Front.Views.Cheques
{
	/// <summary>
	/// The common cheque data that the printing code supplies.
	/// </summary>
	public class ChequeCommonData
	{
	}
}

namespace Brarovo.Front.Views.Cheques.Xslt
{
	public class ChequeSettings : IChequeSettings
	{
		public ChequeSettings(ChequeCommonData data)
		{
		}
	}

	public class OrderInfo : IOrderInfo
	{
		public OrderInfo(IBaseOrder order)
		{
		}
	}
}

namespace Brarovo.Front.Main.MVC
{
	public interface IViewManager
	{
	}

	/// <summary>
	/// Shows the module's popups and messages, taking the user's input from Input.
	/// </summary>
	public class ViewManager : IViewManager
	{
		public TextReader Input { get; set; } = Console.In;

		public MessageBox MessageBox { get; } = new MessageBox();

		/// <summary>
		/// Hands each input line to the popup: "ok" presses OK, which closes it with true when the
		/// popup accepts; "cancel" or the end of the input closes it with false.
		/// </summary>
		public bool ShowPopupWithResult(PopupScreenStateBase state)
		{
			string line;
			while ((line = Input.ReadLine()) != null && line != "cancel")
			{
				if (line != "ok")
					state.Input(line);
				else if (state.Ok())
					return true;
			}

			return false;
		}
	}

	/// <summary>
	/// What a popup does with the user's input and with OK.
	/// </summary>
	public abstract class PopupScreenStateBase
	{
		public abstract void Input(string line);

		public abstract bool Ok();
	}

	/// <summary>
	/// Shows errors on the console and keeps them.
	/// </summary>
	public class MessageBox
	{
		public List<string> Errors { get; } = new List<string>();

		public void ShowError(string text)
		{
			Errors.Add(text);
			Console.WriteLine("Error: " + text);
		}
	}
}

namespace Brarovo.Front.Controllers.Core
{
	public static class Controller
	{
		public static Main.MVC.IViewManager ViewManager { get; set; } = new Main.MVC.ViewManager();
	}
}
