/*
 * Writes and reads a family of card-effect descriptor types in the protobuf wire format, using
 * protobuf-net's ProtoWriter and ProtoReader. The RemovableEffectDescriptor pair handles a
 * polymorphic base type. Its Write picks a field number from the runtime subtype and nests that
 * subtype's fields in a length-prefixed sub-item, and its Read turns the number back into an
 * instance of the matching type. Each concrete pair writes its properties under fixed field
 * numbers. It reads them back in a loop that creates the target object only when needed, skips
 * unknown fields and returns a fresh object when the message is empty. Field numbers and enum
 * codes must agree between each Write and its Read, because on the wire a value is identified only
 * by its field number.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
public sealed partial class BitSmasher : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Encodes a base-typed value by its runtime type. A BuffEffectDescriptor goes as field 1, a
    /// GrantAbilityEffectDescriptor as field 2 and a ModifySunCostEffectDescriptor as field 3. Each
    /// is wrapped in a length-delimited sub-message whose contents come from the Write overload for
    /// that type. An instance of exactly RemovableEffectDescriptor writes no field, and any other
    /// subtype throws. A new subtype therefore needs its own branch here and a case with the same
    /// number in Read.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.RemovableEffectDescriptor value, global::ProtoBuf.ProtoWriter dest)
    {
        // The type tests run in order and the first match wins, so a type that derived from one
        // tested earlier would be encoded under the earlier field number.
        if (value is global::BravoNor.Engine.Components.BuffEffectDescriptor tmp1)
        {
            // With field 1 and wire type String (length-delimited), the header is the single byte
            // (1 << 3) | 2 = 0x0A. Field 2 gives 0x12 and field 3 gives 0x1A.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            // StartSubItem opens a nested message whose length is known only after the subtype's
            // fields are written. The returned token must be handed to EndSubItem on the same
            // writer, which completes the length-prefixed item.
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            // tmp1 has the static type BuffEffectDescriptor, so overload resolution calls that
            // type's Write. The subtype's fields land inside the sub-item instead of being
            // dispatched through this method again.
            Write(tmp1, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (value is global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor tmp2)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(tmp2, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (value is global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor tmp3)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(tmp3, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (value.GetType() != typeof(global::BravoNor.Engine.Components.RemovableEffectDescriptor)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.RemovableEffectDescriptor), value.GetType()); }
    }
    /// <summary>
    /// Rebuilds a base-typed value from the subtype field that Write produced. The incoming value
    /// may be null. If a value exists but is not the type that the field announces, a new instance
    /// of the announced type is created and the existing value is merged into it. The loop ends
    /// when ReadFieldHeader returns 0, which marks the end of the current message or sub-item.
    /// </summary>
    private static global::BravoNor.Engine.Components.RemovableEffectDescriptor Read(global::BravoNor.Engine.Components.RemovableEffectDescriptor value, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    // Only a non-null value of the wrong type is replaced here. A null value stays
                    // null and passes through the cast below to Read(BuffEffectDescriptor, ...).
                    // An existing BuffEffectDescriptor is reused and updated in place.
                    if (value is not null && !(value is global::BravoNor.Engine.Components.BuffEffectDescriptor))
                    {
                        var created1 = new global::BravoNor.Engine.Components.BuffEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                        // Merge receives the existing value and the freshly noted instance, and
                        // its result replaces value. Data already held by the old object then
                        // carries over to the subtype that is only learned at this point in the
                        // stream.
                        value = (global::BravoNor.Engine.Components.RemovableEffectDescriptor)global::ProtoBuf.ProtoReader.Merge(source, value, created1);
                    }
                    // After the check above this cast cannot fail, because value is either null or
                    // already a BuffEffectDescriptor.
                    var obj1 = (global::BravoNor.Engine.Components.BuffEffectDescriptor)value;
                    // The token brackets the nested message, so the nested Read stops at its end.
                    // EndSubItem then returns the reader to the outer message's fields.
                    var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // value is reassigned from the nested Read, so the object returned there
                    // becomes the result of this method, including one it created for a null
                    // input.
                    value = Read(obj1, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                    break;
                case 2:
                    if (value is not null && !(value is global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor))
                    {
                        var created2 = new global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                        value = (global::BravoNor.Engine.Components.RemovableEffectDescriptor)global::ProtoBuf.ProtoReader.Merge(source, value, created2);
                    }
                    var obj2 = (global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor)value;
                    // tok is declared in the case 1 section, but all sections of a switch share
                    // one scope. Cases 2 and 3 therefore assign it without declaring it, and
                    // moving or renaming that declaration breaks these lines.
                    tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    value = Read(obj2, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                    break;
                case 3:
                    if (value is not null && !(value is global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor))
                    {
                        var created3 = new global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(created3, source);
                        value = (global::BravoNor.Engine.Components.RemovableEffectDescriptor)global::ProtoBuf.ProtoReader.Merge(source, value, created3);
                    }
                    var obj3 = (global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor)value;
                    tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    value = Read(obj3, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                    break;
                // An unknown field cannot say which subtype to build, so with no value yet the
                // read throws. With an existing value, the field is skipped and reading goes on.
                default:
                    if (value is null) global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.RemovableEffectDescriptor));
                    source.SkipField();
                    break;
            }
        }
        // An empty message, or one holding only unknown fields, read into a null value leaves no
        // subtype to construct, so the method throws instead of returning null. A non-null value
        // read with an empty message comes back unchanged.
        if (value is null) global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.RemovableEffectDescriptor));
        return value;
    }

    /// <summary>
    /// Writes DrawAmount as varint field 1. The exact-type check throws for any subclass, since
    /// only this type's field would be written and the subclass could not be rebuilt from it.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.DrawCardEffectDescriptor value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DrawCardEffectDescriptor)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DrawCardEffectDescriptor), value.GetType()); }
        var tmp0 = value.DrawAmount;
        // The field is written even when DrawAmount is 0, so the stream always carries it. For
        // example, a DrawAmount of 3 encodes as header 0x08 (field 1, wire type 0) followed by the
        // byte 0x03. A negative int32 written as a varint takes ten bytes.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
    }
    /// <summary>
    /// Creates the DrawCardEffectDescriptor when the first field arrives, or at the end if none
    /// does, so a null input always yields an object. A non-null input is filled in place, and
    /// properties whose fields are absent keep the values they already had.
    /// </summary>
    private static global::BravoNor.Engine.Components.DrawCardEffectDescriptor Read(global::BravoNor.Engine.Components.DrawCardEffectDescriptor value, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    // NoteObject registers each freshly created object with the reader right after
                    // construction, before any of its fields are assigned.
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.DrawCardEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    var tmp0 = source.ReadInt32();
                    value.DrawAmount = tmp0;
                    break;
                // Unknown field numbers are skipped rather than rejected, so a message with extra
                // fields still reads. The object is still created here, so even such a message
                // yields an instance.
                default:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.DrawCardEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        // An empty sub-item never enters the loop body, so this is where a null input gets its
        // default DrawCardEffectDescriptor.
        if (value is null)
        {
            value = new global::BravoNor.Engine.Components.DrawCardEffectDescriptor();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// Writes HealAmount as varint field 1 under the same exact-type rule, and the Read below
    /// mirrors it field for field.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.HealEffectDescriptor value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.HealEffectDescriptor)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.HealEffectDescriptor), value.GetType()); }
        var tmp0 = value.HealAmount;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
    }
    /// <summary>
    /// If field 1 appears twice in one message, the second read overwrites HealAmount, so the last
    /// value in the stream wins.
    /// </summary>
    private static global::BravoNor.Engine.Components.HealEffectDescriptor Read(global::BravoNor.Engine.Components.HealEffectDescriptor value, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.HealEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    var tmp0 = source.ReadInt32();
                    value.HealAmount = tmp0;
                    break;
                default:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.HealEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value is null)
        {
            value = new global::BravoNor.Engine.Components.HealEffectDescriptor();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    private static void Write(global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor), value.GetType()); }
        // DamageAmount also uses field number 1. Numbers are scoped to each message type, so
        // sharing 1 with HealAmount and DrawAmount causes no clash.
        var tmp0 = value.DamageAmount;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
    }
    /// <summary>
    /// The value passed in is mutated, not replaced: when it is non-null, the same reference is
    /// returned with DamageAmount updated.
    /// </summary>
    private static global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor Read(global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor value, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    var tmp0 = source.ReadInt32();
                    value.DamageAmount = tmp0;
                    break;
                default:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value is null)
        {
            value = new global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// Writes Amount as field 1 and Duration as field 2. The enum is sent as an explicit code
    /// chosen by the switch below: Instant as 0 and Permanent as 1.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.GainSunEffectDescriptor value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.GainSunEffectDescriptor)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.GainSunEffectDescriptor), value.GetType()); }
        var tmp0 = value.Amount;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
        var tmp1 = value.Duration;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        // Only the two listed members can be written. Any other EffectDuration value, such as one
        // made by casting an int, reaches the default and throws after the header for field 2 has
        // already been written.
        switch (tmp1)
        {
            case global::BravoNor.Engine.Effects.EffectDuration.Instant:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                break;
            case global::BravoNor.Engine.Effects.EffectDuration.Permanent:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp1);
                break;
        }
    }
    private static global::BravoNor.Engine.Components.GainSunEffectDescriptor Read(global::BravoNor.Engine.Components.GainSunEffectDescriptor value, global::ProtoBuf.ProtoReader source)
    {
        // tmp1 lives outside the loop and starts as default(EffectDuration), but it reaches
        // Duration only when field 2 is present. Without field 2, Duration keeps its existing or
        // constructed value.
        global::BravoNor.Engine.Effects.EffectDuration tmp1 = default;
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // tmp0 is shared scratch: it holds Amount for field 1 and the raw enum code for field
            // 2.
            int tmp0;
            switch (field)
            {
                case 1:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.GainSunEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    tmp0 = source.ReadInt32();
                    value.Amount = tmp0;
                    break;
                case 2:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.GainSunEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    tmp0 = source.ReadInt32();
                    // Maps wire codes back with the same table Write uses. For example, code 1
                    // gives Permanent and code 2 throws, so both tables must change together when
                    // EffectDuration gains a member.
                    switch (tmp0)
                    {
                        case (int)0: tmp1 = global::BravoNor.Engine.Effects.EffectDuration.Instant; break;
                        case (int)1: tmp1 = global::BravoNor.Engine.Effects.EffectDuration.Permanent; break;
                        default: source.ThrowEnumException(typeof(global::BravoNor.Engine.Effects.EffectDuration), tmp0); break;
                    }
                    value.Duration = tmp1;
                    break;
                default:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.GainSunEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value is null)
        {
            value = new global::BravoNor.Engine.Components.GainSunEffectDescriptor();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// Writes CardGuid as int32 field 1 and ForceFaceDown as field 2. The boolean is written even
    /// when false, encoding as 0x10 0x00 for false and 0x10 0x01 for true, since (2 &lt;&lt; 3) | 0
    /// = 0x10.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.CreateCardEffectDescriptor value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.CreateCardEffectDescriptor)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.CreateCardEffectDescriptor), value.GetType()); }
        var tmp0 = value.CardGuid;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
        var tmp1 = value.ForceFaceDown;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(tmp1, dest);
    }
    /// <summary>
    /// The two fields may arrive in either order, and each case sets only its own property.
    /// CardGuid is read with ReadInt32 to match the int32 Write.
    /// </summary>
    private static global::BravoNor.Engine.Components.CreateCardEffectDescriptor Read(global::BravoNor.Engine.Components.CreateCardEffectDescriptor value, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.CreateCardEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    var tmp0 = source.ReadInt32();
                    value.CardGuid = tmp0;
                    break;
                case 2:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.CreateCardEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    var tmp1 = source.ReadBoolean();
                    value.ForceFaceDown = tmp1;
                    break;
                default:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.CreateCardEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value is null)
        {
            value = new global::BravoNor.Engine.Components.CreateCardEffectDescriptor();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    private static void Write(global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor), value.GetType()); }
        var tmp0 = value.Subset;
        // A null Subset leaves field 1 out entirely, while ForceFaceDown below is always written.
        // On read, Subset then keeps whatever the new or existing object already holds.
        if (tmp0 is not null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(tmp0, dest);
        }
        var tmp1 = value.ForceFaceDown;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(tmp1, dest);
    }
    private static global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor Read(global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor value, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    var tmp0 = source.ReadString();
                    // Subset is assigned only for a non-null string. A present field therefore
                    // replaces the current Subset, and this Read never sets it to null.
                    if (tmp0 is not null)
                    {
                        value.Subset = tmp0;
                    }
                    break;
                case 2:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    var tmp1 = source.ReadBoolean();
                    value.ForceFaceDown = tmp1;
                    break;
                default:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value is null)
        {
            value = new global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    private static void Write(global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor), value.GetType()); }
        var tmp0 = value.Subset;
        if (tmp0 is not null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(tmp0, dest);
        }
        // Here DrawAmount is field 2, not field 1 as in DrawCardEffectDescriptor. Numbers are per
        // type, so a case copied between these methods needs its number checked.
        var tmp1 = value.DrawAmount;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp1, dest);
    }
    private static global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor Read(global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor value, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    // String field 1 follows the same rule as in
                    // CreateCardFromSubsetEffectDescriptor: only a non-null string read from the
                    // stream replaces Subset.
                    var tmp0 = source.ReadString();
                    if (tmp0 is not null)
                    {
                        value.Subset = tmp0;
                    }
                    break;
                case 2:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    var tmp1 = source.ReadInt32();
                    value.DrawAmount = tmp1;
                    break;
                default:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value is null)
        {
            value = new global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// Subset is the only field, so a null Subset produces an empty message. The Read below turns
    /// that into a new instance with default properties, or leaves an existing one untouched.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor), value.GetType()); }
        var tmp0 = value.Subset;
        if (tmp0 is not null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(tmp0, dest);
        }
    }
    private static global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor Read(global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor value, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    var tmp0 = source.ReadString();
                    if (tmp0 is not null)
                    {
                        value.Subset = tmp0;
                    }
                    break;
                default:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value is null)
        {
            value = new global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    private static void Write(global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor), value.GetType()); }
        var tmp0 = value.ChargeAmount;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // ChargeAmount uses one varint byte up to 127. For example, 150 encodes as header 0x08
        // followed by 0x96 0x01: the low seven bits with the continuation bit, then 150 >> 7 = 1.
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
    }
    private static global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor Read(global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor value, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                // Every case creates the object before touching it, because value may still be
                // null when the first header arrives, whichever field that is.
                case 1:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    var tmp0 = source.ReadInt32();
                    value.ChargeAmount = tmp0;
                    break;
                default:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value is null)
        {
            value = new global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// Writes CardGuid, AmountToCreate and DeckPosition as fields 1 to 3. DeckPosition is encoded
    /// through the switch below as Top 0, Bottom 1 and Random 2.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor), value.GetType()); }
        var tmp0 = value.CardGuid;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
        var tmp1 = value.AmountToCreate;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp1, dest);
        var tmp2 = value.DeckPosition;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        // Any DeckPosition outside those three members throws here, after the header for field 3
        // has already been written.
        switch (tmp2)
        {
            case global::BravoNor.Engine.Effects.DeckPosition.Top:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                break;
            case global::BravoNor.Engine.Effects.DeckPosition.Bottom:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                break;
            case global::BravoNor.Engine.Effects.DeckPosition.Random:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp2);
                break;
        }
    }
    private static global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor Read(global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor value, global::ProtoBuf.ProtoReader source)
    {
        // tmp2 is declared outside the loop and is set only while handling field 3, so a message
        // without field 3 leaves DeckPosition as it was.
        global::BravoNor.Engine.Effects.DeckPosition tmp2 = default;
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            int tmp0;
            switch (field)
            {
                case 1:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    tmp0 = source.ReadInt32();
                    value.CardGuid = tmp0;
                    break;
                case 2:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    tmp0 = source.ReadInt32();
                    value.AmountToCreate = tmp0;
                    break;
                case 3:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    tmp0 = source.ReadInt32();
                    // Reverses the table used by Write. For example, code 2 gives Random, while
                    // code 3 is not in the table and throws.
                    switch (tmp0)
                    {
                        case (int)0: tmp2 = global::BravoNor.Engine.Effects.DeckPosition.Top; break;
                        case (int)1: tmp2 = global::BravoNor.Engine.Effects.DeckPosition.Bottom; break;
                        case (int)2: tmp2 = global::BravoNor.Engine.Effects.DeckPosition.Random; break;
                        default: source.ThrowEnumException(typeof(global::BravoNor.Engine.Effects.DeckPosition), tmp0); break;
                    }
                    value.DeckPosition = tmp2;
                    break;
                default:
                    if (value is null)
                    {
                        value = new global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor();
                        global::ProtoBuf.ProtoReader.NoteObject(value, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        // This final check covers an empty message read into a null value, which returns a
        // CreateCardInDeckEffectDescriptor that only its constructor has initialized.
        if (value is null)
        {
            value = new global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
