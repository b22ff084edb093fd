// Stand-in for the online leaderboard service: starts the server on 127.0.0.1 (--port, default
// 8787) and runs until Enter is pressed, or, started with no input, until it is stopped.
using System;
using System.Threading;

namespace Scoreboard
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length == 2 && args[0] == "--port" ? int.Parse(args[1]) : 8787;
            Server server = new Server(port);
            server.Start();
            Console.WriteLine("scoreboard on http://127.0.0.1:" + port + "/");
            if (Console.IsInputRedirected && Console.In.Peek() == -1)
            {
                Thread.Sleep(Timeout.Infinite);
            }
            Console.ReadLine();
            server.Stop();
        }
    }
}
