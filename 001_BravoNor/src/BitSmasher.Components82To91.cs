/*
 * Converts a set of game component types to and from the protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader, with one Write and one Read per type (only Write for
 * Subtypes). Each Write first rejects any runtime type other than the exact declared one, then
 * emits fields in ascending field-number order: scalars always, strings, types and nested objects
 * only when non-null, and lists as one entry per item. Each Read loops over field headers until
 * the reader reports the end of the current message. It creates the target object only when it
 * first needs one, registers it with the reader, skips fields it does not know, and never returns
 * null. Nested messages and entity queries go through the Write and Read overloads for their own
 * types in this partial class, wrapped in a StartSubItem/EndSubItem pair whose token must be
 * handed back to the matching end call.
 */
#pragma warning disable CS1591

#pragma warning disable CS0612

#pragma warning disable CS1573

#pragma warning disable CS1591
public sealed partial class BitSmasher : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes a TurnCounter as a single varint field 1 holding Count.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.TurnCounter obj, global::ProtoBuf.ProtoWriter dest)
    {
        // The comparison is on the exact runtime type, so an instance of a derived class is
        // rejected rather than written with only the base fields; every Write in this class begins
        // with this same guard.
        if ((object)(obj.GetType()) != typeof(global::BravoNor.Engine.Components.TurnCounter)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TurnCounter), obj.GetType());
        int count = obj.Count;
        // The field is written even when Count is zero, so a reader always sees field 1 for a
        // TurnCounter written here.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(count, dest);
    }
    /// <summary>
    /// Fills obj if one is passed in, or builds a new TurnCounter otherwise. Every Read in this
    /// class follows the same loop: ReadFieldHeader returns a positive field number for each field
    /// and zero or less once the current message or sub-item ends, which stops the loop.
    /// </summary>
    private static global::BravoNor.Engine.Components.TurnCounter Read(global::BravoNor.Engine.Components.TurnCounter obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    // The object is created lazily and handed to NoteObject straight away, before
                    // its value is read, so the reader knows about the instance as soon as it
                    // exists.
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.TurnCounter(), source);
                    int i = source.ReadInt32();
                    obj.Count = i;
                    break;
                // Unknown field numbers are consumed with SkipField rather than rejected, so data
                // that carries extra fields still reads, and the extra values are dropped.
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.TurnCounter(), source);
                    source.SkipField();
                    break;
            }
        }
        // If the message had no fields at all, obj is still null here, so a default-constructed
        // instance is created and returned; callers never get null back.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.TurnCounter(), source);
        return obj;
    }
    /// <summary>
    /// Writes the Entities list as repeated field 1, with each entity as its own length-delimited
    /// nested message.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.EffectEntitiesDescriptor obj, global::ProtoBuf.ProtoWriter dest)
    {
        if ((object)(obj.GetType()) != typeof(global::BravoNor.Engine.Components.EffectEntitiesDescriptor)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.EffectEntitiesDescriptor), obj.GetType());
        System.Collections.Generic.List<global::BravoNor.Engine.Entity> tmpEntities = obj.Entities;
        // A null list writes nothing, and so does an empty one, so a reader cannot tell the two
        // apart; Read leaves Entities untouched in both cases.
        if (tmpEntities != null)
        {
            // The list's struct enumerator is used directly and disposed in the finally block, so
            // it is released even if writing an entity throws.
            System.Collections.Generic.List<global::BravoNor.Engine.Entity>.Enumerator en = tmpEntities.GetEnumerator();
            try
            {
                while (en.MoveNext())
                {
                    global::BravoNor.Engine.Entity subItem = en.Current;
                    // Each item gets its own field header, so a list of three entities becomes
                    // three separate field 1 entries rather than one packed block.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    // The token returned here must be passed to EndSubItem after the nested Write
                    // finishes; that pairing lets the writer close off this entity's
                    // length-delimited block.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(subItem, dest);
                    Write(subItem, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            finally
            {
                en.Dispose();
            }
        }
    }
    /// <summary>
    /// Reads repeated field 1 entries into Entities, appending each decoded entity.
    /// </summary>
    private static global::BravoNor.Engine.Components.EffectEntitiesDescriptor Read(global::BravoNor.Engine.Components.EffectEntitiesDescriptor obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.EffectEntitiesDescriptor(), source);
                    // The existing list is reused when there is one, so reading into an object
                    // that already holds entities appends to them rather than replacing them.
                    var tmpEntities = obj.Entities;
                    var oldEntities = tmpEntities;
                    if (tmpEntities == null) tmpEntities = new System.Collections.Generic.List<global::BravoNor.Engine.Entity>();
                    // The current field number is remembered so the loop below keeps consuming
                    // entries only while the next header carries the same number.
                    int fieldNum = source.FieldNumber;
                    do
                    {
                        var tmp2 = tmpEntities;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The null argument, cast to Entity, selects the Entity overload and makes
                        // it build a fresh entity for each entry instead of merging into a
                        // previous one.
                        var tmp = Read((global::BravoNor.Engine.Entity)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        tmp2.Add(tmp);
                    }
                    while (source.TryReadFieldHeader(fieldNum));
                    // The property is assigned only when a new list was created. For example, if
                    // Entities was null, tmpEntities is a new list, the two references differ and
                    // the new list is stored; if Entities already existed, they are the same and
                    // nothing is reassigned.
                    oldEntities = oldEntities == tmpEntities ? null : tmpEntities;
                    if (oldEntities != null) obj.Entities = oldEntities;
                    break;
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.EffectEntitiesDescriptor(), source);
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.EffectEntitiesDescriptor(), source);
        return obj;
    }
    /// <summary>
    /// Writes CardGuid, LaneIndex and Executed as fields 1 to 3, all unconditionally, so default
    /// values still appear on the wire.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.ScriptedPlay obj, global::ProtoBuf.ProtoWriter dest)
    {
        if ((object)(obj.GetType()) != typeof(global::BravoNor.Engine.Components.ScriptedPlay)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.ScriptedPlay), obj.GetType());
        int cardGuid = obj.CardGuid;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(cardGuid, dest);
        int laneIndex = obj.LaneIndex;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(laneIndex, dest);
        bool executed = obj.Executed;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        // The bool goes out as a varint under WireType.Variant, the same wire type as the integer
        // fields.
        global::ProtoBuf.ProtoWriter.WriteBoolean(executed, dest);
    }
    /// <summary>
    /// Each case assigns exactly one property, so fields absent from the data keep whatever value
    /// obj already had, or the constructor's value for a new instance.
    /// </summary>
    private static global::BravoNor.Engine.Components.ScriptedPlay Read(global::BravoNor.Engine.Components.ScriptedPlay obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.ScriptedPlay(), source);
                    int i = source.ReadInt32();
                    obj.CardGuid = i;
                    break;
                case 2:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.ScriptedPlay(), source);
                    int tmp = source.ReadInt32();
                    obj.LaneIndex = tmp;
                    break;
                case 3:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.ScriptedPlay(), source);
                    bool tmp2 = source.ReadBoolean();
                    obj.Executed = tmp2;
                    break;
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.ScriptedPlay(), source);
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.ScriptedPlay(), source);
        return obj;
    }
    /// <summary>
    /// Writes ScriptedPlayEntities as repeated field 1, followed by TurnNumber, ContinuePlaying and
    /// PlayDuringSurprise as fields 2 to 4.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.OrderedScriptedPlays obj, global::ProtoBuf.ProtoWriter dest)
    {
        if ((object)(obj.GetType()) != typeof(global::BravoNor.Engine.Components.OrderedScriptedPlays)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.OrderedScriptedPlays), obj.GetType());
        System.Collections.Generic.List<int> tmpScriptedPlayEntities = obj.ScriptedPlayEntities;
        if (tmpScriptedPlayEntities != null)
        {
            System.Collections.Generic.List<int>.Enumerator en = tmpScriptedPlayEntities.GetEnumerator();
            try
            {
                while (en.MoveNext())
                {
                    int item = en.Current;
                    // Each integer is written unpacked, with its own header. For example, a list
                    // holding 4 and 9 becomes header 1 with varint 4 and then header 1 with varint
                    // 9.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(item, dest);
                }
            }
            finally
            {
                en.Dispose();
            }
        }
        // These three scalar fields are written even when the list is null, so they never depend
        // on the list's state.
        int turnNumber = obj.TurnNumber;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(turnNumber, dest);
        bool continuePlaying = obj.ContinuePlaying;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(continuePlaying, dest);
        bool playDuringSurprise = obj.PlayDuringSurprise;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(playDuringSurprise, dest);
    }
    /// <summary>
    /// Fills obj from the four fields; the list case accepts both the packed and the unpacked form
    /// of field 1.
    /// </summary>
    private static global::BravoNor.Engine.Components.OrderedScriptedPlays Read(global::BravoNor.Engine.Components.OrderedScriptedPlays obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.OrderedScriptedPlays(), source);
                    // As with Entities above, an existing list is appended to and a new list is
                    // created only when the property is null.
                    var tmpScriptedPlayEntities = obj.ScriptedPlayEntities;
                    var oldScriptedPlayEntities = tmpScriptedPlayEntities;
                    if (tmpScriptedPlayEntities == null) tmpScriptedPlayEntities = new System.Collections.Generic.List<int>();
                    // WireType.String on a repeated integer field means the packed form: one
                    // length-delimited block holding many varints back to back.
                    if (source.WireType == global::ProtoBuf.WireType.String)
                    {
                        // Inside the packed block, HasSubValue keeps returning true until the
                        // block's bytes are used up, and each pass adds one varint to the list.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) tmpScriptedPlayEntities.Add(source.ReadInt32());
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    }
                    else
                    {
                        // Unpacked form, which is what Write above produces: one varint per
                        // header, consumed while consecutive headers carry the same field number.
                        int fieldNum = source.FieldNumber;
                        do
                        {
                            var tmp = source.ReadInt32();
                            tmpScriptedPlayEntities.Add(tmp);
                        } while (source.TryReadFieldHeader(fieldNum));
                    }
                    // The list is written back to the property only if it was newly created here,
                    // so an existing list keeps its identity.
                    oldScriptedPlayEntities = oldScriptedPlayEntities == tmpScriptedPlayEntities ? null : tmpScriptedPlayEntities;
                    if (oldScriptedPlayEntities != null) obj.ScriptedPlayEntities = oldScriptedPlayEntities;
                    break;
                case 2:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.OrderedScriptedPlays(), source);
                    int tmp2 = source.ReadInt32();
                    obj.TurnNumber = tmp2;
                    break;
                case 3:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.OrderedScriptedPlays(), source);
                    bool tmp3 = source.ReadBoolean();
                    obj.ContinuePlaying = tmp3;
                    break;
                case 4:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.OrderedScriptedPlays(), source);
                    bool tmp4 = source.ReadBoolean();
                    obj.PlayDuringSurprise = tmp4;
                    break;
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.OrderedScriptedPlays(), source);
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.OrderedScriptedPlays(), source);
        return obj;
    }
    /// <summary>
    /// Writes Rarity.Value as field 1 through an explicit table from enum member to wire number,
    /// not a numeric cast, so the wire numbers 0 to 3 stay fixed even if the members' underlying
    /// values change.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Rarity obj, global::ProtoBuf.ProtoWriter dest)
    {
        if ((object)(obj.GetType()) != typeof(global::BravoNor.Engine.Components.Rarity)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Rarity), obj.GetType());
        var rarityValue = obj.Value;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch (rarityValue)
        {
            case global::BravoNor.Engine.Components.RarityValue.ChampionRarity:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            case global::BravoNor.Engine.Components.RarityValue.OwnedRarity:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            case global::BravoNor.Engine.Components.RarityValue.NewRarity:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            case global::BravoNor.Engine.Components.RarityValue.TokenRarity:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                break;
            default:
                // Any value outside the four listed members, such as a number cast into the enum,
                // makes ThrowEnumException fail the write instead of sending an unmapped number.
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, rarityValue);
                break;
        }
    }
    /// <summary>
    /// Reads field 1 and turns the wire number back into a RarityValue with the inverse of the
    /// table in Write.
    /// </summary>
    private static global::BravoNor.Engine.Components.Rarity Read(global::BravoNor.Engine.Components.Rarity obj, global::ProtoBuf.ProtoReader source)
    {
        // tmpValue is assigned only inside the field 1 case, so Value is set only when that field
        // is present; otherwise it keeps the object's existing value.
        global::BravoNor.Engine.Components.RarityValue tmpValue = default;
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.Rarity(), source);
                    int tmp = source.ReadInt32();
                    // Inverse mapping: for example, wire value 2 becomes NewRarity and 3 becomes
                    // TokenRarity; any other number throws through ThrowEnumException rather than
                    // storing an undefined enum value.
                    switch (tmp)
                    {
                        case 0:
                            tmpValue = global::BravoNor.Engine.Components.RarityValue.ChampionRarity;
                            break;
                        case 1:
                            tmpValue = global::BravoNor.Engine.Components.RarityValue.OwnedRarity;
                            break;
                        case 2:
                            tmpValue = global::BravoNor.Engine.Components.RarityValue.NewRarity;
                            break;
                        case 3:
                            tmpValue = global::BravoNor.Engine.Components.RarityValue.TokenRarity;
                            break;
                        default:
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.RarityValue), tmp);
                            break;
                    }
                    obj.Value = tmpValue;
                    break;
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.Rarity(), source);
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.Rarity(), source);
        return obj;
    }
    /// <summary>
    /// Writes TurnNumber, LaneIndex, LaneType and AssetId as fields 1 to 4; the first three are
    /// always written.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.CreateLane obj, global::ProtoBuf.ProtoWriter dest)
    {
        if ((object)(obj.GetType()) != typeof(global::BravoNor.Engine.Components.CreateLane)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.CreateLane), obj.GetType());
        int turnNumber = obj.TurnNumber;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(turnNumber, dest);
        int laneIndex = obj.LaneIndex;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(laneIndex, dest);
        var laneType = obj.LaneType;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        // LaneType uses the same explicit member-to-number table as Rarity: Ground 0, Air 1,
        // Underwater 2, Underground 3, with any other value rejected.
        switch (laneType)
        {
            case global::BravoNor.Engine.Components.LaneType.LaneTypeGround:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            case global::BravoNor.Engine.Components.LaneType.LaneTypeAir:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            case global::BravoNor.Engine.Components.LaneType.LaneTypeUnderwater:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            case global::BravoNor.Engine.Components.LaneType.LaneTypeUnderground:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, laneType);
                break;
        }
        // AssetId is optional on the wire: a null string writes no field 4, while an empty string
        // is still written.
        string assetId = obj.AssetId;
        if (assetId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(assetId, dest);
        }
    }
    /// <summary>
    /// Reads the four CreateLane fields, decoding field 3 through the inverse of the lane-type
    /// table.
    /// </summary>
    private static global::BravoNor.Engine.Components.CreateLane Read(global::BravoNor.Engine.Components.CreateLane obj, global::ProtoBuf.ProtoReader source)
    {
        global::BravoNor.Engine.Components.LaneType tmpLaneType = default;
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.CreateLane(), source);
                    int i = source.ReadInt32();
                    obj.TurnNumber = i;
                    break;
                case 2:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.CreateLane(), source);
                    int tmp = source.ReadInt32();
                    obj.LaneIndex = tmp;
                    break;
                case 3:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.CreateLane(), source);
                    int tmp2 = source.ReadInt32();
                    // Wire numbers 0 to 3 map back to the four lane types in the same order Write
                    // used, and any other number throws.
                    switch (tmp2)
                    {
                        case 0:
                            tmpLaneType = global::BravoNor.Engine.Components.LaneType.LaneTypeGround;
                            break;
                        case 1:
                            tmpLaneType = global::BravoNor.Engine.Components.LaneType.LaneTypeAir;
                            break;
                        case 2:
                            tmpLaneType = global::BravoNor.Engine.Components.LaneType.LaneTypeUnderwater;
                            break;
                        case 3:
                            tmpLaneType = global::BravoNor.Engine.Components.LaneType.LaneTypeUnderground;
                            break;
                        default:
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.LaneType), tmp2);
                            break;
                    }
                    obj.LaneType = tmpLaneType;
                    break;
                case 4:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.CreateLane(), source);
                    string tmp3 = source.ReadString();
                    // The null check means AssetId is never overwritten with null; when field 4 is
                    // absent, the property keeps its existing or constructed value.
                    if (tmp3 != null) obj.AssetId = tmp3;
                    break;
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.CreateLane(), source);
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.CreateLane(), source);
        return obj;
    }
    /// <summary>
    /// Writes AbilityGroupId as the single varint field 1, always present.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.EffectEntityGrouping obj, global::ProtoBuf.ProtoWriter dest)
    {
        if ((object)(obj.GetType()) != typeof(global::BravoNor.Engine.Components.EffectEntityGrouping)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.EffectEntityGrouping), obj.GetType());
        int abilityGroupId = obj.AbilityGroupId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(abilityGroupId, dest);
    }
    /// <summary>
    /// Reads field 1 into AbilityGroupId and skips every other field.
    /// </summary>
    private static global::BravoNor.Engine.Components.EffectEntityGrouping Read(global::BravoNor.Engine.Components.EffectEntityGrouping obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.EffectEntityGrouping(), source);
                    int i = source.ReadInt32();
                    obj.AbilityGroupId = i;
                    break;
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.EffectEntityGrouping(), source);
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.EffectEntityGrouping(), source);
        return obj;
    }
    /// <summary>
    /// Writes CardGuid (field 1), an optional nested PlayerQuery (field 2) and TurnNumber (field
    /// 3).
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.MoveCardToTopOfDeck obj, global::ProtoBuf.ProtoWriter dest)
    {
        if ((object)(obj.GetType()) != typeof(global::BravoNor.Engine.Components.MoveCardToTopOfDeck)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.MoveCardToTopOfDeck), obj.GetType());
        int cardGuid = obj.CardGuid;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(cardGuid, dest);
        global::BravoNor.Engine.EntityQuery playerQuery = obj.PlayerQuery;
        // PlayerQuery is written as a length-delimited sub-message through the EntityQuery Write
        // overload, and only when it is non-null.
        if (playerQuery != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(playerQuery, dest);
            Write(playerQuery, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        int turnNumber = obj.TurnNumber;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(turnNumber, dest);
    }
    /// <summary>
    /// Reads the three MoveCardToTopOfDeck fields; field 2 is decoded into the existing PlayerQuery
    /// when there is one.
    /// </summary>
    private static global::BravoNor.Engine.Components.MoveCardToTopOfDeck Read(global::BravoNor.Engine.Components.MoveCardToTopOfDeck obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.MoveCardToTopOfDeck(), source);
                    int i = source.ReadInt32();
                    obj.CardGuid = i;
                    break;
                case 2:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.MoveCardToTopOfDeck(), source);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // Passing the current PlayerQuery lets the EntityQuery reader merge into it;
                    // when it is null, that reader builds a new one, since the Read methods here
                    // never return null.
                    var tmp = Read(obj.PlayerQuery, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // The property is assigned the result, which is the same object when a query
                    // was merged into and a new one when the property started as null.
                    if (tmp != null) obj.PlayerQuery = tmp;
                    break;
                case 3:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.MoveCardToTopOfDeck(), source);
                    int tmp2 = source.ReadInt32();
                    obj.TurnNumber = tmp2;
                    break;
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.MoveCardToTopOfDeck(), source);
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.MoveCardToTopOfDeck(), source);
        return obj;
    }
    /// <summary>
    /// Writes TurnNumber (field 1), FactionType as a System.Type (field 2) and CardToDrawId (field
    /// 3).
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.ForcedSuperblock obj, global::ProtoBuf.ProtoWriter dest)
    {
        if ((object)(obj.GetType()) != typeof(global::BravoNor.Engine.Components.ForcedSuperblock)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.ForcedSuperblock), obj.GetType());
        int turnNumber = obj.TurnNumber;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(turnNumber, dest);
        System.Type factionType = obj.FactionType;
        // A Type is written through WriteType as a length-delimited string and only when non-null;
        // reading it back depends on ReadType being able to resolve that string to a loaded type.
        if (factionType != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteType(factionType, dest);
        }
        int cardToDrawId = obj.CardToDrawId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(cardToDrawId, dest);
    }
    /// <summary>
    /// Reads the three ForcedSuperblock fields, turning field 2 back into a System.Type.
    /// </summary>
    private static global::BravoNor.Engine.Components.ForcedSuperblock Read(global::BravoNor.Engine.Components.ForcedSuperblock obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.ForcedSuperblock(), source);
                    int i = source.ReadInt32();
                    obj.TurnNumber = i;
                    break;
                case 2:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.ForcedSuperblock(), source);
                    System.Type tmp = source.ReadType();
                    // FactionType is set only when ReadType returns a type, so a null result
                    // leaves the existing value in place.
                    if (tmp != null) obj.FactionType = tmp;
                    break;
                case 3:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.ForcedSuperblock(), source);
                    int tmp2 = source.ReadInt32();
                    obj.CardToDrawId = tmp2;
                    break;
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.ForcedSuperblock(), source);
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.ForcedSuperblock(), source);
        return obj;
    }
    /// <summary>
    /// Writes SubtypeList in the same unpacked form as ScriptedPlayEntities: one varint field 1 per
    /// item, and nothing when the list is null or empty.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Subtypes obj, global::ProtoBuf.ProtoWriter dest)
    {
        if ((object)(obj.GetType()) != typeof(global::BravoNor.Engine.Components.Subtypes)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Subtypes), obj.GetType());
        System.Collections.Generic.List<int> tmpSubtypeList = obj.SubtypeList;
        if (tmpSubtypeList != null)
        {
            System.Collections.Generic.List<int>.Enumerator en = tmpSubtypeList.GetEnumerator();
            try
            {
                while (en.MoveNext())
                {
                    int item = en.Current;
                    // Each subtype number gets its own header. For example, a list holding 2, 2
                    // and 5 writes three field 1 entries, with duplicates kept and order
                    // preserved.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(item, dest);
                }
            }
            finally
            {
                en.Dispose();
            }
        }
    }
}
#pragma warning restore CS1591

#pragma warning restore CS0612

#pragma warning restore CS1573

#pragma warning restore CS1591
