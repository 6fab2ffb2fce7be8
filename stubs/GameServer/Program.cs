// Stand-in for the game's server: the console program. Port from the first argument or the
// GAME_SERVER_PORT setting (default 8181); runs until killed, printing each request line.
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int port;
			if (args.Length == 0 || !int.TryParse(args[0], out port))
				if (!int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out port)) port = 8181;
			Server server = new Server(port);
			server.Log = line => Console.WriteLine(line);
			server.Start();
			Console.WriteLine("game server stand-in at " + server.BaseUrl + Server.API_PATH + " (master files at " + server.MasterUrl + ")");
			ManualResetEvent stop = new ManualResetEvent(false);
			Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
			stop.WaitOne();
			server.Stop();
		}
	}
}
