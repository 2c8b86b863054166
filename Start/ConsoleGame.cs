/*
 * Drives a game from text. Execute parses a typed command and checks that its ids exist, then
 * Submit builds a Play and hands it to the service for its type, which is ServiceFor when set and
 * otherwise the injected ServiceFactory. After an accepted play the caller runs RunAi, which steps
 * the AI through PlayerBehaviorRunner until a decision falls to the local player or the game ends.
 * Pending reads the front of the EffectCollection to find whose decision it is. PrintRecords walks
 * History from the Printed cursor, so each record is shown once, whichever method triggers the
 * printing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BravoNor.Core;
using BravoNor.Core.Serialization;
using BravoNor.Core.Services;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Start
{
    // One command a line for the local player, the AI for the other side (or both), and what
    // happened printed from the game's History.
    public class ConsoleGame
    {
        // The forms of the commands whose play needs ids: each <...> must be given, [order] may be left out.
        private static readonly Dictionary<PlayType, string> Forms = new Dictionary<PlayType, string>
        {
            { PlayType.Mulligan, "Mulligan <card>" },
            { PlayType.PlayCard, "PlayCard <card> <target> [order]" },
            { PlayType.PlaySuperblockCard, "PlaySuperblockCard <card> <target>" },
            { PlayType.SelectTarget, "SelectTarget <target>" }
        };

        private readonly GameSetup Setup;
        private readonly TextWriter Out;
        private readonly EffectCollection Effects;
        private readonly History History;
        private readonly EntityModel Model;
        private readonly GameStateUtils State;
        private readonly PlayerBehaviorRunner Runner;
        /// <summary>
        /// Index of the next History record to print; only PrintRecords moves it, and only forward,
        /// so records print once and in order.
        /// </summary>
        private int Printed;
        /// <summary>
        /// When set, AiStep also decides for the local player, and PrintState shows the opponent's
        /// hand cards instead of a count.
        /// </summary>
        public bool AiPlaysBoth;
        /// <summary>
        /// When set, the AI never decides for the opponent, and during mulligan the local player is
        /// checked first.
        /// </summary>
        public bool OpponentIsRemote;
        /// <summary>
        /// Overrides how Submit picks a service for a play type; when null, the injected
        /// ServiceFactory is used.
        /// </summary>
        public Func<PlayType, Service> ServiceFor;

        /// <summary>
        /// The setup must already be bound (GameSetup.Bind) so these shared objects resolve; they
        /// are taken once here.
        /// </summary>
        public ConsoleGame(GameSetup setup, TextWriter output)
        {
            Setup = setup;
            Out = output;
            Effects = setup.Get<EffectCollection>();
            History = setup.Get<History>();
            Model = setup.Get<EntityModel>();
            State = setup.Get<GameStateUtils>();
            Runner = setup.Get<PlayerBehaviorRunner>();
        }

        /// <summary>
        /// Read on each use, so player ids set by an initializer callback after construction are
        /// picked up.
        /// </summary>
        private int Local { get { return Setup.GameModel.LocalPlayerId; } }
        private int Opponent { get { return Setup.GameModel.OpponentPlayerId; } }

        public bool IsOver { get { return State.IsGameOver(); } }

        // The player whose decision the game waits for, -1 if none.
        public int Pending()
        {
            Effect front = Effects.Peek();
            if (front is MulliganPhaseBlockingEffect)
            {
                // During mulligan, the first player in this order who still has a Mulligan
                // component is pending: the opponent first in a local game, the local player first
                // against a remote opponent. The result is -1 once both are done.
                return (OpponentIsRemote ? new[] { Local, Opponent } : new[] { Opponent, Local }).FirstOrDefault(p => Model.GetEntityById(p).HasComponent<Mulligan>(), -1);
            }
            // Any other blocking effect waits on its TargetId; a non-blocking or null front gives
            // -1.
            return front is BlockingEffect ? front.TargetId : -1;
        }

        // Lets the AI take its decisions until the local player's turn or the game's end.
        public void RunAi()
        {
            // Each AiStep takes one decision, and the loop ends at the first step that declines.
            while (AiStep())
            {
            }
            if (IsOver)
            {
                // The winner printed is the player other than the front effect's TargetId.
                Out.WriteLine("Game over: {0} wins.", Describe(Effects.Peek().TargetId == Local ? Opponent : Local));
            }
            else if (Pending() == Local)
            {
                // The phase is named by the effect's class name without 'BlockingEffect', e.g.
                // MulliganPhaseBlockingEffect prints MulliganPhase.
                Out.WriteLine("Your move ({0}); 'state' shows the board and your valid plays.", Effects.Peek().GetType().Name.Replace("BlockingEffect", ""));
            }
        }

        // The AI takes one decision that is its own (or any, when it plays both sides); false if there is none.
        public bool AiStep()
        {
            // Records left by the previous play are printed before the next decision.
            PrintRecords();
            int pid = Pending();
            // Declines when the game is over, when nobody is pending, when the local player is
            // pending and the AI does not play both sides, or when a remote opponent is pending.
            if (IsOver || pid == -1 || (!AiPlaysBoth && pid == Local) || (OpponentIsRemote && pid != Local))
            {
                return false;
            }
            // The whole AI play runs inside this call: StartPlay, then UpdatePlay repeated until
            // it reports done.
            Runner.StartPlay(pid);
            for (int i = 0; !Runner.UpdatePlay(); i++)
            {
                // Guard against a runner that never finishes: after a little over 100000
                // unfinished updates it throws instead of hanging.
                if (i > 100000) throw new InvalidOperationException("The AI does not finish its play.");
            }
            PrintRecords();
            return true;
        }

        // The fighters in the lanes, serialized as the game's Serializer writes entities.
        private void PrintBoard()
        {
            var serializer = Setup.Get<Serializer>();
            // Lanes come in combat order, and each lane's fighters for every player are flattened
            // into one JSON list of serialized entities.
            Out.WriteLine(new JsonWrapper().Serialize(Setup.Get<PlayableLocationEntityFinder>().FindLaneEntitiesInCombatOrder()
                .SelectMany(lane => lane.GetComponent<Lane>().PlayerToFighterMap.Values.SelectMany(fighters => fighters))
                .Select(id => (object)serializer.Serialize(Model.GetEntityById(id))).ToList()));
        }

        // Carries out one command; true if a play was accepted.
        public bool Execute(string line)
        {
            // A null separator array splits on any whitespace, and empty words are dropped, so "
            // PlayCard  5 " gives two words.
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            PlayType type;
            // 'state' and 'board' only print and return false, so the caller does not run the AI
            // after them.
            if (words.Length > 0 && words[0] == "state")
            {
                PrintState();
                return false;
            }
            if (words.Length > 0 && words[0] == "board")
            {
                PrintBoard();
                return false;
            }
            // Play types match case-insensitively, e.g. 'endturn' parses as EndTurn, and every
            // further word must be an integer.
            if (words.Length == 0 || !Enum.TryParse(words[0], true, out type) || !words.Skip(1).All(w => int.TryParse(w, out _)))
            {
                Out.WriteLine("Unknown command: {0}", line);
                return false;
            }
            List<int> args = words.Skip(1).Select(int.Parse).ToList();
            string form;
            // Counts the required <...> slots of the form: 'PlayCard <card> <target> [order]'
            // needs at least 2 numbers, while types without a form, such as EndTurn, need none.
            if (Forms.TryGetValue(type, out form) && args.Count < form.Split(' ').Count(w => w.StartsWith("<")))
            {
                Out.WriteLine("Form: {0}", form);
                return false;
            }
            // For card plays the first number is the card and the rest are targets; for PlayCard,
            // a last number beyond the first target is the order.
            bool hasCard = type == PlayType.Mulligan || type == PlayType.PlayCard || type == PlayType.PlaySuperblockCard;
            int card = hasCard && args.Count > 0 ? args[0] : -1;
            List<int> rest = args.Skip(hasCard ? 1 : 0).ToList();
            // E.g. 'PlayCard 12 7 1' gives card 12, targets [7] and order 1, while 'PlayCard 12 7'
            // gives order 0.
            bool hasOrder = type == PlayType.PlayCard && rest.Count > 1;
            int order = hasOrder ? rest[rest.Count - 1] : 0;
            // Every id except the order must name an entity; this is checked before anything is
            // submitted.
            foreach (int id in args.Take(hasOrder ? args.Count - 1 : args.Count))
            {
                if (Model.GetEntityById(id) == null)
                {
                    Out.WriteLine("Refused: no entity {0} in this game", id);
                    return false;
                }
            }
            // Commands typed here are always submitted as the local player's.
            string failure = Submit(type, Local, card, hasOrder ? rest.Take(rest.Count - 1) : rest, order);
            // Records the play added are printed before any refusal line.
            PrintRecords();
            if (failure != null)
            {
                Out.WriteLine("Refused: {0}", failure);
            }
            return failure == null;
        }

        // Builds the play and hands it to its service; gives the refusal's reason, or null.
        public string Submit(PlayType type, int playerId, int cardId, IEnumerable<int> targets, int order)
        {
            // Type and order are set after building, replacing whatever BuildFromParameters left
            // there.
            Play play = Setup.Get<PlayBuilder>().BuildFromParameters(cardId, playerId, targets);
            play.Type = type;
            play.OrderInTargetLocation = order;
            string failure = null;
            try
            {
                // Remote throws MissingServiceException for an unmapped type, and the catch below
                // turns that into a refusal message.
                Service service = ServiceFor != null ? ServiceFor(type) : Setup.Get<ServiceFactory>().GetService(type);
                // The failure callback keeps the refusal's text, and success leaves failure null;
                // the subscription is in place before Process runs.
                new ServiceSubscription().Subscribe(service, () => { }, f => failure = f.ToString());
                service.Process(play);
            }
            catch (MissingServiceException)
            {
                failure = "no service for " + type;
            }
            return failure;
        }

        public void PrintRecords()
        {
            // Continues from the Printed cursor to the current end of History.
            for (; Printed < History.Records.Count; Printed++)
            {
                Record record = History.Records[Printed];
                // Reflection gathers the record's public int fields by name, and a DataBagRecord
                // adds its key/value pairs, which may be of any type.
                var fields = record.GetType().GetFields().Where(f => f.FieldType == typeof(int)).Select(f => new KeyValuePair<string, object>(f.Name, f.GetValue(record))).ToList();
                DataBagRecord bag = record as DataBagRecord;
                if (bag != null)
                {
                    fields.AddRange(bag.Values.Select(pair => new KeyValuePair<string, object>(pair.Key.ToString(), pair.Value)));
                }
                // Each line starts with the record's class name without 'Record'.
                var parts = new List<string> { record.GetType().Name.Replace("Record", "") };
                foreach (KeyValuePair<string, object> field in fields)
                {
                    // An id field (name ending Id or _ID) of -1 names no entity; a group id is printed as it is.
                    bool isId = field.Value is int && field.Key.ToUpperInvariant().EndsWith("ID");
                    if (!isId || (int)field.Value != -1)
                    {
                        // Ids whose names contain GROUP print raw; other ids go through Describe,
                        // and a Type value prints its short Name.
                        bool isEntity = isId && !field.Key.ToUpperInvariant().Contains("GROUP");
                        parts.Add(field.Key + "=" + (isEntity ? Describe((int)field.Value) : field.Value is Type ? ((Type)field.Value).Name : field.Value));
                    }
                }
                Out.WriteLine("  " + string.Join(" ", parts));
            }
        }

        public string Describe(int id)
        {
            // Names an id for output: a player as you#id or opponent#id, a card as its data's
            // PrefabName#id, a lane as lane#id, and anything else (or an unknown id) as the bare
            // number.
            Entity entity = Model.GetEntityById(id);
            if (entity == null)
            {
                return id.ToString();
            }
            if (entity.HasComponent<Player>())
            {
                return (id == Local ? "you" : "opponent") + "#" + id;
            }
            Card card = entity.GetComponent<Card>();
            CardData data = card == null ? null : Setup.Get<CardDataProvider>().GetCardData(card.Guid);
            return data != null ? data.PrefabName + "#" + id : entity.HasComponent<Lane>() ? "lane#" + id : id.ToString();
        }

        /// <summary>
        /// Adds the calculated sun cost and attack/health to the name, e.g. "... cost 3 2/4
        /// face-down"; a card without Health shows no stats.
        /// </summary>
        private string Stats(int cardId)
        {
            Entity card = Model.GetEntityById(cardId);
            Health health = card.GetComponent<Health>();
            Attack attack = card.GetComponent<Attack>();
            SunCost cost = card.GetComponent<SunCost>();
            string text = Describe(cardId);
            if (cost != null)
            {
                text += " cost " + Setup.Get<SunCostCalculator>().CalculateSunCost(cost);
            }
            if (health != null)
            {
                text += " " + Setup.Get<AttackCalculator>().CalculateAttack(attack) + "/" + health.CalculateHealth();
            }
            return text + (card.HasComponent<FaceDown>() ? " face-down" : "");
        }

        public void PrintState()
        {
            Effect front = Effects.Peek();
            Out.WriteLine("Phase: {0}, waiting for {1}", front == null ? "none" : front.GetType().Name, Describe(Pending()));
            // Both players are printed; the opponent's hand shows only its size unless the AI
            // plays both sides.
            foreach (int pid in new[] { Local, Opponent })
            {
                Entity player = Model.GetEntityById(pid);
                Hand hand = PlayerUtils.GetHandFromPlayer(player, Model);
                int sun = Setup.Get<SunCountCalculator>().GetAvailableSun(player.GetComponent<SunCounter>());
                Out.WriteLine("{0} {1}: health {2}, sun {3}, hand {4}", player.HasComponent<Plants>() ? "Plants" : "Zombies", Describe(pid),
                    player.GetComponent<Health>().CalculateHealth(), sun,
                    pid == Local || AiPlaysBoth ? string.Join(", ", hand.CardIds.Select(Stats)) : hand.CardIds.Count + " cards");
            }
            foreach (Entity lane in Setup.Get<PlayableLocationEntityFinder>().FindLaneEntitiesInCombatOrder())
            {
                Lane fighters = lane.GetComponent<Lane>();
                // The terrain's class name loses its 'Terrain' suffix, and a player with no
                // fighters in a lane prints empty brackets.
                Out.WriteLine("{0} {1}: you [{2}] opponent [{3}]", Describe(lane.Id), lane.GetAssignableComponent<Terrain>().GetType().Name.Replace("Terrain", ""),
                    string.Join(", ", (fighters.GetFightersForPlayer(Local) ?? new List<int>()).Select(Stats)),
                    string.Join(", ", (fighters.GetFightersForPlayer(Opponent) ?? new List<int>()).Select(Stats)));
            }
            PrintValidPlays(front);
        }

        private void PrintValidPlays(Effect front)
        {
            var plays = new List<string>();
            // What is listed depends on the phase: mulligan choices, targets, superblock plays or
            // normal plays, the mulligan and play phases ending with their closing command.
            // Nothing is listed while another player is pending.
            if (Pending() == Local && front is MulliganPhaseBlockingEffect)
            {
                plays.AddRange(Setup.Get<MulliganCardFinder>().FindMulliganCards(Local).Select(c => "Mulligan " + c));
                plays.Add("EndMulligan");
            }
            else if (Pending() == Local && State.IsChooseTargetPhase())
            {
                plays.AddRange(Setup.Get<TargetEntityFinder>().FindValidTargetsFromCurrentEffect().Select(t => "SelectTarget " + t));
            }
            else if (Pending() == Local)
            {
                bool superblock = State.IsPlaySuperblockPhase();
                string name = superblock ? "PlaySuperblockCard " : "PlayCard ";
                foreach (Play play in superblock ? State.GetValidPlaysForSuperblock(Local) : State.GetValidPlays(Local))
                {
                    // Each valid play is printed in the command form Execute accepts: card, then
                    // targets, then the order for PlayCard.
                    plays.Add(name + play.CardId + " " + string.Join(" ", play.Targets) + (superblock ? "" : " " + play.OrderInTargetLocation));
                }
                plays.Add(superblock ? "EndSuperblock" : "EndTurn");
            }
            Out.WriteLine("Valid plays: {0}", plays.Count == 0 ? "none" : string.Join("; ", plays));
        }
    }
}
