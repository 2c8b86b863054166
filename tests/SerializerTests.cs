/*
 * Checks that ModelSerializationPlatform, built over a BitSmasher, writes values and reads them
 * back unchanged. RoundTrip serializes a value, deserializes it as T, and hands both to Same. Same
 * walks the two values by reflection and fails with a path such as "EntityModel.Entities[3]" that
 * names where they differ. The cases cover DTOs, a real game's EntityModel before and after a full
 * AI-versus-AI game, and queries and components read back through their base type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Queries;
using BravoNor.Matchmaking;
using BravoNor.Start;
using Xunit;

namespace BravoNor.Tests
{
    public class SerializerTests
    {
        /// <summary>
        /// One platform instance serves every test.
        /// </summary>
        private static readonly ModelSerializationPlatform Platform = new ModelSerializationPlatform(new BitSmasher());

        private static T RoundTrip<T>(T value)
        {
            // The value is read back as the type argument T, not as its runtime type, which is
            // what the subtype test relies on.
            T back = Platform.Deserialize(Platform.Serialize(value), default(T));
            Same(value, back, typeof(T).Name);
            return back;
        }

        // Public fields and read/write properties, compared down to the leaves.
        private static void Same(object a, object b, string path)
        {
            // A null on one side passes only if the other side is also null.
            if (a == null || b == null)
            {
                Assert.True(a == b, path);
                return;
            }
            Type type = a.GetType();
            // The exact runtime types must match, so a subtype read back as its base type fails
            // here.
            Assert.True(type == b.GetType(), path + ": " + type + " came back as " + b.GetType());
            // Strings and Type values are treated as leaves; the string check comes before the
            // IEnumerable branch so that a string is not walked as characters.
            if (type.IsPrimitive || type.IsEnum || a is string || a is Type)
            {
                Assert.True(a.Equals(b), path + ": " + a + " came back as " + b);
            }
            else if (a is IDictionary)
            {
                // Entries are looked up by key, so the order of the entries does not matter; a key
                // missing from b makes the IDictionary indexer give null, and Same then fails
                // unless the original value was also null.
                var other = (IDictionary)b;
                Assert.True(((IDictionary)a).Count == other.Count, path);
                foreach (DictionaryEntry entry in (IDictionary)a)
                {
                    Same(entry.Value, other[entry.Key], path + "[" + entry.Key + "]");
                }
            }
            else if (a is IEnumerable)
            {
                // Other sequences are compared element by element, in order.
                List<object> left = ((IEnumerable)a).Cast<object>().ToList(), right = ((IEnumerable)b).Cast<object>().ToList();
                Assert.True(left.Count == right.Count, path);
                for (int i = 0; i < left.Count; i++)
                {
                    Same(left[i], right[i], path + "[" + i + "]");
                }
            }
            else
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    Same(field.GetValue(a), field.GetValue(b), path + "." + field.Name);
                }
                // Only public, non-indexed properties with both a getter and a setter are
                // compared, so get-only computed properties are skipped.
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetGetMethod() != null && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0))
                {
                    Same(property.GetValue(a), property.GetValue(b), path + "." + property.Name);
                }
            }
        }

        [Fact]
        public void PlaySelectionSeedAndEnvelopeRoundTrip()
        {
            // Targets is filled by a collection initializer, which adds to the list the Play
            // already holds.
            var play = new Play { Type = PlayType.PlayCard, CardId = 12, PlayerId = 1, OrderInTargetLocation = 2, Targets = { 4, 7 } };
            Assert.Equal(PlayType.PlayCard, RoundTrip(new GameCommandDto { Play = play }).Play.Type);
            var selection = new PlayerSelectionData { PlayerId = "p", DeckId = "d", HeroId = "h", Faction = FactionType.Zombie };
            selection.Deck["main"] = new Dictionary<int, int> { { 3, 2 }, { 9, 1 } };
            RoundTrip(selection);
            // ulong.MaxValue checks that the full 64-bit range survives.
            RoundTrip(new RngSeedData { Seed = ulong.MaxValue, Calls = 3 });
            RoundTrip(new PvpEnvelopeMessage { Type = "Command", DataType = "JoinGame", Data = new byte[] { 1, 2 } });
        }

        // The PvP start sends the started game's model; the finished one holds what turns add (sun modifiers, combat).
        [Fact]
        public void GameEntityModelRoundTrip()
        {
            GameSetup game = GameSetup.Create(7);
            game.Start();
            EntityModel model = game.Get<EntityModel>();
            Assert.NotEmpty(model.Entities);
            // The same model object is checked twice: after Start here, and again once the AI has
            // played the game out.
            RoundTrip(model);
            var console = new ConsoleGame(game, TextWriter.Null) { AiPlaysBoth = true };
            console.RunAi();
            Assert.True(console.IsOver);
            RoundTrip(model);
        }

        // Written and read as the root type; Same checks each one comes back as its own type.
        [Fact]
        public void SubtypesComeBackAsTheirOwnTypes()
        {
            // A nested query tree, with a Type-valued field and an enum field, is read back as
            // EntityQuery.
            var query = new CompositeAllQuery { Queries = { new HasComponentQuery { ComponentType = typeof(Burst) }, new NotQuery { Query = new InAdjacentLaneQuery { Side = InAdjacentLaneQuery.Direction.Both } } } };
            RoundTrip<EntityQuery>(query);
            var filter = new PrimaryTargetFilter { Query = query, SelectionType = TargetSelectionType.Source, TargetScopeSortValue = TargetScopeSortValue.Sun, NumTargets = 1 };
            // The filter holds the query, so the query tree is also checked through a component's
            // field.
            RoundTrip<Component>(filter);
            RoundTrip<Component>(new Burst());
        }
    }
}
