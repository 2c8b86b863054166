/*
 * Serializes and deserializes a run of component types as protobuf messages with no fields, as
 * static Write and Read pairs on the BitSmasher type model. Each Write checks only that the
 * object's runtime type is exactly the declared type. A subclass is rejected through
 * TypeModel.ThrowUnexpectedSubtype, and nothing is emitted to the sink. Each Read drains the
 * message by skipping every field it meets, creates the instance on the first field or after the
 * loop if none came, records it with ProtoReader.NoteObject, and returns it. An object written by
 * these methods therefore reads back as a freshly constructed default instance.
 */
using ProtoBuf.Meta;
using ProtoBuf;

public sealed partial class BitSmasher : TypeModel {
    /// <summary>
    /// Returns the caller's x unchanged when it is non-null, because every field is skipped; with x
    /// null it returns a new PlaysFaceDown. Example: a payload holding two fields of any numbers
    /// yields one instance, created on the first pass, and both fields are discarded.
    /// </summary>
    private static BravoNor.Engine.Components.PlaysFaceDown Read(BravoNor.Engine.Components.PlaysFaceDown x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns zero at the end of the current message, so the body runs once
        // per field header present and never runs for an empty message.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // Creation sits inside the loop so the object exists and is noted with the reader
            // before the first field's payload is consumed; the null check keeps later passes from
            // replacing it.
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.PlaysFaceDown(), source);}
            // Every field, whatever its number or wire type, is consumed and dropped, so the next
            // header read starts at the following field and no stream data reaches the object.
            source.SkipField();
        }
        // Covers the zero-field case, such as the empty output of the Write methods here, so the
        // method never returns null.
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.PlaysFaceDown(), source);}
        return x;
    }
    /// <summary>
    /// Writes no fields, so the encoded message is empty and the exact-type check is the whole
    /// effect. x must be non-null, since x.GetType() on null throws NullReferenceException before
    /// the comparison.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.PlayTrigger x, ProtoBuf.ProtoWriter sink)
    {
        // Comparing Type objects with != rejects derived types as well as unrelated ones: an
        // instance of a class deriving from PlayTrigger reaches ThrowUnexpectedSubtype instead of
        // being written as the base type.
        if(x.GetType() != typeof(BravoNor.Engine.Components.PlayTrigger)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.PlayTrigger), x.GetType());}
    }
    /// <summary>
    /// Paired with the Write above: that method's empty output makes ReadFieldHeader return zero at
    /// once, so the loop is skipped and the final check builds a new PlayTrigger.
    /// </summary>
    private static BravoNor.Engine.Components.PlayTrigger Read(BravoNor.Engine.Components.PlayTrigger x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // Because creation is lazy, a non-null x passed in by the caller is reused and left as
            // it was.
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.PlayTrigger(), source);}
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.PlayTrigger(), source);}
        return x;
    }
    /// <summary>
    /// Nothing goes to sink, so no member of a ReturnCardToPlayersDeckEffectDescriptor is carried
    /// across by this method; only its type is validated.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor x, ProtoBuf.ProtoWriter sink)
    {
        if(x.GetType() != typeof(BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor), x.GetType());}
    }
    /// <summary>
    /// Extra fields do not make reading fail: a well-formed message that does carry fields for this
    /// type is still read, with each field skipped and ignored.
    /// </summary>
    private static BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor Read(BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor(), source);}
            source.SkipField();
        }
        // Trace with an empty message: ReadFieldHeader gives 0, x stays null, and this line
        // creates and notes the instance.
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor(), source);}
        return x;
    }
    /// <summary>
    /// For a plain RevealTrigger the call returns with nothing written, so its encoded form has
    /// zero length.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.RevealTrigger x, ProtoBuf.ProtoWriter sink)
    {
        if(x.GetType() != typeof(BravoNor.Engine.Components.RevealTrigger)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.RevealTrigger), x.GetType());}
    }
    /// <summary>
    /// NoteObject receives the instance once, on whichever of the two creation lines runs first;
    /// the other line is skipped because x is then non-null.
    /// </summary>
    private static BravoNor.Engine.Components.RevealTrigger Read(BravoNor.Engine.Components.RevealTrigger x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.RevealTrigger(), source);}
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.RevealTrigger(), source);}
        return x;
    }
    /// <summary>
    /// A null x fails at GetType with NullReferenceException rather than through
    /// ThrowUnexpectedSubtype, so null must be handled before this method is reached.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.Slowed x, ProtoBuf.ProtoWriter sink)
    {
        if(x.GetType() != typeof(BravoNor.Engine.Components.Slowed)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Slowed), x.GetType());}
    }
    /// <summary>
    /// Example: with three incoming fields the loop runs three times, creates a Slowed on the first
    /// pass only if x was null, and skips all three payloads.
    /// </summary>
    private static BravoNor.Engine.Components.Slowed Read(BravoNor.Engine.Components.Slowed x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.Slowed(), source);}
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.Slowed(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.SlowEffectDescriptor x, ProtoBuf.ProtoWriter sink)
    {
        // typeof on the right is fixed at compile time, so the test is an exact match against
        // SlowEffectDescriptor and nothing else.
        if(x.GetType() != typeof(BravoNor.Engine.Components.SlowEffectDescriptor)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.SlowEffectDescriptor), x.GetType());}
    }
    /// <summary>
    /// Reads a SlowEffectDescriptor in the same way as the other Read methods here, so no value
    /// from the stream ever changes the returned object.
    /// </summary>
    private static BravoNor.Engine.Components.SlowEffectDescriptor Read(BravoNor.Engine.Components.SlowEffectDescriptor x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.SlowEffectDescriptor(), source);}
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.SlowEffectDescriptor(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.SuperpowerPoolElement x, ProtoBuf.ProtoWriter sink)
    {
        // ThrowUnexpectedSubtype receives the expected type first and the actual runtime type
        // second.
        if(x.GetType() != typeof(BravoNor.Engine.Components.SuperpowerPoolElement)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.SuperpowerPoolElement), x.GetType());}
    }
    /// <summary>
    /// Both creation lines call the parameterless constructor, so SuperpowerPoolElement must have
    /// one that this class can reach.
    /// </summary>
    private static BravoNor.Engine.Components.SuperpowerPoolElement Read(BravoNor.Engine.Components.SuperpowerPoolElement x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.SuperpowerPoolElement(), source);}
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.SuperpowerPoolElement(), source);}
        return x;
    }
    /// <summary>
    /// Surprise has its own Write, separate from the other overloads, so overload resolution on the
    /// static type of the argument picks this exact check.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.Surprise x, ProtoBuf.ProtoWriter sink)
    {
        if(x.GetType() != typeof(BravoNor.Engine.Components.Surprise)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Surprise), x.GetType());}
    }
    private static BravoNor.Engine.Components.Surprise Read(BravoNor.Engine.Components.Surprise x, ProtoBuf.ProtoReader source)
    {
        // The header loop consumes the whole Surprise message, so the reader is positioned after
        // it when the method returns.
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.Surprise(), source);}
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.Surprise(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.TargetedEffectComponent x, ProtoBuf.ProtoWriter sink)
    {
        // A TargetedEffectComponent subclass is refused here even if it adds nothing, because the
        // comparison is on Type identity, not on content.
        if(x.GetType() != typeof(BravoNor.Engine.Components.TargetedEffectComponent)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.TargetedEffectComponent), x.GetType());}
    }
    /// <summary>
    /// When x is non-null on entry, neither creation line runs and NoteObject is not called for it
    /// in this method.
    /// </summary>
    private static BravoNor.Engine.Components.TargetedEffectComponent Read(BravoNor.Engine.Components.TargetedEffectComponent x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.TargetedEffectComponent(), source);}
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.TargetedEffectComponent(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.TargetsCardAndLaneComponent x, ProtoBuf.ProtoWriter sink)
    {
        // Validates that x is exactly TargetsCardAndLaneComponent; on success the sink receives no
        // bytes for it.
        if(x.GetType() != typeof(BravoNor.Engine.Components.TargetsCardAndLaneComponent)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.TargetsCardAndLaneComponent), x.GetType());}
    }
    private static BravoNor.Engine.Components.TargetsCardAndLaneComponent Read(BravoNor.Engine.Components.TargetsCardAndLaneComponent x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.TargetsCardAndLaneComponent(), source);}
            // Skipping rather than failing lets an unexpected field number pass through without
            // error.
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.TargetsCardAndLaneComponent(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.Zombies x, ProtoBuf.ProtoWriter sink)
    {
        // Zombies follows the same empty-message rule: a passing check means an empty body is what
        // gets written.
        if(x.GetType() != typeof(BravoNor.Engine.Components.Zombies)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Zombies), x.GetType());}
    }
    /// <summary>
    /// The result depends only on whether x was null on entry, never on the stream's content.
    /// </summary>
    private static BravoNor.Engine.Components.Zombies Read(BravoNor.Engine.Components.Zombies x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.Zombies(), source);}
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.Zombies(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.Superpower x, ProtoBuf.ProtoWriter sink)
    {
        // Superpower is checked by exact type like every other Write here; a subclass value causes
        // an exception, and nothing is written.
        if(x.GetType() != typeof(BravoNor.Engine.Components.Superpower)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Superpower), x.GetType());}
    }
    /// <summary>
    /// Example: an empty Superpower message leaves the loop at once, and the second creation line
    /// supplies the instance.
    /// </summary>
    private static BravoNor.Engine.Components.Superpower Read(BravoNor.Engine.Components.Superpower x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.Superpower(), source);}
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.Superpower(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.FreeSunCost x, ProtoBuf.ProtoWriter sink)
    {
        // After a successful check the FreeSunCost contributes nothing to the output, so any
        // property it exposes is not written.
        if(x.GetType() != typeof(BravoNor.Engine.Components.FreeSunCost)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.FreeSunCost), x.GetType());}
    }
    /// <summary>
    /// Field numbers read into fieldNumber are not compared against anything, so every field of a
    /// FreeSunCost message is treated alike.
    /// </summary>
    private static BravoNor.Engine.Components.FreeSunCost Read(BravoNor.Engine.Components.FreeSunCost x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.FreeSunCost(), source);}
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.FreeSunCost(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.Teamup x, ProtoBuf.ProtoWriter sink)
    {
        // Exact-type guard for Teamup; it runs before anything else and is the only possible
        // failure apart from a null x.
        if(x.GetType() != typeof(BravoNor.Engine.Components.Teamup)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Teamup), x.GetType());}
    }
    private static BravoNor.Engine.Components.Teamup Read(BravoNor.Engine.Components.Teamup x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // Creation happens on the first header, so the instance is noted before its first
            // field is skipped.
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.Teamup(), source);}
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.Teamup(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.TurnStartTrigger x, ProtoBuf.ProtoWriter sink)
    {
        // Encodes a TurnStartTrigger as an empty message after confirming that its runtime type is
        // exactly TurnStartTrigger.
        if(x.GetType() != typeof(BravoNor.Engine.Components.TurnStartTrigger)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.TurnStartTrigger), x.GetType());}
    }
    private static BravoNor.Engine.Components.TurnStartTrigger Read(BravoNor.Engine.Components.TurnStartTrigger x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.TurnStartTrigger(), source);}
            source.SkipField();
        }
        // A TurnStartTrigger message with no fields still yields a usable object from this line.
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.TurnStartTrigger(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor x, ProtoBuf.ProtoWriter sink)
    {
        // The subtype check protects the round trip: a derived object would otherwise read back as
        // the base ReturnToHandFromPlayEffectDescriptor.
        if(x.GetType() != typeof(BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor), x.GetType());}
    }
    private static BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor Read(BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // Lazy creation in the loop guarantees at most one
            // ReturnToHandFromPlayEffectDescriptor per call.
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor(), source);}
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.Unplayable x, ProtoBuf.ProtoWriter sink)
    {
        // Only Unplayable itself passes; the thrown error names both types involved.
        if(x.GetType() != typeof(BravoNor.Engine.Components.Unplayable)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Unplayable), x.GetType());}
    }
    private static BravoNor.Engine.Components.Unplayable Read(BravoNor.Engine.Components.Unplayable x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.Unplayable(), source);}
            // Each pass consumes one field's payload, so a message of n fields takes n passes, and
            // then the next header read returns zero.
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.Unplayable(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.Mulligan x, ProtoBuf.ProtoWriter sink)
    {
        // The Mulligan guard compares the runtime type at each call, independent of the declared
        // parameter type.
        if(x.GetType() != typeof(BravoNor.Engine.Components.Mulligan)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Mulligan), x.GetType());}
    }
    /// <summary>
    /// A caller that passes an existing Mulligan gets that same reference back, unmodified.
    /// </summary>
    private static BravoNor.Engine.Components.Mulligan Read(BravoNor.Engine.Components.Mulligan x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.Mulligan(), source);}
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.Mulligan(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.InitialDraw x, ProtoBuf.ProtoWriter sink)
    {
        // Writes InitialDraw as zero bytes of field data after the exact-type check passes.
        if(x.GetType() != typeof(BravoNor.Engine.Components.InitialDraw)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.InitialDraw), x.GetType());}
    }
    private static BravoNor.Engine.Components.InitialDraw Read(BravoNor.Engine.Components.InitialDraw x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.InitialDraw(), source);}
            source.SkipField();
        }
        // Zero fields still produce an InitialDraw here, so the returned value is never null.
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.InitialDraw(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.DamageTrigger x, ProtoBuf.ProtoWriter sink)
    {
        // DamageTrigger values reach the sink as empty messages; subclasses are stopped by
        // ThrowUnexpectedSubtype.
        if(x.GetType() != typeof(BravoNor.Engine.Components.DamageTrigger)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.DamageTrigger), x.GetType());}
    }
    private static BravoNor.Engine.Components.DamageTrigger Read(BravoNor.Engine.Components.DamageTrigger x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.DamageTrigger(), source);}
            source.SkipField();
        }
        // With at least one field, this check finds x already set and does nothing.
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.DamageTrigger(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.DeadlyDamage x, ProtoBuf.ProtoWriter sink)
    {
        // Rejects anything whose type is not exactly DeadlyDamage.
        if(x.GetType() != typeof(BravoNor.Engine.Components.DeadlyDamage)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.DeadlyDamage), x.GetType());}
    }
    private static BravoNor.Engine.Components.DeadlyDamage Read(BravoNor.Engine.Components.DeadlyDamage x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // The instance is created and noted before SkipField runs on the first DeadlyDamage
            // field.
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.DeadlyDamage(), source);}
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.DeadlyDamage(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.MarkedForDeath x, ProtoBuf.ProtoWriter sink)
    {
        // MarkedForDeath carries no written fields; the type check is the only work done.
        if(x.GetType() != typeof(BravoNor.Engine.Components.MarkedForDeath)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.MarkedForDeath), x.GetType());}
    }
    private static BravoNor.Engine.Components.MarkedForDeath Read(BravoNor.Engine.Components.MarkedForDeath x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.MarkedForDeath(), source);}
            source.SkipField();
        }
        // Ensures that an empty MarkedForDeath message still returns a constructed object.
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.MarkedForDeath(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.LaneCombatEndTrigger x, ProtoBuf.ProtoWriter sink)
    {
        // LaneCombatEndTrigger subclasses are refused in the same way as the other types in this
        // class.
        if(x.GetType() != typeof(BravoNor.Engine.Components.LaneCombatEndTrigger)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.LaneCombatEndTrigger), x.GetType());}
    }
    private static BravoNor.Engine.Components.LaneCombatEndTrigger Read(BravoNor.Engine.Components.LaneCombatEndTrigger x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.LaneCombatEndTrigger(), source);}
            // Every LaneCombatEndTrigger field is skipped without inspecting its number.
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.LaneCombatEndTrigger(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.DrawCardTrigger x, ProtoBuf.ProtoWriter sink)
    {
        // Encodes DrawCardTrigger as an empty message once its exact type is confirmed.
        if(x.GetType() != typeof(BravoNor.Engine.Components.DrawCardTrigger)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.DrawCardTrigger), x.GetType());}
    }
    private static BravoNor.Engine.Components.DrawCardTrigger Read(BravoNor.Engine.Components.DrawCardTrigger x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.DrawCardTrigger(), source);}
            source.SkipField();
        }
        // DrawCardTrigger with no fields gets its instance from this fallback.
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.DrawCardTrigger(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.BuffTrigger x, ProtoBuf.ProtoWriter sink)
    {
        // Exact match on BuffTrigger; with a null x the GetType call throws before the check.
        if(x.GetType() != typeof(BravoNor.Engine.Components.BuffTrigger)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.BuffTrigger), x.GetType());}
    }
    private static BravoNor.Engine.Components.BuffTrigger Read(BravoNor.Engine.Components.BuffTrigger x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.BuffTrigger(), source);}
            // BuffTrigger fields are discarded as they are read.
            source.SkipField();
        }
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.BuffTrigger(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.CreateInFront x, ProtoBuf.ProtoWriter sink)
    {
        // CreateInFront writes nothing beyond passing the exact-type guard.
        if(x.GetType() != typeof(BravoNor.Engine.Components.CreateInFront)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.CreateInFront), x.GetType());}
    }
    private static BravoNor.Engine.Components.CreateInFront Read(BravoNor.Engine.Components.CreateInFront x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.CreateInFront(), source);}
            source.SkipField();
        }
        // An empty CreateInFront message leads here for its instance.
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.CreateInFront(), source);}
        return x;
    }
    private static void Write(BravoNor.Engine.Components.SlowedTrigger x, ProtoBuf.ProtoWriter sink)
    {
        // Only a SlowedTrigger whose runtime type is exactly SlowedTrigger passes.
        if(x.GetType() != typeof(BravoNor.Engine.Components.SlowedTrigger)) {TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.SlowedTrigger), x.GetType());}
    }
    private static BravoNor.Engine.Components.SlowedTrigger Read(BravoNor.Engine.Components.SlowedTrigger x, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.SlowedTrigger(), source);}
            source.SkipField();
        }
        // The final fallback for SlowedTrigger, reached with x still null only when the message
        // had no fields.
        if(x == null) {ProtoReader.NoteObject(x = new BravoNor.Engine.Components.SlowedTrigger(), source);}
        return x;
    }
}
