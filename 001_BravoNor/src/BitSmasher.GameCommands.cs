/*
 * Converts game-command and PvP-response messages to and from the protobuf wire format by hand,
 * with one Write and one Read overload per message type. Each Write emits its fields in ascending
 * field number and skips null references. Nested messages are passed to the matching Write
 * overload inside a length-prefixed sub-item. Each Read loops over field headers until the reader
 * reports none, merges into any instance passed in, creates and registers the object lazily
 * otherwise, and skips unknown fields. Every Read ends by creating an instance if none exists, so
 * an empty message still decodes to a fresh object rather than null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;

public sealed partial class BitSmasher : TypeModel
{
    /// <summary>
    /// Writes a Play as fields 1 to 5. CardId, PlayerId and OrderInTargetLocation are written even
    /// when zero, so a zero still costs two bytes: field 1 with value 0 becomes 0x08 0x00. The enum
    /// goes out as the fixed number chosen by the switch below, not as its declared value, so the
    /// wire numbers do not depend on how PlayType is declared.
    /// </summary>
    private static void Write(Play value, ProtoWriter writer)
    {
        // Only the exact Play type is accepted. A derived instance throws instead of being written
        // with only the base fields this method knows about.
        if (value.GetType() != typeof(Play))
            ThrowUnexpectedSubtype(typeof(Play), value.GetType());
        var cardId = value.CardId;
        // WriteInt32 varint-encodes the value. A negative id takes ten bytes on the wire, as in
        // standard protobuf int32 encoding.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(cardId, writer);
        var playerId = value.PlayerId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(playerId, writer);
        {
            var targets = value.Targets;
            // A null Targets list writes nothing, and so does an empty one. After a round trip,
            // the two cases cannot be told apart, and Targets keeps whatever the reading instance
            // already holds.
            if (targets != null)
            {
                var list = targets;
                foreach (var target in list)
                {
                    // Each element gets its own field-3 header, which is the unpacked form.
                    // Targets 4, 9 and 12 become 0x18 0x04 0x18 0x09 0x18 0x0C.
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(target, writer);
                }
            }
        }
        var order = value.OrderInTargetLocation;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(order, writer);
        var playType = value.Type;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        // Maps each PlayType to a fixed wire number from 0 to 11. Read maps back with a mirror
        // switch, so both switches must change together when a member is added.
        switch (playType)
        {
            case PlayType.Regular:
                ProtoWriter.WriteInt32(0, writer);
                break;
            case PlayType.Shuffle:
                ProtoWriter.WriteInt32(1, writer);
                break;
            case PlayType.Upgrade:
                ProtoWriter.WriteInt32(2, writer);
                break;
            case PlayType.Boost:
                ProtoWriter.WriteInt32(3, writer);
                break;
            case PlayType.ZombieTypes:
                ProtoWriter.WriteInt32(4, writer);
                break;
            case PlayType.FusionEnhanceTricks:
                ProtoWriter.WriteInt32(5, writer);
                break;
            case PlayType.FusionEnhanceAsh:
                ProtoWriter.WriteInt32(6, writer);
                break;
            case PlayType.FusionEnhanceGarg:
                ProtoWriter.WriteInt32(7, writer);
                break;
            case PlayType.Pass:
                ProtoWriter.WriteInt32(8, writer);
                break;
            case PlayType.Disenchant:
                ProtoWriter.WriteInt32(9, writer);
                break;
            case PlayType.EnchantBoost:
                ProtoWriter.WriteInt32(10, writer);
                break;
            case PlayType.Concede:
                ProtoWriter.WriteInt32(11, writer);
                break;
            default:
                // A value outside the twelve listed members, such as an integer cast to PlayType,
                // throws here. By this point the field-5 header has already been written.
                ProtoWriter.ThrowEnumException(writer, playType);
                break;
        }
    }

    /// <summary>
    /// Reads Play fields until ReadFieldHeader returns zero, which marks the end of the current
    /// message or sub-item. When an instance is passed in, fields are merged into it. Otherwise the
    /// first field to arrive, whatever its number, creates the instance.
    /// </summary>
    private static Play Read(Play value, ProtoReader reader)
    {
        // Holds the decoded enum only between the switch and the assignment to Type. Each field-5
        // occurrence overwrites it, so a repeated field 5 leaves the last value.
        var playType = default(PlayType);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                // The null check is repeated in every branch so the instance is created once, on
                // whichever field comes first. NoteObject registers it with the reader before any
                // of its fields are set.
                if (value == null)
                {
                    var instance = new Play();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                // A repeated field 1 simply overwrites CardId, so the last value read wins.
                var number = reader.ReadInt32();
                value.CardId = number;
            }
            else if (field == 2)
            {
                if (value == null)
                {
                    var instance = new Play();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                var number = reader.ReadInt32();
                value.PlayerId = number;
            }
            else if (field == 3)
            {
                if (value == null)
                {
                    var instance = new Play();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                // Decoding starts from the existing list, so targets are appended. With Targets
                // already [7], incoming 3 and 4 give [7, 3, 4].
                var list = value.Targets;
                var original = list;
                if (list == null)
                    list = new List<int>();
                // Accepts both encodings. In the unpacked form each element carries header 3, and
                // TryReadFieldHeader keeps consuming consecutive ones. If the unpacked run is
                // interrupted by another field, the later elements come back here and are still
                // appended.
                if (reader.WireType != WireType.String)
                    do
                    {
                        list.Add(reader.ReadInt32());
                    } while (reader.TryReadFieldHeader(field));
                else
                {
                    // In the packed form one length prefix covers every element, and HasSubValue
                    // stays true until that length is used up. Targets 4, 9 and 12 packed arrive
                    // as 0x1A 0x03 0x04 0x09 0x0C.
                    var token = ProtoReader.StartSubItem(reader);
                    while (ProtoReader.HasSubValue(WireType.Variant, reader)) list.Add(reader.ReadInt32());
                    ProtoReader.EndSubItem(token, reader);
                }

                // Only a newly created list needs assigning back. When the existing list was
                // filled in place, original becomes null and the Targets setter is not called.
                original = (object)original == (object)list ? null : list;
                if (original != null)
                    value.Targets = original;
            }
            else if (field == 4)
            {
                if (value == null)
                {
                    var instance = new Play();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                var number = reader.ReadInt32();
                value.OrderInTargetLocation = number;
            }
            else if (field == 5)
            {
                if (value == null)
                {
                    var instance = new Play();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                var number = reader.ReadInt32();
                // Mirror of the Write switch. A number outside 0 to 11, such as 12, throws instead
                // of being stored as an unnamed enum value.
                switch (number)
                {
                    case 0:
                        playType = PlayType.Regular;
                        break;
                    case 1:
                        playType = PlayType.Shuffle;
                        break;
                    case 2:
                        playType = PlayType.Upgrade;
                        break;
                    case 3:
                        playType = PlayType.Boost;
                        break;
                    case 4:
                        playType = PlayType.ZombieTypes;
                        break;
                    case 5:
                        playType = PlayType.FusionEnhanceTricks;
                        break;
                    case 6:
                        playType = PlayType.FusionEnhanceAsh;
                        break;
                    case 7:
                        playType = PlayType.FusionEnhanceGarg;
                        break;
                    case 8:
                        playType = PlayType.Pass;
                        break;
                    case 9:
                        playType = PlayType.Disenchant;
                        break;
                    case 10:
                        playType = PlayType.EnchantBoost;
                        break;
                    case 11:
                        playType = PlayType.Concede;
                        break;
                    default:
                        reader.ThrowEnumException(typeof(PlayType), number);
                        break;
                }

                value.Type = playType;
            }
            else
            {
                if (value == null)
                {
                    var instance = new Play();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                // Unknown field numbers are skipped according to their wire type, so extra fields
                // do not stop decoding. An unknown field still causes the instance to be created.
                reader.SkipField();
            }
        }

        // An empty message still produces a registered Play, so this method does not return null
        // to its callers.
        if (value == null)
        {
            var instance = new Play();
            ProtoReader.NoteObject(instance, reader);
            value = instance;
        }

        return value;
    }

    /// <summary>
    /// Writes the nested Play as field 1 inside a length-prefixed sub-item. A null Play leaves the
    /// command message with no fields at all.
    /// </summary>
    private static void Write(GameCommandDto value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(GameCommandDto))
            ThrowUnexpectedSubtype(typeof(GameCommandDto), value.GetType());
        var play = value.Play;
        if (play != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // The token returned here must be passed to EndSubItem after the nested Write, so the
            // writer can close the length-delimited block for field 1. Without it, the outer
            // message would stay unbalanced.
            var token = ProtoWriter.StartSubItem(play, writer);
            Write(play, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Field 1 is decoded by passing the current Play into Read(Play). A second field-1 occurrence
    /// therefore merges into the first instead of replacing it; for example, the Targets from both
    /// occurrences are concatenated.
    /// </summary>
    private static GameCommandDto Read(GameCommandDto value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field == 1)
            {
                if (value == null)
                {
                    var instance = new GameCommandDto();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                var existing = value.Play;
                // StartSubItem limits the reader to the nested message's length, so the field loop
                // in Read(Play) stops at the sub-item boundary. EndSubItem must follow with the
                // same token to return to the outer message.
                var token = ProtoReader.StartSubItem(reader);
                var result = Read(existing, reader);
                ProtoReader.EndSubItem(token, reader);
                var play = result;
                if (play != null)
                    value.Play = play;
            }
            else
            {
                if (value == null)
                {
                    var instance = new GameCommandDto();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                reader.SkipField();
            }

        if (value == null)
        {
            var instance = new GameCommandDto();
            ProtoReader.NoteObject(instance, reader);
            value = instance;
        }

        return value;
    }

    /// <summary>
    /// Writes CommandType and Reason as length-delimited strings. A null string is omitted, while
    /// an empty string is written as a header with zero length, so an empty value survives a round
    /// trip as empty.
    /// </summary>
    private static void Write(CommandFailureResponseDto value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(CommandFailureResponseDto))
            ThrowUnexpectedSubtype(typeof(CommandFailureResponseDto), value.GetType());
        {
            var commandType = value.CommandType;
            if (commandType != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(commandType, writer);
            }
        }
        {
            var reason = value.Reason;
            if (reason != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(reason, writer);
            }
        }
    }

    /// <summary>
    /// Each string field replaces the current value when the reader yields non-null text. An absent
    /// field leaves the existing value, which lets this method merge into a passed-in instance.
    /// </summary>
    private static CommandFailureResponseDto Read(CommandFailureResponseDto value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field == 1)
            {
                if (value == null)
                {
                    var instance = new CommandFailureResponseDto();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                // A zero-length field yields an empty string, which is still assigned. Only a null
                // result leaves CommandType unchanged.
                var text = reader.ReadString();
                if (text != null)
                    value.CommandType = text;
            }
            else if (field == 2)
            {
                if (value == null)
                {
                    var instance = new CommandFailureResponseDto();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                var text = reader.ReadString();
                if (text != null)
                    value.Reason = text;
            }
            else
            {
                if (value == null)
                {
                    var instance = new CommandFailureResponseDto();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                reader.SkipField();
            }

        if (value == null)
        {
            var instance = new CommandFailureResponseDto();
            ProtoReader.NoteObject(instance, reader);
            value = instance;
        }

        return value;
    }

    /// <summary>
    /// Uses the same string handling as the failure response, but writes only CommandType, as field
    /// 1.
    /// </summary>
    private static void Write(CommandSuccessResponseDto value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(CommandSuccessResponseDto))
            ThrowUnexpectedSubtype(typeof(CommandSuccessResponseDto), value.GetType());
        var commandType = value.CommandType;
        if (commandType != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(commandType, writer);
        }
    }

    /// <summary>
    /// Mirrors the write side: field 1 fills CommandType, every other field is skipped, and an
    /// empty message still yields an instance.
    /// </summary>
    private static CommandSuccessResponseDto Read(CommandSuccessResponseDto value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field == 1)
            {
                if (value == null)
                {
                    var instance = new CommandSuccessResponseDto();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                var text = reader.ReadString();
                if (text != null)
                    value.CommandType = text;
            }
            else
            {
                if (value == null)
                {
                    var instance = new CommandSuccessResponseDto();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                reader.SkipField();
            }

        if (value == null)
        {
            var instance = new CommandSuccessResponseDto();
            ProtoReader.NoteObject(instance, reader);
            value = instance;
        }

        return value;
    }

    /// <summary>
    /// Ticket is field 1, written as a length-delimited string. A null ticket produces an empty
    /// message, which Read turns back into an instance whose Ticket keeps its default.
    /// </summary>
    private static void Write(JoinGameWithTicketCommandDto value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(JoinGameWithTicketCommandDto))
            ThrowUnexpectedSubtype(typeof(JoinGameWithTicketCommandDto), value.GetType());
        var ticket = value.Ticket;
        if (ticket != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(ticket, writer);
        }
    }

    /// <summary>
    /// A repeated field 1 overwrites Ticket with each non-null string, so the last ticket in the
    /// data wins.
    /// </summary>
    private static JoinGameWithTicketCommandDto Read(JoinGameWithTicketCommandDto value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field == 1)
            {
                if (value == null)
                {
                    var instance = new JoinGameWithTicketCommandDto();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                var text = reader.ReadString();
                if (text != null)
                    value.Ticket = text;
            }
            else
            {
                if (value == null)
                {
                    var instance = new JoinGameWithTicketCommandDto();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                reader.SkipField();
            }

        if (value == null)
        {
            var instance = new JoinGameWithTicketCommandDto();
            ProtoReader.NoteObject(instance, reader);
            value = instance;
        }

        return value;
    }

    /// <summary>
    /// Writes two strings and three nested messages in field order 1 to 5. Each nested value is
    /// wrapped in its own sub-item and written by the Write overload chosen from its static type.
    /// Null members are omitted entirely.
    /// </summary>
    private static void Write(ClientPvpResponseDto value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(ClientPvpResponseDto))
            ThrowUnexpectedSubtype(typeof(ClientPvpResponseDto), value.GetType());
        {
            var status = value.status;
            if (status != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(status, writer);
            }
        }
        {
            var reason = value.reason;
            if (reason != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(reason, writer);
            }
        }
        {
            var entityModel = value.EntityModel;
            if (entityModel != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(entityModel, writer);
                Write(entityModel, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            var pvpConfig = value.PvpConfig;
            if (pvpConfig != null)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(pvpConfig, writer);
                Write(pvpConfig, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            var rngSeedData = value.RngSeedData;
            if (rngSeedData != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(rngSeedData, writer);
                Write(rngSeedData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// The nested fields 3 to 5 pass the current member into its Read overload, so that overload
    /// can merge into the existing object instead of starting fresh. The string fields 1 and 2 take
    /// the last non-null value read.
    /// </summary>
    private static ClientPvpResponseDto Read(ClientPvpResponseDto value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field == 1)
            {
                if (value == null)
                {
                    var instance = new ClientPvpResponseDto();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                var text = reader.ReadString();
                if (text != null)
                    value.status = text;
            }
            else if (field == 2)
            {
                if (value == null)
                {
                    var instance = new ClientPvpResponseDto();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                var text = reader.ReadString();
                if (text != null)
                    value.reason = text;
            }
            else if (field == 3)
            {
                if (value == null)
                {
                    var instance = new ClientPvpResponseDto();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                // Passing the existing EntityModel into its Read overload lets that overload work
                // on it in place. The member is reassigned only when a non-null result comes back.
                var existing = value.EntityModel;
                var token = ProtoReader.StartSubItem(reader);
                var result = Read(existing, reader);
                ProtoReader.EndSubItem(token, reader);
                var entityModel = result;
                if (entityModel != null)
                    value.EntityModel = entityModel;
            }
            else if (field == 4)
            {
                if (value == null)
                {
                    var instance = new ClientPvpResponseDto();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                var existing = value.PvpConfig;
                var token = ProtoReader.StartSubItem(reader);
                var result = Read(existing, reader);
                ProtoReader.EndSubItem(token, reader);
                var pvpConfig = result;
                if (pvpConfig != null)
                    value.PvpConfig = pvpConfig;
            }
            else if (field == 5)
            {
                if (value == null)
                {
                    var instance = new ClientPvpResponseDto();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                var existing = value.RngSeedData;
                var token = ProtoReader.StartSubItem(reader);
                var result = Read(existing, reader);
                ProtoReader.EndSubItem(token, reader);
                var rngSeedData = result;
                if (rngSeedData != null)
                    value.RngSeedData = rngSeedData;
            }
            else
            {
                if (value == null)
                {
                    var instance = new ClientPvpResponseDto();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                reader.SkipField();
            }

        if (value == null)
        {
            var instance = new ClientPvpResponseDto();
            ProtoReader.NoteObject(instance, reader);
            value = instance;
        }

        return value;
    }

    /// <summary>
    /// PlayerParameters and OpponentSelectionData go out as nested sub-items on fields 1 and 2, and
    /// NodeId as a string on field 3. Each is omitted when null.
    /// </summary>
    private static void Write(PvpConfig value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(PvpConfig))
            ThrowUnexpectedSubtype(typeof(PvpConfig), value.GetType());
        {
            var playerParameters = value.PlayerParameters;
            if (playerParameters != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(playerParameters, writer);
                Write(playerParameters, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            var opponentSelectionData = value.OpponentSelectionData;
            if (opponentSelectionData != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(opponentSelectionData, writer);
                Write(opponentSelectionData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            var nodeId = value.NodeId;
            if (nodeId != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(nodeId, writer);
            }
        }
    }

    /// <summary>
    /// Follows the same merge pattern. Nested members are read through their existing instances,
    /// NodeId is replaced by each non-null string, and unknown fields are skipped.
    /// </summary>
    private static PvpConfig Read(PvpConfig value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field == 1)
            {
                if (value == null)
                {
                    var instance = new PvpConfig();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                var existing = value.PlayerParameters;
                var token = ProtoReader.StartSubItem(reader);
                var result = Read(existing, reader);
                ProtoReader.EndSubItem(token, reader);
                var playerParameters = result;
                if (playerParameters != null)
                    value.PlayerParameters = playerParameters;
            }
            else if (field == 2)
            {
                if (value == null)
                {
                    var instance = new PvpConfig();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                var existing = value.OpponentSelectionData;
                var token = ProtoReader.StartSubItem(reader);
                var result = Read(existing, reader);
                ProtoReader.EndSubItem(token, reader);
                var opponentSelectionData = result;
                if (opponentSelectionData != null)
                    value.OpponentSelectionData = opponentSelectionData;
            }
            else if (field == 3)
            {
                if (value == null)
                {
                    var instance = new PvpConfig();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                // A zero-length field 3 sets NodeId to an empty string rather than leaving the
                // previous value.
                var nodeId = reader.ReadString();
                if (nodeId != null)
                    value.NodeId = nodeId;
            }
            else
            {
                if (value == null)
                {
                    var instance = new PvpConfig();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                reader.SkipField();
            }

        if (value == null)
        {
            var instance = new PvpConfig();
            ProtoReader.NoteObject(instance, reader);
            value = instance;
        }

        return value;
    }

    /// <summary>
    /// Seed and Calls are always written as unsigned varints, even when zero, so every RngSeedData
    /// costs at least four bytes: 0x08 0x00 0x10 0x00 for two zeros. A seed of 300 encodes as 0x08
    /// 0xAC 0x02, and ulong.MaxValue takes ten value bytes.
    /// </summary>
    private static void Write(RngSeedData value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(RngSeedData))
            ThrowUnexpectedSubtype(typeof(RngSeedData), value.GetType());
        var seed = value.Seed;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt64(seed, writer);
        var calls = value.Calls;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt64(calls, writer);
    }

    /// <summary>
    /// Seed and Calls each take the last value read for their field. ReadUInt64 covers the full
    /// 64-bit range, so values above long.MaxValue come back unchanged.
    /// </summary>
    private static RngSeedData Read(RngSeedData value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field == 1)
            {
                if (value == null)
                {
                    var instance = new RngSeedData();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                // No null check is needed here, because both members are plain numbers. A missing
                // field leaves the member at the instance's existing value.
                var number = reader.ReadUInt64();
                value.Seed = number;
            }
            else if (field == 2)
            {
                if (value == null)
                {
                    var instance = new RngSeedData();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                var number = reader.ReadUInt64();
                value.Calls = number;
            }
            else
            {
                if (value == null)
                {
                    var instance = new RngSeedData();
                    ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }

                reader.SkipField();
            }

        if (value == null)
        {
            var instance = new RngSeedData();
            ProtoReader.NoteObject(instance, reader);
            value = instance;
        }

        return value;
    }
}
