using System;
using System.Threading;
using System.Threading.Tasks;
using log4net.Config;

namespace Quarimex.Pos.Host
{
	/// <summary>
	/// The program's start: it runs the POS host until Enter or Ctrl+C.
	/// </summary>
	public static class PosHostStarter
	{
		public static void Main()
		{
			XmlConfigurator.Configure();
			using (PosHost.Start())
			{
				var stop = new ManualResetEventSlim();
				Console.CancelKeyPress += (sender, e) =>
				{
					e.Cancel = true;
					stop.Set();
				};
				// Without a console input the host runs until Ctrl+C or the end of the process.
				Task.Run(() =>
				{
					if (Console.ReadLine() != null)
						stop.Set();
				});
				Console.WriteLine("The POS host runs; press Enter or Ctrl+C to stop it.");
				stop.Wait();
			}
		}
	}
}
