/*
 * Encodes player match settings, matchmaking join requests and replies, per-player deck selections
 * and wrapped player-versus-player payloads as protocol buffer messages, and decodes them back
 * into objects. Each type has a Write overload that emits numbered fields in a fixed order and a
 * Read overload that loops over incoming field headers and merges values into a supplied or newly
 * created object. Nested objects are framed with StartSubItem and EndSubItem and passed to the
 * matching overload, so a join request or reply descends into the selection writer, which in turn
 * writes each deck entry as its own sub-message. Faction values map to the wire numbers 0, 1 and 2
 * in both directions, and any other value throws. Every sub-item token must be closed before its
 * parent continues, so calls on one writer or reader stay strictly nested.
 */
#pragma warning disable CS0168, CS0169, CS3021, IDE0079, IDE1006
    using global::System;
    using global::System.ComponentModel;
    using global::System.Runtime.InteropServices;
    public sealed partial class BitSmasher : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes all fourteen scalar settings every time, even when they are zero or false, and
        /// writes the super block table as field 15 only when it is present, so field numbers 1 to
        /// 15 appear on the wire in ascending order.
        /// </summary>
        private static void Write(global::BravoNor.Engine.Utilities.PlayerParameters value, global::ProtoBuf.ProtoWriter writer) {
            // An exact type match is required: a subclass instance throws here, because only this
            // class's own fields are written and any extra members would not be carried.
            if (((object)value).GetType() != typeof(global::BravoNor.Engine.Utilities.PlayerParameters)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Utilities.PlayerParameters), ((object)value).GetType());
            global::BravoNor.Engine.FactionType faction = value.Faction;
            // The header packs the field number and wire type into one varint as (number << 3) |
            // type, so field 1 as Varint is the single byte 0x08, and the faction number follows
            // it.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            // Faction goes out as a fixed number rather than through its enum value: Plant 0,
            // Zombie 1, Shared 2. Any other value, such as one cast from an out-of-range integer,
            // throws after the header is written, so the whole write fails.
            switch(faction) {
                case global::BravoNor.Engine.FactionType.Plant:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case global::BravoNor.Engine.FactionType.Zombie:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::BravoNor.Engine.FactionType.Shared:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)faction);
                    break;
            }
            // Int32 values are written as plain varints, so a zero still costs two bytes (the tag
            // and 0x00), and a negative number is sign-extended to 64 bits and takes ten bytes of
            // payload.
            int minimumDeckSize = value.MinimumDeckSize;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(minimumDeckSize, writer);
            int initialCardsToDrawFromDeck = value.InitialCardsToDrawFromDeck;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(initialCardsToDrawFromDeck, writer);
            int initialCardsToDrawFromSuperpowerPool = value.InitialCardsToDrawFromSuperpowerPool;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(initialCardsToDrawFromSuperpowerPool, writer);
            int numCardsToDrawPerTurn = value.NumCardsToDrawPerTurn;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(numCardsToDrawPerTurn, writer);
            int initialSunCount = value.InitialSunCount;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(initialSunCount, writer);
            // Booleans go out as the varint 0 or 1, so every flag occupies exactly two bytes
            // including its tag.
            bool shuffleDeckAtStartOfGame = value.ShuffleDeckAtStartOfGame;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(shuffleDeckAtStartOfGame, writer);
            bool shuffleSuperpowerPoolAtStartOfGame = value.ShuffleSuperpowerPoolAtStartOfGame;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(shuffleSuperpowerPoolAtStartOfGame, writer);
            bool mulliganAtStartOfGame = value.MulliganAtStartOfGame;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(mulliganAtStartOfGame, writer);
            int maxHandSize = value.MaxHandSize;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(maxHandSize, writer);
            // Field 11 as Varint gives the tag (11 << 3) | 0 = 88, written as 0x58.
            int initialHealth = value.InitialHealth;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(initialHealth, writer);
            int superBlockChance = value.SuperBlockChance;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(superBlockChance, writer);
            int superBlockHealthThreshold = value.SuperBlockHealthThreshold;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(superBlockHealthThreshold, writer);
            int blockMeterMax = value.BlockMeterMax;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(blockMeterMax, writer);
            // A null table is left out entirely, and the reader then keeps the target's existing
            // table rather than clearing it.
            global::BravoNor.Engine.Components.SuperBlockTable superBlockTable = value.SuperBlockTable;
            if (superBlockTable != null) {
                // Field 15 is the highest number whose tag fits in one byte: (15 << 3) | 2 = 122,
                // or 0x7A. Field 16 would need two tag bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token;
                // StartSubItem reserves the length prefix for the nested message. EndSubItem must
                // run with the same token once the table's fields are written, so the length can
                // be settled and the writer can return to this level.
                token = global::ProtoBuf.ProtoWriter.StartSubItem((object)superBlockTable, writer);
                // Resolves to the SuperBlockTable overload, which writes the table inside the
                // framed region.
                Write(superBlockTable, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        /// <summary>
        /// Merges the fields of the current message into value, or into a fresh instance when value
        /// is null, and returns that instance. Fields absent from the stream keep whatever the
        /// object already held, so passing an existing object updates it in place instead of
        /// resetting it.
        /// </summary>
        private static global::BravoNor.Engine.Utilities.PlayerParameters Read(global::BravoNor.Engine.Utilities.PlayerParameters value, global::ProtoBuf.ProtoReader reader) {
            // Holds the last decoded faction. It is read only right after case 1 sets it, so its
            // default never reaches the object.
            global::BravoNor.Engine.FactionType faction = default(global::BravoNor.Engine.FactionType);
            int field;
            // ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item,
            // which ends the loop. Fields may arrive in any order, and a repeated number
            // overwrites the earlier value.
            while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
                case 1:
                    // The object is created on the first field, so an instance passed in by the
                    // caller is reused. NoteObject registers the new instance with the reader
                    // before any field is applied to it.
                    if (value == null) {
                        global::BravoNor.Engine.Utilities.PlayerParameters created;
                        created = new global::BravoNor.Engine.Utilities.PlayerParameters();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    int factionNumber;
                    factionNumber = reader.ReadInt32();
                    // Incoming numbers are compared with the enum's own underlying values, while
                    // the writer emits the literals 0, 1 and 2. The two sides therefore round-trip
                    // only while Plant, Zombie and Shared keep those values. An unrecognised
                    // number throws instead of storing an unnamed enum value.
                    switch(factionNumber) {
                        case (int)global::BravoNor.Engine.FactionType.Plant:
                            faction = global::BravoNor.Engine.FactionType.Plant;
                            break;
                        case (int)global::BravoNor.Engine.FactionType.Zombie:
                            faction = global::BravoNor.Engine.FactionType.Zombie;
                            break;
                        case (int)global::BravoNor.Engine.FactionType.Shared:
                            faction = global::BravoNor.Engine.FactionType.Shared;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(global::BravoNor.Engine.FactionType), factionNumber);
                            break;
                    }
                    global::BravoNor.Engine.FactionType readFaction;
                    readFaction = faction;
                    // The property is set only after a recognised number, so a bad value throws
                    // before the object's faction changes.
                    value.Faction = readFaction;
                    break;
                case 2:
                    if (value == null) {
                        global::BravoNor.Engine.Utilities.PlayerParameters created;
                        created = new global::BravoNor.Engine.Utilities.PlayerParameters();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    int minimumDeckSize;
                    // Integers are stored exactly as read, with no range check, so a negative deck
                    // size or hand size from the stream passes straight into the object.
                    minimumDeckSize = reader.ReadInt32();
                    value.MinimumDeckSize = minimumDeckSize;
                    break;
                case 3:
                    if (value == null) {
                        global::BravoNor.Engine.Utilities.PlayerParameters created;
                        created = new global::BravoNor.Engine.Utilities.PlayerParameters();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    int initialCardsToDrawFromDeck;
                    initialCardsToDrawFromDeck = reader.ReadInt32();
                    value.InitialCardsToDrawFromDeck = initialCardsToDrawFromDeck;
                    break;
                case 4:
                    if (value == null) {
                        global::BravoNor.Engine.Utilities.PlayerParameters created;
                        created = new global::BravoNor.Engine.Utilities.PlayerParameters();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    int initialCardsToDrawFromSuperpowerPool;
                    initialCardsToDrawFromSuperpowerPool = reader.ReadInt32();
                    value.InitialCardsToDrawFromSuperpowerPool = initialCardsToDrawFromSuperpowerPool;
                    break;
                case 5:
                    if (value == null) {
                        global::BravoNor.Engine.Utilities.PlayerParameters created;
                        created = new global::BravoNor.Engine.Utilities.PlayerParameters();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    int numCardsToDrawPerTurn;
                    numCardsToDrawPerTurn = reader.ReadInt32();
                    value.NumCardsToDrawPerTurn = numCardsToDrawPerTurn;
                    break;
                case 6:
                    if (value == null) {
                        global::BravoNor.Engine.Utilities.PlayerParameters created;
                        created = new global::BravoNor.Engine.Utilities.PlayerParameters();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    int initialSunCount;
                    initialSunCount = reader.ReadInt32();
                    value.InitialSunCount = initialSunCount;
                    break;
                case 7:
                    if (value == null) {
                        global::BravoNor.Engine.Utilities.PlayerParameters created;
                        created = new global::BravoNor.Engine.Utilities.PlayerParameters();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    bool shuffleDeckAtStartOfGame;
                    shuffleDeckAtStartOfGame = reader.ReadBoolean();
                    value.ShuffleDeckAtStartOfGame = shuffleDeckAtStartOfGame;
                    break;
                case 8:
                    if (value == null) {
                        global::BravoNor.Engine.Utilities.PlayerParameters created;
                        created = new global::BravoNor.Engine.Utilities.PlayerParameters();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    bool shuffleSuperpowerPoolAtStartOfGame;
                    shuffleSuperpowerPoolAtStartOfGame = reader.ReadBoolean();
                    value.ShuffleSuperpowerPoolAtStartOfGame = shuffleSuperpowerPoolAtStartOfGame;
                    break;
                case 9:
                    if (value == null) {
                        global::BravoNor.Engine.Utilities.PlayerParameters created;
                        created = new global::BravoNor.Engine.Utilities.PlayerParameters();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    bool mulliganAtStartOfGame;
                    mulliganAtStartOfGame = reader.ReadBoolean();
                    value.MulliganAtStartOfGame = mulliganAtStartOfGame;
                    break;
                case 10:
                    if (value == null) {
                        global::BravoNor.Engine.Utilities.PlayerParameters created;
                        created = new global::BravoNor.Engine.Utilities.PlayerParameters();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    int maxHandSize;
                    maxHandSize = reader.ReadInt32();
                    value.MaxHandSize = maxHandSize;
                    break;
                case 11:
                    if (value == null) {
                        global::BravoNor.Engine.Utilities.PlayerParameters created;
                        created = new global::BravoNor.Engine.Utilities.PlayerParameters();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    int initialHealth;
                    initialHealth = reader.ReadInt32();
                    value.InitialHealth = initialHealth;
                    break;
                case 12:
                    if (value == null) {
                        global::BravoNor.Engine.Utilities.PlayerParameters created;
                        created = new global::BravoNor.Engine.Utilities.PlayerParameters();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    int superBlockChance;
                    superBlockChance = reader.ReadInt32();
                    value.SuperBlockChance = superBlockChance;
                    break;
                case 13:
                    if (value == null) {
                        global::BravoNor.Engine.Utilities.PlayerParameters created;
                        created = new global::BravoNor.Engine.Utilities.PlayerParameters();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    int superBlockHealthThreshold;
                    superBlockHealthThreshold = reader.ReadInt32();
                    value.SuperBlockHealthThreshold = superBlockHealthThreshold;
                    break;
                case 14:
                    if (value == null) {
                        global::BravoNor.Engine.Utilities.PlayerParameters created;
                        created = new global::BravoNor.Engine.Utilities.PlayerParameters();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    int blockMeterMax;
                    blockMeterMax = reader.ReadInt32();
                    value.BlockMeterMax = blockMeterMax;
                    break;
                case 15:
                    if (value == null) {
                        global::BravoNor.Engine.Utilities.PlayerParameters created;
                        created = new global::BravoNor.Engine.Utilities.PlayerParameters();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    // The existing table is handed to the nested Read so its fields can be merged
                    // instead of replaced, and only a non-null result is stored back on the
                    // object.
                    global::BravoNor.Engine.Components.SuperBlockTable currentTable = value.SuperBlockTable;
                    global::ProtoBuf.SubItemToken token;
                    // StartSubItem reads the length prefix and limits the reader to that many
                    // bytes, so the nested Read's ReadFieldHeader returns 0 at the table's end.
                    // EndSubItem then checks the position and restores the outer limit.
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::BravoNor.Engine.Components.SuperBlockTable readTable;
                    readTable = Read(currentTable, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    global::BravoNor.Engine.Components.SuperBlockTable table;
                    table = readTable;
                    if (table != null) {
                        value.SuperBlockTable = table;
                    }
                    break;
                default:
                    if (value == null) {
                        global::BravoNor.Engine.Utilities.PlayerParameters created;
                        created = new global::BravoNor.Engine.Utilities.PlayerParameters();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    // Unknown field numbers are consumed according to their wire type and
                    // discarded, so a sender with extra fields does not break this reader.
                    reader.SkipField();
                    break;
            }
            // An empty message or sub-item yields no field headers at all, so this final check
            // still returns a new default instance instead of null.
            if (value == null) {
                global::BravoNor.Engine.Utilities.PlayerParameters created;
                created = new global::BravoNor.Engine.Utilities.PlayerParameters();
                global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                value = created;
            }
            return value;
        }
        /// <summary>
        /// Writes the selection as field 1 only when it is present, so a request with no selection
        /// serialises to zero bytes.
        /// </summary>
        private static void Write(global::BravoNor.Engine.Dtos.JoinRequestDto value, global::ProtoBuf.ProtoWriter writer) {
            if (((object)value).GetType() != typeof(global::BravoNor.Engine.Dtos.JoinRequestDto)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.JoinRequestDto), ((object)value).GetType());
            global::BravoNor.Engine.Dtos.PlayerSelectionData selectionData = value.SelectionData;
            if (selectionData != null) {
                // Field 1 as length-delimited gives the tag (1 << 3) | 2 = 10, or 0x0A, followed
                // by the byte length of the nested selection message.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token;
                token = global::ProtoBuf.ProtoWriter.StartSubItem((object)selectionData, writer);
                // Hands off to the PlayerSelectionData overload further down, which writes its
                // strings, faction and deck entries inside this framed region.
                Write(selectionData, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        /// <summary>
        /// Only field 1 is understood and everything else is skipped. A missing field 1 leaves
        /// SelectionData as the object already had it.
        /// </summary>
        private static global::BravoNor.Engine.Dtos.JoinRequestDto Read(global::BravoNor.Engine.Dtos.JoinRequestDto value, global::ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
                case 1:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.JoinRequestDto created;
                        created = new global::BravoNor.Engine.Dtos.JoinRequestDto();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    // Passing the current selection lets repeated field 1 records merge into one
                    // object, so two partial selections in the stream combine field by field.
                    global::BravoNor.Engine.Dtos.PlayerSelectionData currentData = value.SelectionData;
                    global::ProtoBuf.SubItemToken token;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::BravoNor.Engine.Dtos.PlayerSelectionData readData;
                    readData = Read(currentData, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    global::BravoNor.Engine.Dtos.PlayerSelectionData selectionData;
                    selectionData = readData;
                    if (selectionData != null) {
                        value.SelectionData = selectionData;
                    }
                    break;
                default:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.JoinRequestDto created;
                        created = new global::BravoNor.Engine.Dtos.JoinRequestDto();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    reader.SkipField();
                    break;
            }
            // An empty request body has no headers, so a request with no selection gets its object
            // here.
            if (value == null) {
                global::BravoNor.Engine.Dtos.JoinRequestDto created;
                created = new global::BravoNor.Engine.Dtos.JoinRequestDto();
                global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                value = created;
            }
            return value;
        }
        /// <summary>
        /// Writes the string in field 1 only when it is set, writes both wait estimates every time,
        /// and writes the opponent's selection as a nested message in field 4 when it is present.
        /// </summary>
        private static void Write(global::BravoNor.Engine.Dtos.JoinResponseDto value, global::ProtoBuf.ProtoWriter writer) {
            if (((object)value).GetType() != typeof(global::BravoNor.Engine.Dtos.JoinResponseDto)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.JoinResponseDto), ((object)value).GetType());
            string ticket = value.Ticket;
            // A null string is left out rather than written as empty, while an empty string is
            // still sent as the tag plus a zero length byte.
            if (ticket != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(ticket, writer);
            }
            // Int64 values are plain varints: a wait of 300 seconds becomes 0xAC 0x02 after the
            // tag 0x10 (300 has low seven bits 44 plus a continuation bit, then 2). Any negative
            // value takes ten bytes.
            long estimatedWaitTimeInSeconds = value.EstimatedWaitTimeInSeconds;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(estimatedWaitTimeInSeconds, writer);
            long otherEstimatedWaitTimeInSeconds = value.OtherEstimatedWaitTimeInSeconds;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(otherEstimatedWaitTimeInSeconds, writer);
            global::BravoNor.Engine.Dtos.PlayerSelectionData opponentSelectionData = value.OpponentSelectionData;
            if (opponentSelectionData != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token;
                token = global::ProtoBuf.ProtoWriter.StartSubItem((object)opponentSelectionData, writer);
                Write(opponentSelectionData, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        /// <summary>
        /// Reads fields in any order. Strings and nested selections already on the object survive
        /// unless the stream carries a replacement, while each wait estimate is overwritten
        /// whenever its field appears.
        /// </summary>
        private static global::BravoNor.Engine.Dtos.JoinResponseDto Read(global::BravoNor.Engine.Dtos.JoinResponseDto value, global::ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
                case 1:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.JoinResponseDto created;
                        created = new global::BravoNor.Engine.Dtos.JoinResponseDto();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    string ticket;
                    ticket = reader.ReadString();
                    // ReadString returns a string for every length, including zero, so an empty
                    // string on the wire still replaces an existing value; the check only guards
                    // the assignment.
                    if (ticket != null) {
                        value.Ticket = ticket;
                    }
                    break;
                case 2:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.JoinResponseDto created;
                        created = new global::BravoNor.Engine.Dtos.JoinResponseDto();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    long estimatedWaitTimeInSeconds;
                    // ReadInt64 takes the full 64-bit varint, so negative values that the writer
                    // sends as ten bytes come back intact.
                    estimatedWaitTimeInSeconds = reader.ReadInt64();
                    value.EstimatedWaitTimeInSeconds = estimatedWaitTimeInSeconds;
                    break;
                case 3:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.JoinResponseDto created;
                        created = new global::BravoNor.Engine.Dtos.JoinResponseDto();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    long otherEstimatedWaitTimeInSeconds;
                    otherEstimatedWaitTimeInSeconds = reader.ReadInt64();
                    value.OtherEstimatedWaitTimeInSeconds = otherEstimatedWaitTimeInSeconds;
                    break;
                case 4:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.JoinResponseDto created;
                        created = new global::BravoNor.Engine.Dtos.JoinResponseDto();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    // The opponent's selection is read through the same PlayerSelectionData
                    // overload as the request's selection, merging into any selection already
                    // present.
                    global::BravoNor.Engine.Dtos.PlayerSelectionData currentData = value.OpponentSelectionData;
                    global::ProtoBuf.SubItemToken token;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::BravoNor.Engine.Dtos.PlayerSelectionData readData;
                    readData = Read(currentData, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    global::BravoNor.Engine.Dtos.PlayerSelectionData opponentSelectionData;
                    opponentSelectionData = readData;
                    if (opponentSelectionData != null) {
                        value.OpponentSelectionData = opponentSelectionData;
                    }
                    break;
                default:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.JoinResponseDto created;
                        created = new global::BravoNor.Engine.Dtos.JoinResponseDto();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    reader.SkipField();
                    break;
            }
            if (value == null) {
                global::BravoNor.Engine.Dtos.JoinResponseDto created;
                created = new global::BravoNor.Engine.Dtos.JoinResponseDto();
                global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                value = created;
            }
            return value;
        }
        /// <summary>
        /// Writes four identifier strings, the faction, a hero asset string and the deck map. The
        /// strings are optional, the faction is always present, and each deck entry becomes its own
        /// field 7 record.
        /// </summary>
        private static void Write(global::BravoNor.Engine.Dtos.PlayerSelectionData value, global::ProtoBuf.ProtoWriter writer) {
            if (((object)value).GetType() != typeof(global::BravoNor.Engine.Dtos.PlayerSelectionData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.PlayerSelectionData), ((object)value).GetType());
            // Strings are sent as UTF-8 bytes after a length varint, so a five-character ASCII
            // identifier takes seven bytes in all: the tag 0x0A, the length 0x05 and the five
            // bytes.
            string playerId = value.PlayerId;
            if (playerId != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(playerId, writer);
            }
            string deckId = value.DeckId;
            if (deckId != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(deckId, writer);
            }
            string deckName = value.DeckName;
            if (deckName != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(deckName, writer);
            }
            string heroId = value.HeroId;
            if (heroId != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(heroId, writer);
            }
            // Uses the same mapping as the settings writer: Plant 0, Zombie 1, Shared 2, and
            // anything else throws. Field 5 as Varint is the tag 0x28.
            global::BravoNor.Engine.FactionType faction = value.Faction;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            switch(faction) {
                case global::BravoNor.Engine.FactionType.Plant:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case global::BravoNor.Engine.FactionType.Zombie:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::BravoNor.Engine.FactionType.Shared:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)faction);
                    break;
            }
            string heroAssetId = value.HeroAssetId;
            if (heroAssetId != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(heroAssetId, writer);
            }
            // The map is written as a repeated field, not one block: a deck with three keys
            // produces three field 7 sub-messages, each tagged 0x3A. An empty but non-null map
            // writes nothing, so the reader cannot tell it apart from a null one.
            global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, int>> deck = value.Deck;
            if (deck != null) {
                global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, int>> entries;
                entries = deck;
                // Entries come out in the dictionary's enumeration order. The reader does not
                // depend on that order, since it adds each entry by key.
                foreach (global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<int, int>> entry in entries) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token;
                    // No instance is supplied here because each entry is a KeyValuePair struct.
                    // The KeyValuePair overload then writes the entry inside this frame.
                    token = global::ProtoBuf.ProtoWriter.StartSubItem((object)null, writer);
                    Write(entry, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        /// <summary>
        /// Like the other readers, this merges into value or a new instance. The faction local
        /// plays the same role as in the settings reader, and the deck field is read as a run of
        /// consecutive entries.
        /// </summary>
        private static global::BravoNor.Engine.Dtos.PlayerSelectionData Read(global::BravoNor.Engine.Dtos.PlayerSelectionData value, global::ProtoBuf.ProtoReader reader) {
            global::BravoNor.Engine.FactionType faction = default(global::BravoNor.Engine.FactionType);
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
                case 1:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.PlayerSelectionData created;
                        created = new global::BravoNor.Engine.Dtos.PlayerSelectionData();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    string playerId;
                    playerId = reader.ReadString();
                    if (playerId != null) {
                        value.PlayerId = playerId;
                    }
                    break;
                case 2:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.PlayerSelectionData created;
                        created = new global::BravoNor.Engine.Dtos.PlayerSelectionData();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    string deckId;
                    deckId = reader.ReadString();
                    if (deckId != null) {
                        value.DeckId = deckId;
                    }
                    break;
                case 3:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.PlayerSelectionData created;
                        created = new global::BravoNor.Engine.Dtos.PlayerSelectionData();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    string deckName;
                    deckName = reader.ReadString();
                    if (deckName != null) {
                        value.DeckName = deckName;
                    }
                    break;
                case 4:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.PlayerSelectionData created;
                        created = new global::BravoNor.Engine.Dtos.PlayerSelectionData();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    string heroId;
                    heroId = reader.ReadString();
                    if (heroId != null) {
                        value.HeroId = heroId;
                    }
                    break;
                case 5:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.PlayerSelectionData created;
                        created = new global::BravoNor.Engine.Dtos.PlayerSelectionData();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    // Uses the same number-to-faction mapping as the settings reader. An unknown
                    // number throws and leaves the object's faction unchanged.
                    int factionNumber;
                    factionNumber = reader.ReadInt32();
                    switch(factionNumber) {
                        case (int)global::BravoNor.Engine.FactionType.Plant:
                            faction = global::BravoNor.Engine.FactionType.Plant;
                            break;
                        case (int)global::BravoNor.Engine.FactionType.Zombie:
                            faction = global::BravoNor.Engine.FactionType.Zombie;
                            break;
                        case (int)global::BravoNor.Engine.FactionType.Shared:
                            faction = global::BravoNor.Engine.FactionType.Shared;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(global::BravoNor.Engine.FactionType), factionNumber);
                            break;
                    }
                    global::BravoNor.Engine.FactionType readFaction;
                    readFaction = faction;
                    value.Faction = readFaction;
                    break;
                case 6:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.PlayerSelectionData created;
                        created = new global::BravoNor.Engine.Dtos.PlayerSelectionData();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    string heroAssetId;
                    heroAssetId = reader.ReadString();
                    if (heroAssetId != null) {
                        value.HeroAssetId = heroAssetId;
                    }
                    break;
                case 7:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.PlayerSelectionData created;
                        created = new global::BravoNor.Engine.Dtos.PlayerSelectionData();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    // Entries are added to the object's own map when it has one, so deck data
                    // merges with what it already held. A new dictionary is built only when the
                    // property is null.
                    global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, int>> deck = value.Deck;
                    global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, int>> originalDeck = deck;
                    if (deck == null) {
                        deck = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, int>>();
                    }
                    // FieldNumber is the number of the header just read, 7 here.
                    // TryReadFieldHeader consumes the next header only if it has this same number,
                    // so a run of adjacent field 7 records is read in one pass. A later, separate
                    // run re-enters this case and keeps adding to the same map.
                    int deckFieldNumber = reader.FieldNumber;
                    do {
                        global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, int>> target = deck;
                        global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<int, int>> emptyEntry;
                        // Each entry starts from a default pair with a null key and a null inner
                        // map, so nothing from the previous entry carries into the next.
                        emptyEntry = default(global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<int, int>>);
                        global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<int, int>> entry;
                        entry = emptyEntry;
                        global::ProtoBuf.SubItemToken token;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<int, int>> readEntry;
                        readEntry = Read(entry, reader);
                        // EndSubItem must come before the next TryReadFieldHeader so the reader is
                        // back at the map level. The decoded pair is then added through the
                        // collection interface, where Dictionary throws ArgumentException on a key
                        // already present (for example, a key repeated across two field 7 records)
                        // and ArgumentNullException on a null key.
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<int, int>>>)target).Add(readEntry);
                    }
                    while (reader.TryReadFieldHeader(deckFieldNumber));
                    global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, int>> newDeck;
                    // When the map was created here, it is stored on the object. When the object's
                    // own map was filled in place, the property already points to it and no
                    // assignment is made.
                    newDeck = originalDeck == deck ? null : deck;
                    if (newDeck != null) {
                        value.Deck = newDeck;
                    }
                    break;
                default:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.PlayerSelectionData created;
                        created = new global::BravoNor.Engine.Dtos.PlayerSelectionData();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    reader.SkipField();
                    break;
            }
            if (value == null) {
                global::BravoNor.Engine.Dtos.PlayerSelectionData created;
                created = new global::BravoNor.Engine.Dtos.PlayerSelectionData();
                global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                value = created;
            }
            return value;
        }
        /// <summary>
        /// Writes the two strings and the raw payload bytes, each only when it is not null, so an
        /// envelope with nothing set serialises to zero bytes.
        /// </summary>
        private static void Write(global::BravoNor.Engine.Dtos.PvpEnvelopeMessage value, global::ProtoBuf.ProtoWriter writer) {
            if (((object)value).GetType() != typeof(global::BravoNor.Engine.Dtos.PvpEnvelopeMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.PvpEnvelopeMessage), ((object)value).GetType());
            string type = value.Type;
            if (type != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(type, writer);
            }
            string dataType = value.DataType;
            if (dataType != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(dataType, writer);
            }
            // The payload bytes are copied as they are after a length prefix: a five-byte payload
            // becomes the tag 0x1A, the length 0x05, then the five bytes.
            byte[] data = value.Data;
            if (data != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteBytes(data, writer);
            }
        }
        /// <summary>
        /// Merges into value or a new envelope. Strings replace earlier values whenever their field
        /// appears, while payload bytes accumulate.
        /// </summary>
        private static global::BravoNor.Engine.Dtos.PvpEnvelopeMessage Read(global::BravoNor.Engine.Dtos.PvpEnvelopeMessage value, global::ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
                case 1:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.PvpEnvelopeMessage created;
                        created = new global::BravoNor.Engine.Dtos.PvpEnvelopeMessage();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    string type;
                    type = reader.ReadString();
                    if (type != null) {
                        value.Type = type;
                    }
                    break;
                case 2:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.PvpEnvelopeMessage created;
                        created = new global::BravoNor.Engine.Dtos.PvpEnvelopeMessage();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    string dataType;
                    dataType = reader.ReadString();
                    if (dataType != null) {
                        value.DataType = dataType;
                    }
                    break;
                case 3:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.PvpEnvelopeMessage created;
                        created = new global::BravoNor.Engine.Dtos.PvpEnvelopeMessage();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    byte[] data;
                    // AppendBytes joins the new bytes onto any array already in Data, so repeated
                    // field 3 records, or a Data array already set on the passed-in object, are
                    // concatenated: three existing bytes plus two on the wire give a five-byte
                    // array. A zero-length field keeps the existing bytes, or yields an empty
                    // array when there were none.
                    data = global::ProtoBuf.ProtoReader.AppendBytes(value.Data, reader);
                    if (data != null) {
                        value.Data = data;
                    }
                    break;
                default:
                    if (value == null) {
                        global::BravoNor.Engine.Dtos.PvpEnvelopeMessage created;
                        created = new global::BravoNor.Engine.Dtos.PvpEnvelopeMessage();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        value = created;
                    }
                    reader.SkipField();
                    break;
            }
            // An envelope with no fields still comes back as a new empty object, with Type,
            // DataType and Data left at their constructor values.
            if (value == null) {
                global::BravoNor.Engine.Dtos.PvpEnvelopeMessage created;
                created = new global::BravoNor.Engine.Dtos.PvpEnvelopeMessage();
                global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                value = created;
            }
            return value;
        }
    }
#pragma warning restore CS0168, CS0169, CS3021, IDE0079, IDE1006
