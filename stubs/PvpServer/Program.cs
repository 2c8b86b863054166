// Runs the stand-in PvP server (see PvpServer.cs): dotnet run --project stubs/PvpServer -- <port> [<seed>]
using System;
using System.Threading;

namespace PvpServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int seed = args.Length > 1 ? int.Parse(args[1]) : Environment.TickCount;
            using (var server = new PvpServer(int.Parse(args[0]), seed) { Log = Console.WriteLine })
            {
                server.Start();
                Console.WriteLine("PvP stand-in server on " + server.BaseUrl + " (seed " + seed + "); Ctrl+C stops it");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
