// Stand-in for the card processing server: the program that runs it on 127.0.0.1.
using System;
using System.Globalization;
using System.Threading;

namespace CardServer
{
	public static class CardServerProgram
	{
		/// <summary>
		/// Arguments: the port, and the bonus percent (5 when not given). It serves until killed.
		/// </summary>
		public static void Main(string[] args)
		{
			var port = int.Parse(args[0]);
			var bonusPercent = args.Length > 1 ? decimal.Parse(args[1], CultureInfo.InvariantCulture) : 5;
			using (var server = new CardProcessingServer(port, bonusPercent))
			{
				server.Start();
				Console.WriteLine($"Card server stand-in listens on http://127.0.0.1:{port}/, bonus {bonusPercent}%");
				Thread.Sleep(Timeout.Infinite);
			}
		}
	}
}
