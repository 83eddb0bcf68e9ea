// Stand-in for Main, the loyalty server: the program that runs MainServer on 127.0.0.1.
using System;
using System.Threading;
using Quarimex.Server.Contracts.Data.Synchronize.ServerCommands;

namespace MainStandIn
{
	public static class MainStandInProgram
	{
		/// <summary>
		/// Arguments: the port. Each input line "queue LOGIN TYPE MESSAGE" queues a command for the
		/// POS with that login; "quit" stops, and without input it serves until it is killed.
		/// </summary>
		public static void Main(string[] args)
		{
			var port = int.Parse(args[0]);
			using (var server = new MainServer(port))
			{
				server.Start();
				Console.WriteLine($"Main stand-in listens on http://127.0.0.1:{port}/");
				string line;
				while ((line = Console.ReadLine()) != "quit")
				{
					if (line == null)
						Thread.Sleep(Timeout.Infinite);

					var words = line.Split(new[] { ' ' }, 4);
					if (words.Length >= 3 && words[0] == "queue" && Enum.TryParse(words[2], out ServerCommandType type))
						server.QueueCommand(words[1], type, words.Length > 3 ? words[3] : "");
					else
						Console.WriteLine("Usage: queue LOGIN TYPE MESSAGE");
				}
			}
		}
	}
}
