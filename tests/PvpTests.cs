/*
 * Runs two PvpGame clients, alice on the Plants and bob on the Zombies, against a local PvpServer,
 * and drives both through one shared MainThreadQueue so their work runs on the test thread. Match
 * asks both clients to find a match. Begin calls Match, then initializes and starts both games.
 * Run pumps the queue until a condition holds or either client reports an error. The server starts
 * in the constructor and is disposed after each test. The tests compare the clients' serialized
 * boards, their histories and the plays the server recorded.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Networking;
using BravoNor.Start;
using PvpServerStandIn;
using Xunit;

// The PvP client (004) as the start program's PvP mode joins it, two players against the stand-in server on loopback.
[Collection("MultiplayerUrl")]
public class PvpTests : IDisposable
{
    private readonly PvpServer server;
    /// <summary>
    /// Both games are built on this one queue, so a single RunUntil call advances both clients
    /// together.
    /// </summary>
    private readonly MainThreadQueue main = new MainThreadQueue();
    private readonly PvpGame plant;
    private readonly PvpGame zombie;
    /// <summary>
    /// Only the zombie's output is captured, because the duplicate-play test reads its printed
    /// message; the plant writes to TextWriter.Null.
    /// </summary>
    private readonly StringWriter zombieOut = new StringWriter();

    public PvpTests()
    {
        // Loopback.FreePort supplies the port, and both clients are given the server's BaseUrl
        // built from it.
        server = new PvpServer(Loopback.FreePort(), 5) { HoldMilliseconds = 1000 };
        server.Start();
        plant = new PvpGame(server.BaseUrl, new PlayerSelectionData { PlayerId = "alice", Faction = FactionType.Plant }, main, TextWriter.Null);
        zombie = new PvpGame(server.BaseUrl, new PlayerSelectionData { PlayerId = "bob", Faction = FactionType.Zombie }, main, zombieOut);
    }

    public void Dispose()
    {
        server.Dispose();
    }

    private void Run(Func<bool> done)
    {
        // The condition also stops on either client's error, so a failure ends the wait early
        // instead of running out the 30000 ms; RunUntil returning false fails the test.
        Assert.True(main.RunUntil(() => done() || plant.Error != null || zombie.Error != null, 30000));
        // If both clients failed, the plant's error is the one reported.
        Assert.Null(plant.Error ?? zombie.Error);
    }

    private void Match()
    {
        // Both searches are started before any pumping; Run then lets them complete on the queue.
        plant.Setup.Get<IMatchmakingClient>().FindMatchAsync();
        zombie.Setup.Get<IMatchmakingClient>().FindMatchAsync();
        Run(() => plant.Matched && zombie.Matched);
    }

    private void Begin()
    {
        Match();
        plant.Setup.Get<PvpGameInitializer>().InitializeGame();
        zombie.Setup.Get<PvpGameInitializer>().InitializeGame();
        Run(() => plant.Initialized && zombie.Initialized);
        plant.StartGame(false);
        zombie.StartGame(false);
    }

    private static string Board(PvpGame game)
    {
        // The model is serialized with the game's own platform and Base64-encoded, so two boards
        // compare as plain strings.
        return Convert.ToBase64String(game.Setup.Get<ISerializationPlatform>().Serialize(game.Setup.Get<EntityModel>()));
    }

    [Fact]
    public void MatchFoundGivesEachTheOthersSelection()
    {
        var log = new ConcurrentQueue<string>();
        // The log is attached before Match so that every request of the exchange is recorded.
        server.Log = log.Enqueue;
        Match();
        Assert.Contains("alice /matchmaking/v1/makeMatch -> 200 JoinMatch", log);
        Assert.Contains("alice /matchmaking/v1/joinMatch -> 200 MatchReady", log);
        Assert.Equal("bob", plant.Model.OpponentSelectionData.PlayerId);
        Assert.Equal(FactionType.Plant, zombie.Model.OpponentSelectionData.Faction);
        // Both sides hold the same ticket, which later tests use to look up the plays the server
        // stored.
        Assert.Equal(plant.Model.MatchmakingTicket, zombie.Model.MatchmakingTicket);
    }

    [Fact]
    public void CancelledSearchIsNotPaired()
    {
        var carol = new PvpGame(server.BaseUrl, new PlayerSelectionData { PlayerId = "carol", Faction = FactionType.Plant }, main, TextWriter.Null);
        plant.Setup.Get<IMatchmakingClient>().FindMatchAsync();
        // The cancel is sent only once the server has alice waiting, so it acts on a queued
        // search.
        Assert.True(SpinWait.SpinUntil(() => server.IsWaiting("alice"), 5000));
        plant.Command("cancel");
        zombie.Setup.Get<IMatchmakingClient>().FindMatchAsync();
        carol.Setup.Get<IMatchmakingClient>().FindMatchAsync();
        // Because alice withdrew, bob can only pair with carol.
        Run(() => zombie.Matched && carol.Matched);
        Assert.Equal("carol", zombie.Model.OpponentSelectionData.PlayerId);
        Assert.False(plant.Matched);
    }

    [Fact]
    public void GameFromTheServersStateStartsWithTheSameBoardOnBothSides()
    {
        Begin();
        // The player ids are mirrored: each client's local id is the other client's opponent id.
        Assert.Equal(plant.Setup.GameModel.LocalPlayerId, zombie.Setup.GameModel.OpponentPlayerId);
        Assert.Equal(plant.Setup.GameModel.OpponentPlayerId, zombie.Setup.GameModel.LocalPlayerId);
        Assert.NotEqual(-1, plant.Setup.GameModel.LocalPlayerId);
        Assert.Equal(Board(plant), Board(zombie));
    }

    [Fact]
    public void PlaySentByOneClientIsReplayedOnTheOther()
    {
        Begin();
        // The live Records list is kept, so the Run condition sees it grow.
        var records = zombie.Setup.Get<History>().Records;
        int before = records.Count;
        // Submit returns null when the play is accepted.
        Assert.Null(plant.Game.Submit(PlayType.EndMulligan, plant.Setup.GameModel.LocalPlayerId, -1, new int[0], 0));
        Run(() => records.Count > before);
        Assert.Equal(Board(plant), Board(zombie));
        Assert.Equal(plant.Setup.Get<History>().Records.Count, records.Count);

        // Delivered again after a message with no play id, the play is still a duplicate and does not run twice.
        var again = zombie.Setup.Get<PvpMessagesExecutable>();
        // Single also asserts that the server stored exactly one play from alice.
        string play = server.PlaysFrom(plant.Model.MatchmakingTicket, "alice").Single();
        // The first message, "{}", carries no play id, and the stored play follows it.
        again.Data = new Dictionary<string, object> { { PvPDataKey.Messages, new List<object> { "{}", play } }, { PvPDataKey.LastMessageId, 1L } };
        again.Execute();
        Assert.Contains("A play received twice was dropped.", zombieOut.ToString());
    }

    [Fact]
    public void RefusedPlayIsNotSent()
    {
        Begin();
        int local = plant.Setup.GameModel.LocalPlayerId;
        // A player id given as the card is refused, and the reason comes back non-null.
        Assert.NotNull(plant.Game.Submit(PlayType.PlayCard, local, local, new int[0], 0));
        Assert.Null(plant.Game.Submit(PlayType.EndMulligan, local, -1, new int[0], 0));
        // Waiting until nothing is left unsent makes the server's count final.
        Run(() => plant.Sender.Unsent == 0);
        // Only the accepted EndMulligan reached the server.
        Assert.Single(server.PlaysFrom(plant.Model.MatchmakingTicket, "alice"));
    }
}
