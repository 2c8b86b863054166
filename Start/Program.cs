using System;

namespace BravoNor.Start
{
    // dotnet run --project Start [-- --seed N] [--node ID] [--ai]: plays the node's game, you against the AI
    // (--ai: the AI plays both sides), one command a line from standard input; --pvp URL: see PvpGame.
    public static class Program
    {
        public static void Main(string[] args)
        {
            int pvpAt = Array.IndexOf(args, "--pvp");
            if (pvpAt >= 0)
            {
                PvpGame.Run(args[pvpAt + 1], args);
                return;
            }
            int seedAt = Array.IndexOf(args, "--seed");
            int nodeAt = Array.IndexOf(args, "--node");
            GameSetup setup = GameSetup.Create(seedAt >= 0 ? ulong.Parse(args[seedAt + 1]) : (ulong?)null, null, nodeAt >= 0 ? args[nodeAt + 1] : GameSetup.NodeId);
            var game = new ConsoleGame(setup, Console.Out) { AiPlaysBoth = Array.IndexOf(args, "--ai") >= 0 };
            setup.Start();
            game.RunAi();
            string line;
            while (!game.IsOver && (line = Console.ReadLine()) != null)
            {
                if (game.Execute(line))
                {
                    game.RunAi();
                }
            }
        }
    }
}
