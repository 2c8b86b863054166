using System;

namespace BravoNor.Start
{
    // dotnet run --project Start [-- --seed N] [--ai]: plays the node's game, you against the AI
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
            GameSetup setup = GameSetup.Create(seedAt >= 0 ? ulong.Parse(args[seedAt + 1]) : (ulong?)null);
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
