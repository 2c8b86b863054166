// Stand-in for the game's PvP server (no game server is rebuilt): an HTTP server on 127.0.0.1 that pairs two
// players asking for a match (one of each faction, same queue), answers each with JoinMatch and the game id, and
// their joinMatch with MatchReady and the opponent's selection once both have posted it; answers initGame with the
// initial state the start program's own set-up builds from both selections and a seed; relays each player's
// posted plays to the other's long-poll. Players are told apart by the persona header the client sends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace PvpServerStandIn
{
    public class PvpServer : IDisposable
    {
        private const string PersonaHeader = "EADP-PERSONA-ID";
        private readonly HttpListener listener = new HttpListener();
        private readonly object gate = new object();
        private readonly Dictionary<string, Seat> seats = new Dictionary<string, Seat>();
        private readonly Dictionary<string, Game> games = new Dictionary<string, Game>();
        private readonly Random seeds;

        public PvpServer(int port, int seed)
        {
            BaseUrl = "http://127.0.0.1:" + port;
            seeds = new Random(seed);
            listener.Prefixes.Add(BaseUrl + "/");
        }

        public string BaseUrl { get; private set; }
        public Action<string> Log { get; set; }
        public int HoldMilliseconds { get; set; } = 20000;

        public void Start()
        {
            listener.Start();
            Task.Run(Serve);
        }

        public void Dispose()
        {
            listener.Close();
        }

        // Whether a player's request for a match is held now, not yet paired.
        public bool IsWaiting(string persona)
        {
            lock (gate)
            {
                return seats.TryGetValue(persona, out Seat seat) && seat.Held > 0 && !seat.Matched.Task.IsCompleted;
            }
        }

        // The bodies of the plays a player has posted to a game.
        public List<string> PlaysFrom(string gameId, string persona)
        {
            lock (gate)
            {
                return games[gameId].Messages.Where(m => m.From == persona).Select(m => m.Body).ToList();
            }
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
                {
                    return;
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        private async Task Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            string persona = context.Request.Headers[PersonaHeader];
            int status = 200;
            object reply;
            try
            {
                string raw = new StreamReader(context.Request.InputStream).ReadToEnd();
                var body = JsonSerializer.Deserialize<Dictionary<string, string>>(raw);
                reply = await Answer(path, persona, body, raw);
            }
            catch (Exception e)
            {
                status = e is KeyNotFoundException ? 404 : 400;
                reply = new Dictionary<string, object> { { "ErrorDetail", e.Message } };
            }
            Log?.Invoke(persona + " " + path + " -> " + status + " " + (reply is Dictionary<string, object> d && d.ContainsKey("ty") ? d["ty"] : ""));
            byte[] bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(reply));
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is IOException)
            {
            }
        }

        private Task<object> Answer(string path, string persona, Dictionary<string, string> body, string raw)
        {
            switch (path)
            {
                case "/matchmaking/v1/makeMatch":
                case "/matchmaking/v1/matchPoll":
                    return FindMatch(persona, body, path.EndsWith("makeMatch"));
                case "/matchmaking/v1/joinMatch":
                    return Join(FindGame(body), persona);
                case "/pvp/v1/initGame":
                    var game = FindGame(body);
                    return Task.FromResult(Reply("InitialGameState", "entityModel", game.EntityModel, "rngSeedData", game.RngSeedData));
                case "/pvp/v1/pvpSendUpdate":
                    return Task.FromResult(Relay(FindGame(body), persona, raw));
                case "/pvp/v1/pvpPoll":
                    return Poll(FindGame(body), persona, long.Parse(body["l"]));
                default:
                    throw new KeyNotFoundException("No such path: " + path);
            }
        }

        private async Task<object> FindMatch(string persona, Dictionary<string, string> body, bool fresh)
        {
            Seat seat;
            lock (gate)
            {
                if (fresh || !seats.TryGetValue(persona, out seat))
                {
                    seat = new Seat { Persona = persona, Selection = body["sd"], Faction = body["f"], Queue = body["q"] };
                    seats[persona] = seat;
                }
                seat.Held++;
                Pair(seat);
            }
            await Task.WhenAny(seat.Matched.Task, Task.Delay(HoldMilliseconds));
            lock (gate)
            {
                seat.Held--;
            }
            if (!seat.Matched.Task.IsCompleted)
            {
                return Reply("WaitingForMatch", "eta", HoldMilliseconds / 1000);
            }
            lock (gate)
            {
                if (seats.TryGetValue(persona, out Seat current) && current == seat)
                {
                    seats.Remove(persona);
                }
            }
            return Reply("JoinMatch", "gi", seat.Matched.Task.Result.Id);
        }

        // "I'm here": MatchReady once both players have posted it. If the other has not within the hold (cancelled
        // or quit while waiting), the game is dropped and whoever posted goes back to the queue.
        private async Task<object> Join(Game game, string persona)
        {
            lock (gate)
            {
                if (game.Joined.Add(persona) && game.Joined.Count == 2)
                {
                    game.Ready.TrySetResult(true);
                }
            }
            if (await Task.WhenAny(game.Ready.Task, Task.Delay(HoldMilliseconds)) != game.Ready.Task)
            {
                game.Ready.TrySetResult(false);
            }
            if (!game.Ready.Task.Result)
            {
                return Reply("WaitingForMatch", "eta", HoldMilliseconds / 1000);
            }
            int other = game.Personas[0] == persona ? 1 : 0;
            return Reply("MatchReady", "gi", game.Id, "sd", game.Selections[other]);
        }

        // Pairs with a player of the other faction whose request is held now; one who has gone since is found out
        // at joinMatch.
        private void Pair(Seat seat)
        {
            Seat other = seats.Values.FirstOrDefault(s => s != seat && s.Queue == seat.Queue && s.Faction != seat.Faction && s.Held > 0 && !s.Matched.Task.IsCompleted);
            if (other == null || seat.Matched.Task.IsCompleted)
            {
                return;
            }
            Seat plant = seat.Faction == "P" ? seat : other;
            Seat zombie = plant == seat ? other : seat;
            string[] state = InitialState.Build(plant.Selection, zombie.Selection, (ulong)seeds.NextInt64());
            var game = new Game
            {
                Id = "game" + (games.Count + 1),
                Personas = new[] { plant.Persona, zombie.Persona },
                Selections = new[] { plant.Selection, zombie.Selection },
                EntityModel = state[0],
                RngSeedData = state[1],
            };
            games[game.Id] = game;
            other.Matched.SetResult(game);
            seat.Matched.SetResult(game);
        }

        private Game FindGame(Dictionary<string, string> body)
        {
            lock (gate)
            {
                return games[body["gi"]];
            }
        }

        private object Relay(Game game, string persona, string raw)
        {
            lock (gate)
            {
                game.Messages.Add(new Message { Id = game.Messages.Count + 1, From = persona, Body = raw });
                game.Changed.SetResult(true);
                game.Changed = NewSignal();
            }
            return Reply("PlayResponse");
        }

        private async Task<object> Poll(Game game, string persona, long last)
        {
            var until = DateTime.UtcNow.AddMilliseconds(HoldMilliseconds);
            while (true)
            {
                Task changed;
                lock (gate)
                {
                    var news = game.Messages.Where(m => m.Id > last && m.From != persona).ToList();
                    if (news.Count > 0)
                    {
                        return Reply("PvpMessages", "m", news.Select(m => m.Body).ToList(), "l", news[news.Count - 1].Id);
                    }
                    changed = game.Changed.Task;
                }
                var left = until - DateTime.UtcNow;
                if (left <= TimeSpan.Zero || await Task.WhenAny(changed, Task.Delay(left)) != changed)
                {
                    return Reply("PvpMessages", "m", new List<string>());
                }
            }
        }

        private static object Reply(string type, params object[] pairs)
        {
            var reply = new Dictionary<string, object> { { "ty", type } };
            for (int i = 0; i < pairs.Length; i += 2)
            {
                reply[(string)pairs[i]] = pairs[i + 1];
            }
            return reply;
        }

        private static TaskCompletionSource<bool> NewSignal()
        {
            return new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        }

        private class Seat
        {
            public string Persona;
            public string Selection;
            public string Faction;
            public string Queue;
            public int Held;
            public readonly TaskCompletionSource<Game> Matched = new TaskCompletionSource<Game>(TaskCreationOptions.RunContinuationsAsynchronously);
        }

        private class Message
        {
            public long Id;
            public string From;
            public string Body;
        }

        private class Game
        {
            public string Id;
            public string[] Personas;
            public string[] Selections;
            public string EntityModel;
            public string RngSeedData;
            public readonly List<Message> Messages = new List<Message>();
            public readonly HashSet<string> Joined = new HashSet<string>();
            public readonly TaskCompletionSource<bool> Ready = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            public TaskCompletionSource<bool> Changed = NewSignal();
        }
    }
}
