/*
 * Converts a set of effect, ability and target-filter types to and from the protobuf wire format,
 * as static Write and Read pairs inside a protobuf-net TypeModel. Each Write first checks that the
 * object's runtime type is exactly the declared one, then emits its fields in ascending
 * field-number order, and it maps every enum member to a fixed integer through an explicit switch.
 * Each Read loops over field headers until the reader reports none are left, creates the target
 * object only when it is first needed, and skips fields it does not know. Marker types with no
 * fields write nothing and read back as a new, empty instance. TargetEntityFilter writes its
 * subtype data as a nested message ahead of its own fields.
 */
using System;
using ProtoBuf.Meta;
#pragma warning disable 1591, 0612, 3021
public sealed partial class BitSmasher : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes no fields: an instance of this marker type is carried only by the type check below,
    /// so its message body is empty.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor _this, global::ProtoBuf.ProtoWriter dest) {
        // Compares the exact runtime type, not assignability, so a subclass passed here raises the
        // TypeModel's unexpected-subtype error instead of being written as its base and losing its
        // extra data.
        if(((object)_this).GetType() != typeof(global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor), ((object)_this).GetType());
    }
    /// <summary>
    /// Reads into the given instance when __this is non-null, otherwise into a new one. Any field
    /// the reader meets is skipped because this type has none.
    /// </summary>
    private static global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor Read(global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor __this, global::ProtoBuf.ProtoReader source) {
        int num;
        // ReadFieldHeader returns the next field number, or zero or less once the current message
        // or stream ends, which is what stops the loop.
        while((num = source.ReadFieldHeader()) > 0) {
            switch (num) { // empty swith
                default:  {
                    // The object is built lazily on the first field and registered with the reader
                    // through NoteObject before any data is applied to it.
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    // Unknown field numbers are consumed and dropped rather than rejected, so data
                    // that carries extra fields still reads.
                    source.SkipField();
                    break;
                }
            } } // end of switch and while
        // Covers a message with no fields at all: without this step an empty body would yield null
        // instead of an instance.
        if(__this == null) { var newObj = new global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
        return __this;
    }
    /// <summary>
    /// Like the other marker types, this writes an empty body, so the field that wraps it is what
    /// marks its presence.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.DamageEffectRedirectorDescriptor _this, global::ProtoBuf.ProtoWriter dest) {
        if(((object)_this).GetType() != typeof(global::BravoNor.Engine.Components.DamageEffectRedirectorDescriptor)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DamageEffectRedirectorDescriptor), ((object)_this).GetType());
    }
    /// <summary>
    /// Any incoming field is skipped, and an empty body still returns a non-null instance through
    /// the check after the loop.
    /// </summary>
    private static global::BravoNor.Engine.Components.DamageEffectRedirectorDescriptor Read(global::BravoNor.Engine.Components.DamageEffectRedirectorDescriptor __this, global::ProtoBuf.ProtoReader source) {
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            switch (num) { // empty swith
                default:  {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.DamageEffectRedirectorDescriptor();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    source.SkipField();
                    break;
                }
            } } // end of switch and while
        if(__this == null) { var newObj = new global::BravoNor.Engine.Components.DamageEffectRedirectorDescriptor();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
        return __this;
    }
    /// <summary>
    /// Writes three variant fields in order. For example, AttackAmount 2, HealthAmount 3 and
    /// Permanent give the bytes 08 02 10 03 18 01, where each tag byte is the field number shifted
    /// left three bits with wire type zero.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.BuffEffectDescriptor _this, global::ProtoBuf.ProtoWriter dest) {
        if(((object)_this).GetType() != typeof(global::BravoNor.Engine.Components.BuffEffectDescriptor)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.BuffEffectDescriptor), ((object)_this).GetType());

        // AttackAmount is written even when it is zero, so field 1 is present in every output of
        // this type.
        int num = ((global::BravoNor.Engine.Components.BuffEffectDescriptor)_this).AttackAmount;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // WriteInt32 as a plain variant sign-extends negative values, so a value such as -1 takes
        // ten bytes on the wire rather than one.
        global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        int num2 = ((global::BravoNor.Engine.Components.BuffEffectDescriptor)_this).HealthAmount;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        global::BravoNor.Engine.Effects.EffectDuration effectDuration = ((global::BravoNor.Engine.Components.BuffEffectDescriptor)_this).BuffDuration;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        // The wire values are fixed literals tied to member names, so reordering the C# enum does
        // not change what is written, but a new member with no case here reaches the default
        // branch.
        switch (effectDuration) {
            case global::BravoNor.Engine.Effects.EffectDuration.EndOfTurn: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
            case global::BravoNor.Engine.Effects.EffectDuration.Permanent: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
            // Any duration other than the two listed makes the writer throw, which leaves the
            // output partly written.
            default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, effectDuration); break;
        }

        
    }
    /// <summary>
    /// Fields may arrive in any order. When a field number appears more than once, the later value
    /// overwrites the earlier one. A field that is absent leaves that property as it already was on
    /// the instance.
    /// </summary>
    private static global::BravoNor.Engine.Components.BuffEffectDescriptor Read(global::BravoNor.Engine.Components.BuffEffectDescriptor __this, global::ProtoBuf.ProtoReader source) {
        // Holds the decoded duration only between the switch and the assignment in case 3. Its
        // default value is never stored, because an unknown wire value throws before the
        // assignment runs.
        global::BravoNor.Engine.Effects.EffectDuration var_buffDuration = default(global::BravoNor.Engine.Effects.EffectDuration);
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                // Field 1 holds AttackAmount as a variant int32.
                case 1: {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.BuffEffectDescriptor();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    // ReadInt32 takes the value as the reader finds it, with no range check, so
                    // any int32 the writer sent comes back unchanged.
                    int attackAmount = source.ReadInt32();
                    ((global::BravoNor.Engine.Components.BuffEffectDescriptor)__this).AttackAmount = attackAmount;
                    break;
                }
                // Field 2 holds HealthAmount, decoded exactly like field 1.
                case 2: {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.BuffEffectDescriptor();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    int healthAmount = source.ReadInt32();
                    ((global::BravoNor.Engine.Components.BuffEffectDescriptor)__this).HealthAmount = healthAmount;
                    break;
                }
                case 3: {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.BuffEffectDescriptor();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    int buffDurationValue = source.ReadInt32();
                    // This is the inverse of the mapping in Write: 0 becomes EndOfTurn and 1
                    // becomes Permanent.
                    switch (buffDurationValue) {
                        case 0: var_buffDuration = global::BravoNor.Engine.Effects.EffectDuration.EndOfTurn; break;
                        case 1: var_buffDuration = global::BravoNor.Engine.Effects.EffectDuration.Permanent; break;
                        // Any other number, such as 2 from a writer that knows more durations, is
                        // rejected by the reader with an exception instead of being cast to an
                        // undefined enum value.
                        default: source.ThrowEnumException(typeof(global::BravoNor.Engine.Effects.EffectDuration), buffDurationValue); break;
                    }
                    ((global::BravoNor.Engine.Components.BuffEffectDescriptor)__this).BuffDuration = var_buffDuration;
                    break;
                }
                // Unknown fields are skipped, but the instance is still created here, so a message
                // made only of unknown fields returns an object.
                default: {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.BuffEffectDescriptor();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    source.SkipField();
                    break;
                }
            } } // end of switch and while
        // Ensures a non-null result when the message body was empty.
        if(__this == null) { var newObj = new global::BravoNor.Engine.Components.BuffEffectDescriptor();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
        return __this;
    }
    /// <summary>
    /// Writes the ability kind as field 1 and its duration as field 2, both as variants with no
    /// null case, because both values are enums.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor _this, global::ProtoBuf.ProtoWriter dest) {
        if(((object)_this).GetType() != typeof(global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor), ((object)_this).GetType());

        global::BravoNor.Engine.Components.GrantableAbilityType grantableAbilityType = ((global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor)_this).GrantableAbilityType;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // Eight named abilities map to 0 through 7. For example, Deadly is written as 2 and
        // AlwaysSuccessful as 7, whatever their numeric values in C#.
        switch (grantableAbilityType) {
            case global::BravoNor.Engine.Components.GrantableAbilityType.Strikethrough: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
            case global::BravoNor.Engine.Components.GrantableAbilityType.Truestrike: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
            case global::BravoNor.Engine.Components.GrantableAbilityType.Deadly: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
            case global::BravoNor.Engine.Components.GrantableAbilityType.DamageImmunity: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
            case global::BravoNor.Engine.Components.GrantableAbilityType.Frenzy: global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
            case global::BravoNor.Engine.Components.GrantableAbilityType.Afterlife: global::ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
            case global::BravoNor.Engine.Components.GrantableAbilityType.DamageMinimum: global::ProtoBuf.ProtoWriter.WriteInt32(6, dest); break;
            case global::BravoNor.Engine.Components.GrantableAbilityType.AlwaysSuccessful: global::ProtoBuf.ProtoWriter.WriteInt32(7, dest); break;
            // An ability value outside the eight listed cases, such as a value cast from an
            // integer, makes the write fail at this point.
            default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, grantableAbilityType); break;
        }

        // The duration uses the same 0/1 encoding as BuffEffectDescriptor, so both types read back
        // through identical tables.
        global::BravoNor.Engine.Effects.EffectDuration duration = ((global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor)_this).Duration;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        switch (duration) {
            case global::BravoNor.Engine.Effects.EffectDuration.EndOfTurn: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
            case global::BravoNor.Engine.Effects.EffectDuration.Permanent: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
            default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, duration); break;
        }

        
    }
    /// <summary>
    /// Decodes both enum fields through local variables. A field left out of the message does not
    /// touch the matching property.
    /// </summary>
    private static global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor Read(global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor __this, global::ProtoBuf.ProtoReader source) {
        global::BravoNor.Engine.Components.GrantableAbilityType var_grantableAbilityType = default(global::BravoNor.Engine.Components.GrantableAbilityType);
        global::BravoNor.Engine.Effects.EffectDuration var_duration = default(global::BravoNor.Engine.Effects.EffectDuration);
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1: {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    int grantableAbilityTypeValue = source.ReadInt32();
                    // This is the inverse of the Write table, so wire value 5 becomes Afterlife
                    // and 6 becomes DamageMinimum.
                    switch (grantableAbilityTypeValue) {
                        case 0: var_grantableAbilityType = global::BravoNor.Engine.Components.GrantableAbilityType.Strikethrough; break;
                        case 1: var_grantableAbilityType = global::BravoNor.Engine.Components.GrantableAbilityType.Truestrike; break;
                        case 2: var_grantableAbilityType = global::BravoNor.Engine.Components.GrantableAbilityType.Deadly; break;
                        case 3: var_grantableAbilityType = global::BravoNor.Engine.Components.GrantableAbilityType.DamageImmunity; break;
                        case 4: var_grantableAbilityType = global::BravoNor.Engine.Components.GrantableAbilityType.Frenzy; break;
                        case 5: var_grantableAbilityType = global::BravoNor.Engine.Components.GrantableAbilityType.Afterlife; break;
                        case 6: var_grantableAbilityType = global::BravoNor.Engine.Components.GrantableAbilityType.DamageMinimum; break;
                        case 7: var_grantableAbilityType = global::BravoNor.Engine.Components.GrantableAbilityType.AlwaysSuccessful; break;
                        // A wire value above 7 or below 0 throws, so the property is never set to
                        // an unmapped ability.
                        default: source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.GrantableAbilityType), grantableAbilityTypeValue); break;
                    }
                    ((global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor)__this).GrantableAbilityType = var_grantableAbilityType;
                    break;
                }
                case 2: {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    // Decoded in the same way as the duration in BuffEffectDescriptor's Read.
                    int durationValue = source.ReadInt32();
                    switch (durationValue) {
                        case 0: var_duration = global::BravoNor.Engine.Effects.EffectDuration.EndOfTurn; break;
                        case 1: var_duration = global::BravoNor.Engine.Effects.EffectDuration.Permanent; break;
                        default: source.ThrowEnumException(typeof(global::BravoNor.Engine.Effects.EffectDuration), durationValue); break;
                    }
                    ((global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor)__this).Duration = var_duration;
                    break;
                }
                default: {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    source.SkipField();
                    break;
                }
            } } // end of switch and while
        if(__this == null) { var newObj = new global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
        return __this;
    }
    /// <summary>
    /// Writes SunCostAmount as field 1 and the duration as field 2. Field numbers are local to each
    /// message, so their overlap with other types here causes no conflict.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor _this, global::ProtoBuf.ProtoWriter dest) {
        if(((object)_this).GetType() != typeof(global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor), ((object)_this).GetType());

        // SunCostAmount may be negative, for example -1 to lower a cost, and is then written as a
        // sign-extended ten-byte variant. Read recovers it exactly through ReadInt32.
        int num = ((global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor)_this).SunCostAmount;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        global::BravoNor.Engine.Effects.EffectDuration effectDuration = ((global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor)_this).BuffDuration;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        switch (effectDuration) {
            case global::BravoNor.Engine.Effects.EffectDuration.EndOfTurn: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
            case global::BravoNor.Engine.Effects.EffectDuration.Permanent: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
            default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, effectDuration); break;
        }

        
    }
    /// <summary>
    /// Same shape as the BuffEffectDescriptor reader, minus the health field: field 1 is the
    /// amount, field 2 the duration, and other fields are skipped.
    /// </summary>
    private static global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor Read(global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor __this, global::ProtoBuf.ProtoReader source) {
        global::BravoNor.Engine.Effects.EffectDuration var_buffDuration = default(global::BravoNor.Engine.Effects.EffectDuration);
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1: {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    int sunCostAmount = source.ReadInt32();
                    ((global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor)__this).SunCostAmount = sunCostAmount;
                    break;
                }
                case 2: {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    int buffDurationValue = source.ReadInt32();
                    switch (buffDurationValue) {
                        case 0: var_buffDuration = global::BravoNor.Engine.Effects.EffectDuration.EndOfTurn; break;
                        case 1: var_buffDuration = global::BravoNor.Engine.Effects.EffectDuration.Permanent; break;
                        // Rejects durations other than 0 and 1 by throwing, so BuffDuration is
                        // never assigned the local default by mistake.
                        default: source.ThrowEnumException(typeof(global::BravoNor.Engine.Effects.EffectDuration), buffDurationValue); break;
                    }
                    ((global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor)__this).BuffDuration = var_buffDuration;
                    break;
                }
                default: {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    source.SkipField();
                    break;
                }
            } } // end of switch and while
        // Returns a fresh instance when no fields were present.
        if(__this == null) { var newObj = new global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
        return __this;
    }
    /// <summary>
    /// DamageImmunity carries no data, so it is written as an empty body after the exact-type
    /// check.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.DamageImmunity _this, global::ProtoBuf.ProtoWriter dest) {
        if(((object)_this).GetType() != typeof(global::BravoNor.Engine.Components.DamageImmunity)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DamageImmunity), ((object)_this).GetType());
    }
    /// <summary>
    /// Returns the existing instance untouched, apart from consuming any fields, or a new one when
    /// none was supplied.
    /// </summary>
    private static global::BravoNor.Engine.Components.DamageImmunity Read(global::BravoNor.Engine.Components.DamageImmunity __this, global::ProtoBuf.ProtoReader source) {
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            switch (num) { // empty swith
                default:  {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.DamageImmunity();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    source.SkipField();
                    break;
                }
            } } // end of switch and while
        if(__this == null) { var newObj = new global::BravoNor.Engine.Components.DamageImmunity();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
        return __this;
    }
    /// <summary>
    /// Deadly is a marker with an empty body. A subclass of it is refused by the type check.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Deadly _this, global::ProtoBuf.ProtoWriter dest) {
        if(((object)_this).GetType() != typeof(global::BravoNor.Engine.Components.Deadly)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Deadly), ((object)_this).GetType());
    }
    /// <summary>
    /// Incoming fields are skipped, and the result is never null.
    /// </summary>
    private static global::BravoNor.Engine.Components.Deadly Read(global::BravoNor.Engine.Components.Deadly __this, global::ProtoBuf.ProtoReader source) {
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            switch (num) { // empty swith
                default:  {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.Deadly();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    source.SkipField();
                    break;
                }
            } } // end of switch and while
        if(__this == null) { var newObj = new global::BravoNor.Engine.Components.Deadly();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
        return __this;
    }
    /// <summary>
    /// Frenzy is a marker type written with an empty body.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Frenzy _this, global::ProtoBuf.ProtoWriter dest) {
        if(((object)_this).GetType() != typeof(global::BravoNor.Engine.Components.Frenzy)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Frenzy), ((object)_this).GetType());
    }
    /// <summary>
    /// An empty or unknown-only message still yields a Frenzy instance.
    /// </summary>
    private static global::BravoNor.Engine.Components.Frenzy Read(global::BravoNor.Engine.Components.Frenzy __this, global::ProtoBuf.ProtoReader source) {
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            switch (num) { // empty swith
                default:  {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.Frenzy();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    source.SkipField();
                    break;
                }
            } } // end of switch and while
        if(__this == null) { var newObj = new global::BravoNor.Engine.Components.Frenzy();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
        return __this;
    }
    /// <summary>
    /// Truestrike is a marker type written with an empty body.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Truestrike _this, global::ProtoBuf.ProtoWriter dest) {
        if(((object)_this).GetType() != typeof(global::BravoNor.Engine.Components.Truestrike)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Truestrike), ((object)_this).GetType());
    }
    /// <summary>
    /// Reads nothing, but still consumes every field up to the end of the message.
    /// </summary>
    private static global::BravoNor.Engine.Components.Truestrike Read(global::BravoNor.Engine.Components.Truestrike __this, global::ProtoBuf.ProtoReader source) {
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            switch (num) { // empty swith
                default:  {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.Truestrike();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    source.SkipField();
                    break;
                }
            } } // end of switch and while
        if(__this == null) { var newObj = new global::BravoNor.Engine.Components.Truestrike();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
        return __this;
    }
    /// <summary>
    /// Strikethrough is a marker type written with an empty body.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Strikethrough _this, global::ProtoBuf.ProtoWriter dest) {
        if(((object)_this).GetType() != typeof(global::BravoNor.Engine.Components.Strikethrough)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Strikethrough), ((object)_this).GetType());
    }
    /// <summary>
    /// Always returns an instance, whether or not __this was supplied.
    /// </summary>
    private static global::BravoNor.Engine.Components.Strikethrough Read(global::BravoNor.Engine.Components.Strikethrough __this, global::ProtoBuf.ProtoReader source) {
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            switch (num) { // empty swith
                default:  {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.Strikethrough();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    source.SkipField();
                    break;
                }
            } } // end of switch and while
        if(__this == null) { var newObj = new global::BravoNor.Engine.Components.Strikethrough();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
        return __this;
    }
    /// <summary>
    /// Afterlife is a marker type written with an empty body.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Afterlife _this, global::ProtoBuf.ProtoWriter dest) {
        if(((object)_this).GetType() != typeof(global::BravoNor.Engine.Components.Afterlife)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Afterlife), ((object)_this).GetType());
    }
    /// <summary>
    /// Skips all fields and returns the given instance or a new one.
    /// </summary>
    private static global::BravoNor.Engine.Components.Afterlife Read(global::BravoNor.Engine.Components.Afterlife __this, global::ProtoBuf.ProtoReader source) {
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            switch (num) { // empty swith
                default:  {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.Afterlife();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    source.SkipField();
                    break;
                }
            } } // end of switch and while
        if(__this == null) { var newObj = new global::BravoNor.Engine.Components.Afterlife();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
        return __this;
    }
    /// <summary>
    /// MinHealth is a marker type written with an empty body.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.MinHealth _this, global::ProtoBuf.ProtoWriter dest) {
        if(((object)_this).GetType() != typeof(global::BravoNor.Engine.Components.MinHealth)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.MinHealth), ((object)_this).GetType());
    }
    /// <summary>
    /// Returns an instance even for an empty message, in the same way as the other marker readers.
    /// </summary>
    private static global::BravoNor.Engine.Components.MinHealth Read(global::BravoNor.Engine.Components.MinHealth __this, global::ProtoBuf.ProtoReader source) {
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            switch (num) { // empty swith
                default:  {
                    if(__this == null) { var newObj = new global::BravoNor.Engine.Components.MinHealth();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
                    source.SkipField();
                    break;
                }
            } } // end of switch and while
        if(__this == null) { var newObj = new global::BravoNor.Engine.Components.MinHealth();ProtoBuf.ProtoReader.NoteObject(newObj, source); __this = newObj; }
        return __this;
    }
    /// <summary>
    /// Writes a filter in two layers: first any subtype data as a nested, length-prefixed message
    /// in field 1 or 2, then the base fields 3 to 9. A reader therefore has to handle fields 1 and
    /// 2 to rebuild the right subtype.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.TargetEntityFilter _this, global::ProtoBuf.ProtoWriter dest) {
        // One token is reused for each nested message in turn. Each token must be passed to
        // EndSubItem before the next StartSubItem.
        global::ProtoBuf.SubItemToken tok;
        // PrimaryTargetFilter is tested first. An object that matches it is written under field 1,
        // and the SecondaryTargetFilter test is not reached.
        global::BravoNor.Engine.Components.PrimaryTargetFilter tmp2 = _this as global::BravoNor.Engine.Components.PrimaryTargetFilter;
        // The subtype body goes between StartSubItem and EndSubItem, so its length prefix covers
        // only the fields the subtype overload writes. Passing null as the instance tracks no
        // object for this nested part.
        if(tmp2 != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest); tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest); Write(tmp2, dest); global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);  } else {
            global::BravoNor.Engine.Components.SecondaryTargetFilter tmp4 = _this as global::BravoNor.Engine.Components.SecondaryTargetFilter;
            if(tmp4 != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest); tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest); Write(tmp4, dest); global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);  } else {
            // Reached only when neither subtype matched. It throws for any other derived type, so
            // only a plain TargetEntityFilter continues with no nested subtype field.
            if(((object)_this).GetType() != typeof(global::BravoNor.Engine.Components.TargetEntityFilter)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TargetEntityFilter), ((object)_this).GetType());
            } }

        // Selection type values 0, 1 and 2 stand for Source, Primary and AnyTarget. Any other
        // value throws before the later fields are written.
        global::BravoNor.Engine.Components.TargetSelectionType selectionType = ((global::BravoNor.Engine.Components.TargetEntityFilter)_this).SelectionType;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        switch (selectionType) {
            case global::BravoNor.Engine.Components.TargetSelectionType.Source: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
            case global::BravoNor.Engine.Components.TargetSelectionType.Primary: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
            case global::BravoNor.Engine.Components.TargetSelectionType.AnyTarget: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
            default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, selectionType); break;
        }

        // NumTargets is written as is, with no check against the selection type, and zero is still
        // emitted.
        int numTargets = ((global::BravoNor.Engine.Components.TargetEntityFilter)_this).NumTargets;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(numTargets, dest);
        // Only two scopes are encoded, Self as 0 and OpponentSide as 1.
        global::BravoNor.Engine.Components.TargetScopeType targetScopeType = ((global::BravoNor.Engine.Components.TargetEntityFilter)_this).TargetScopeType;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        switch (targetScopeType) {
            case global::BravoNor.Engine.Components.TargetScopeType.Self: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
            case global::BravoNor.Engine.Components.TargetScopeType.OpponentSide: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
            default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, targetScopeType); break;
        }

        // The sort value is encoded as Health 0, Attack 1 and Sun 2.
        global::BravoNor.Engine.Components.TargetScopeSortValue targetScopeSortValue = ((global::BravoNor.Engine.Components.TargetEntityFilter)_this).TargetScopeSortValue;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
        switch (targetScopeSortValue) {
            case global::BravoNor.Engine.Components.TargetScopeSortValue.Health: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
            case global::BravoNor.Engine.Components.TargetScopeSortValue.Attack: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
            case global::BravoNor.Engine.Components.TargetScopeSortValue.Sun: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
            default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, targetScopeSortValue); break;
        }

        // The sort method is encoded as LowestToHighest 0, HighestToLowest 1 and TargetMaybe 2. An
        // unmapped value stops the write at this field.
        global::BravoNor.Engine.Components.TargetScopeSortMethod targetScopeSortMethod = ((global::BravoNor.Engine.Components.TargetEntityFilter)_this).TargetScopeSortMethod;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
        switch (targetScopeSortMethod) {
            case global::BravoNor.Engine.Components.TargetScopeSortMethod.LowestToHighest: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
            case global::BravoNor.Engine.Components.TargetScopeSortMethod.HighestToLowest: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
            case global::BravoNor.Engine.Components.TargetScopeSortMethod.TargetMaybe: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
            default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, targetScopeSortMethod); break;
        }

        // AdditionalTargetType is written on its own. Whether field 9 follows depends only on
        // whether the query is null, not on this value.
        global::BravoNor.Engine.Components.AdditionalTargetType additionalTargetType = ((global::BravoNor.Engine.Components.TargetEntityFilter)_this).AdditionalTargetType;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
        switch (additionalTargetType) {
            case global::BravoNor.Engine.Components.AdditionalTargetType.None: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
            case global::BravoNor.Engine.Components.AdditionalTargetType.Query: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
            default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, additionalTargetType); break;
        }

        // A null query is left out entirely rather than written as an empty message, so a reader
        // sees field 9 only when a query existed.
        global::BravoNor.Engine.EntityQuery additionalTargetQuery = ((global::BravoNor.Engine.Components.TargetEntityFilter)_this).AdditionalTargetQuery;
        if(additionalTargetQuery != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
            // Unlike the subtype blocks above, the query object is passed to StartSubItem, so the
            // writer knows which instance the nested message belongs to. The EntityQuery overload
            // writes its body inside the length prefix.
            tok = global::ProtoBuf.ProtoWriter.StartSubItem(additionalTargetQuery, dest); Write(additionalTargetQuery, dest); global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
    }
}
#pragma warning restore 1591, 0612, 3021
