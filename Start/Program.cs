using System;

namespace BravoNor.Start
{
    // dotnet run --project Start [-- --seed N] [--node ID] [--ai]: plays the node's game, you against the AI
    // (--ai: the AI plays both sides), one command a line from standard input; --pvp URL: see PvpGame.
    // A wrong argument prints what is wrong and the usage, and exits with 1.
    public static class Program
    {
        public const string Usage = "Usage: dotnet run --project Start [-- --seed N] [--node ID] [--ai], or -- --pvp URL [--name NAME] [--faction Plant|Zombie] [--ai]";

        public static void Main(string[] args)
        {
            int pvpAt = Array.IndexOf(args, "--pvp");
            if (pvpAt >= 0)
            {
                if (pvpAt + 1 >= args.Length)
                {
                    Fail("--pvp needs the server's URL");
                    return;
                }
                PvpGame.Run(args[pvpAt + 1], args);
                return;
            }
            string seedText = Option(args, "--seed", "");
            string node = Option(args, "--node", GameSetup.NodeId);
            ulong seed = 0;
            if (seedText == null || (seedText != "" && !ulong.TryParse(seedText, out seed)))
            {
                Fail("--seed needs a whole number" + (seedText == null ? "" : ", not '" + seedText + "'"));
                return;
            }
            if (node == null || new DataStore(GameSetup.DataDir).GetNode(node) == null)
            {
                Fail("--node needs the id of a node in Data/nodes.json" + (node == null ? "" : ", not '" + node + "'"));
                return;
            }
            GameSetup setup = GameSetup.Create(seedText != "" ? seed : (ulong?)null, null, node);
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

        // The value after the option, the fallback without the option, null if the value is missing.
        internal static string Option(string[] args, string option, string fallback)
        {
            int at = Array.IndexOf(args, option);
            return at < 0 ? fallback : at + 1 < args.Length ? args[at + 1] : null;
        }

        internal static void Fail(string wrong)
        {
            Console.Error.WriteLine(wrong);
            Console.Error.WriteLine(Usage);
            Environment.ExitCode = 1;
        }
    }
}
