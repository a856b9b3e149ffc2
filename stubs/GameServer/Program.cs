// The game's server stand-in: runs it from the command line (PORT [DATA_DIR]) until Ctrl+C.
using System;
using System.IO;
using System.Threading;

namespace GameServerStub
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string dataDir = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "Data");
            GameServer server = new GameServer(int.Parse(args[0]), dataDir);
            server.Start();
            Console.WriteLine("Game server on http://localhost:" + args[0] + "/ with data in " + dataDir);
            ManualResetEventSlim done = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; done.Set(); };
            done.Wait();
            server.Stop();
        }
    }
}
