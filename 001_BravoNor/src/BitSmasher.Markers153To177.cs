/*
 * Reads and writes twenty-five types from BravoNor.Engine.Components, each through a static Write
 * and Read pair on this TypeModel, and none of them puts any field on the wire. Every Write checks
 * only that the runtime type exactly matches the declared type and emits no bytes, so an instance
 * encodes as an empty message. Every Read walks the incoming field headers. On the first header it
 * creates and registers an instance with the reader if none was passed in, and it skips every
 * field because none is mapped. If the message was empty, Read creates and registers the instance
 * after the loop instead. The pairs share no state beyond the reader or writer passed to each
 * call.
 */
using ProtoBuf.Meta;

public sealed partial class BitSmasher : TypeModel
{
  /// <summary>
  /// Emits nothing for a DestroyCardTrigger, since no field is written. The only work is the
  /// exact-type check, so the resulting message is empty. obj must be non-null, because GetType is
  /// called on it directly.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.DestroyCardTrigger obj, global::ProtoBuf.ProtoWriter writer)
  {
    // Compares exact types rather than testing with "is". A subclass instance would pass an "is"
    // test but could carry state this writer never emits, so it is rejected through
    // ThrowUnexpectedSubtype instead of being written as a bare DestroyCardTrigger.
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.DestroyCardTrigger))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DestroyCardTrigger), obj.GetType());
  }

  /// <summary>
  /// Returns the passed obj unchanged when it is non-null, otherwise a new instance. Either way,
  /// every field in the message is consumed and discarded.
  /// </summary>
  private static global::BravoNor.Engine.Components.DestroyCardTrigger Read(BravoNor.Engine.Components.DestroyCardTrigger obj, global::ProtoBuf.ProtoReader reader)
  {
    // ReadFieldHeader yields the next field number and 0 at the end of the message, so the body
    // runs once per field present. For a payload holding one varint field numbered 3, the body
    // runs once with header 3, then the next call returns 0 and the loop ends.
    while (reader.ReadFieldHeader() > 0)
    {
      // Creates the instance lazily on the first header, so a caller-supplied obj is kept and only
      // a missing one is built.
      if (obj == null)
      {
        BravoNor.Engine.Components.DestroyCardTrigger DestroyCardTrigger0 = new BravoNor.Engine.Components.DestroyCardTrigger();
        // Registers the new object with the reader right after construction and before the field
        // is skipped. This is the step protobuf-net uses to track objects it has decoded.
        global::ProtoBuf.ProtoReader.NoteObject(DestroyCardTrigger0, reader);
        obj = DestroyCardTrigger0;
      }
      // No field number is mapped for this type, so every field that arrives is skipped according
      // to its wire type. This keeps the reader positioned at the next header.
      reader.SkipField();
    }
    // obj is still null here only when the message had no fields and the caller passed none. An
    // empty payload, which is exactly what Write produces, therefore still decodes to a fresh,
    // registered instance rather than null.
    if (obj == null)
    {
      BravoNor.Engine.Components.DestroyCardTrigger DestroyCardTrigger1 = new BravoNor.Engine.Components.DestroyCardTrigger();
      global::ProtoBuf.ProtoReader.NoteObject(DestroyCardTrigger1, reader);
      obj = DestroyCardTrigger1;
    }
    return obj;
  }

  /// <summary>
  /// Same contract as DestroyCardTrigger: nothing goes on the wire, and a derived type ends the
  /// write with an exception from ThrowUnexpectedSubtype.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.ExtraAttackTrigger obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.ExtraAttackTrigger))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.ExtraAttackTrigger), obj.GetType());
  }

  /// <summary>
  /// On a round trip, Write produced zero bytes, so ReadFieldHeader returns 0 at once. The loop
  /// body never runs, and the fallback below supplies the ExtraAttackTrigger.
  /// </summary>
  private static global::BravoNor.Engine.Components.ExtraAttackTrigger Read(BravoNor.Engine.Components.ExtraAttackTrigger obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.ExtraAttackTrigger ExtraAttackTrigger0 = new BravoNor.Engine.Components.ExtraAttackTrigger();
        global::ProtoBuf.ProtoReader.NoteObject(ExtraAttackTrigger0, reader);
        obj = ExtraAttackTrigger0;
      }
      // Without this skip, the next ReadFieldHeader would start inside the current field's payload
      // and misread its bytes as a header.
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.ExtraAttackTrigger ExtraAttackTrigger1 = new BravoNor.Engine.Components.ExtraAttackTrigger();
      global::ProtoBuf.ProtoReader.NoteObject(ExtraAttackTrigger1, reader);
      obj = ExtraAttackTrigger1;
    }
    return obj;
  }

  /// <summary>
  /// Writes a HealTrigger as an empty message after confirming its runtime type is HealTrigger
  /// itself.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.HealTrigger obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.HealTrigger))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.HealTrigger), obj.GetType());
  }

  /// <summary>
  /// Any fields present in a HealTrigger message are skipped, so their values never reach the
  /// object. Only the instance itself comes out of decoding.
  /// </summary>
  private static global::BravoNor.Engine.Components.HealTrigger Read(BravoNor.Engine.Components.HealTrigger obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.HealTrigger HealTrigger0 = new BravoNor.Engine.Components.HealTrigger();
        // NoteObject runs at most once per call, because the null check guarding it fails on every
        // later header. A message with five fields still creates and registers one object.
        global::ProtoBuf.ProtoReader.NoteObject(HealTrigger0, reader);
        obj = HealTrigger0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.HealTrigger HealTrigger1 = new BravoNor.Engine.Components.HealTrigger();
      global::ProtoBuf.ProtoReader.NoteObject(HealTrigger1, reader);
      obj = HealTrigger1;
    }
    return obj;
  }

  /// <summary>
  /// LaneCombatStartTrigger gets no field output. The exact-type test is the whole body.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.LaneCombatStartTrigger obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.LaneCombatStartTrigger))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.LaneCombatStartTrigger), obj.GetType());
  }

  /// <summary>
  /// When the caller supplies obj, neither creation branch runs and no NoteObject call is made. The
  /// same reference comes back after its fields are skipped.
  /// </summary>
  private static global::BravoNor.Engine.Components.LaneCombatStartTrigger Read(BravoNor.Engine.Components.LaneCombatStartTrigger obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.LaneCombatStartTrigger LaneCombatStartTrigger0 = new BravoNor.Engine.Components.LaneCombatStartTrigger();
        global::ProtoBuf.ProtoReader.NoteObject(LaneCombatStartTrigger0, reader);
        obj = LaneCombatStartTrigger0;
      }
      // Skipping depends on the wire type read with the header. A length-delimited field, for
      // example, is passed over by its length prefix, so a nested payload of any size leaves the
      // stream aligned.
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.LaneCombatStartTrigger LaneCombatStartTrigger1 = new BravoNor.Engine.Components.LaneCombatStartTrigger();
      global::ProtoBuf.ProtoReader.NoteObject(LaneCombatStartTrigger1, reader);
      obj = LaneCombatStartTrigger1;
    }
    return obj;
  }

  /// <summary>
  /// The check runs against the exact runtime type, so it rejects any class derived from
  /// CombatStartTrigger, not only unrelated types.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.CombatStartTrigger obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.CombatStartTrigger))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.CombatStartTrigger), obj.GetType());
  }

  /// <summary>
  /// The result is never null: it is either the passed obj or an instance built in one of the two
  /// creation branches.
  /// </summary>
  private static global::BravoNor.Engine.Components.CombatStartTrigger Read(BravoNor.Engine.Components.CombatStartTrigger obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.CombatStartTrigger CombatStartTrigger0 = new BravoNor.Engine.Components.CombatStartTrigger();
        global::ProtoBuf.ProtoReader.NoteObject(CombatStartTrigger0, reader);
        obj = CombatStartTrigger0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.CombatStartTrigger CombatStartTrigger1 = new BravoNor.Engine.Components.CombatStartTrigger();
      global::ProtoBuf.ProtoReader.NoteObject(CombatStartTrigger1, reader);
      obj = CombatStartTrigger1;
    }
    return obj;
  }

  /// <summary>
  /// CombatEndTrigger, like every type here, has no fields written, and the writer parameter is not
  /// touched.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.CombatEndTrigger obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.CombatEndTrigger))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.CombatEndTrigger), obj.GetType());
  }

  /// <summary>
  /// The second creation branch exists because the in-loop one runs only when a header is read. For
  /// a CombatEndTrigger message with no headers, only the branch after the loop creates the object.
  /// </summary>
  private static global::BravoNor.Engine.Components.CombatEndTrigger Read(BravoNor.Engine.Components.CombatEndTrigger obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.CombatEndTrigger CombatEndTrigger0 = new BravoNor.Engine.Components.CombatEndTrigger();
        global::ProtoBuf.ProtoReader.NoteObject(CombatEndTrigger0, reader);
        obj = CombatEndTrigger0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.CombatEndTrigger CombatEndTrigger1 = new BravoNor.Engine.Components.CombatEndTrigger();
      global::ProtoBuf.ProtoReader.NoteObject(CombatEndTrigger1, reader);
      obj = CombatEndTrigger1;
    }
    return obj;
  }

  /// <summary>
  /// Multishot writes no bytes. The method returns normally for an exact Multishot and throws for
  /// any other runtime type.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.Multishot obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.Multishot))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Multishot), obj.GetType());
  }

  /// <summary>
  /// A field number that Multishot does not know is not an error here. It is consumed like any
  /// other field and the loop continues.
  /// </summary>
  private static global::BravoNor.Engine.Components.Multishot Read(BravoNor.Engine.Components.Multishot obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.Multishot Multishot0 = new BravoNor.Engine.Components.Multishot();
        global::ProtoBuf.ProtoReader.NoteObject(Multishot0, reader);
        obj = Multishot0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.Multishot Multishot1 = new BravoNor.Engine.Components.Multishot();
      global::ProtoBuf.ProtoReader.NoteObject(Multishot1, reader);
      obj = Multishot1;
    }
    return obj;
  }

  /// <summary>
  /// TriggeredThisTurn is encoded as an empty message, so the encoded form carries only the type's
  /// presence.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.TriggeredThisTurn obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.TriggeredThisTurn))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TriggeredThisTurn), obj.GetType());
  }

  /// <summary>
  /// Decoding keeps no data from the stream. A TriggeredThisTurn comes back exactly as its
  /// parameterless constructor builds it, or as the caller passed it.
  /// </summary>
  private static global::BravoNor.Engine.Components.TriggeredThisTurn Read(BravoNor.Engine.Components.TriggeredThisTurn obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.TriggeredThisTurn TriggeredThisTurn0 = new BravoNor.Engine.Components.TriggeredThisTurn();
        global::ProtoBuf.ProtoReader.NoteObject(TriggeredThisTurn0, reader);
        obj = TriggeredThisTurn0;
      }
      // Every field is discarded here, so state in a TriggeredThisTurn object never survives a
      // write and a read through these two methods.
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.TriggeredThisTurn TriggeredThisTurn1 = new BravoNor.Engine.Components.TriggeredThisTurn();
      global::ProtoBuf.ProtoReader.NoteObject(TriggeredThisTurn1, reader);
      obj = TriggeredThisTurn1;
    }
    return obj;
  }

  /// <summary>
  /// OncePerTurnCondition follows the same exact-type rule. A null obj fails at GetType before any
  /// check.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.OncePerTurnCondition obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.OncePerTurnCondition))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.OncePerTurnCondition), obj.GetType());
  }

  /// <summary>
  /// Reads an OncePerTurnCondition by consuming headers until ReadFieldHeader returns 0 or less. An
  /// empty stream leaves obj null until the fallback after the loop.
  /// </summary>
  private static global::BravoNor.Engine.Components.OncePerTurnCondition Read(BravoNor.Engine.Components.OncePerTurnCondition obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.OncePerTurnCondition OncePerTurnCondition0 = new BravoNor.Engine.Components.OncePerTurnCondition();
        global::ProtoBuf.ProtoReader.NoteObject(OncePerTurnCondition0, reader);
        obj = OncePerTurnCondition0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.OncePerTurnCondition OncePerTurnCondition1 = new BravoNor.Engine.Components.OncePerTurnCondition();
      global::ProtoBuf.ProtoReader.NoteObject(OncePerTurnCondition1, reader);
      obj = OncePerTurnCondition1;
    }
    return obj;
  }

  /// <summary>
  /// TurnIntoGravestoneEffectDescriptor serializes to zero bytes once the exact-type check passes.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.TurnIntoGravestoneEffectDescriptor obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.TurnIntoGravestoneEffectDescriptor))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TurnIntoGravestoneEffectDescriptor), obj.GetType());
  }

  /// <summary>
  /// Works out the same whether the incoming message has zero fields or many. Only the branch that
  /// creates the TurnIntoGravestoneEffectDescriptor differs.
  /// </summary>
  private static global::BravoNor.Engine.Components.TurnIntoGravestoneEffectDescriptor Read(BravoNor.Engine.Components.TurnIntoGravestoneEffectDescriptor obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.TurnIntoGravestoneEffectDescriptor TurnIntoGravestoneEffectDescriptor0 = new BravoNor.Engine.Components.TurnIntoGravestoneEffectDescriptor();
        // The object is registered before SkipField consumes anything, so it is already known to
        // the reader while the rest of the message is read.
        global::ProtoBuf.ProtoReader.NoteObject(TurnIntoGravestoneEffectDescriptor0, reader);
        obj = TurnIntoGravestoneEffectDescriptor0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.TurnIntoGravestoneEffectDescriptor TurnIntoGravestoneEffectDescriptor1 = new BravoNor.Engine.Components.TurnIntoGravestoneEffectDescriptor();
      global::ProtoBuf.ProtoReader.NoteObject(TurnIntoGravestoneEffectDescriptor1, reader);
      obj = TurnIntoGravestoneEffectDescriptor1;
    }
    return obj;
  }

  /// <summary>
  /// ShuffleGravestonesEffectDescriptor is written with no fields and checked for its exact type.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.ShuffleGravestonesEffectDescriptor obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.ShuffleGravestonesEffectDescriptor))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.ShuffleGravestonesEffectDescriptor), obj.GetType());
  }

  /// <summary>
  /// Returns a ShuffleGravestonesEffectDescriptor that always has default construction state unless
  /// the caller passed an existing instance, which is returned untouched.
  /// </summary>
  private static global::BravoNor.Engine.Components.ShuffleGravestonesEffectDescriptor Read(BravoNor.Engine.Components.ShuffleGravestonesEffectDescriptor obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.ShuffleGravestonesEffectDescriptor ShuffleGravestonesEffectDescriptor0 = new BravoNor.Engine.Components.ShuffleGravestonesEffectDescriptor();
        global::ProtoBuf.ProtoReader.NoteObject(ShuffleGravestonesEffectDescriptor0, reader);
        obj = ShuffleGravestonesEffectDescriptor0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.ShuffleGravestonesEffectDescriptor ShuffleGravestonesEffectDescriptor1 = new BravoNor.Engine.Components.ShuffleGravestonesEffectDescriptor();
      global::ProtoBuf.ProtoReader.NoteObject(ShuffleGravestonesEffectDescriptor1, reader);
      obj = ShuffleGravestonesEffectDescriptor1;
    }
    return obj;
  }

  /// <summary>
  /// SurprisePhaseStartTrigger output is empty. A derived instance throws instead of being written.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.SurprisePhaseStartTrigger obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.SurprisePhaseStartTrigger))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SurprisePhaseStartTrigger), obj.GetType());
  }

  /// <summary>
  /// For an incoming SurprisePhaseStartTrigger with fields 1 and 2, the first header creates and
  /// notes the object. Both fields are skipped, the third call returns 0, and the noted object is
  /// returned.
  /// </summary>
  private static global::BravoNor.Engine.Components.SurprisePhaseStartTrigger Read(BravoNor.Engine.Components.SurprisePhaseStartTrigger obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.SurprisePhaseStartTrigger SurprisePhaseStartTrigger0 = new BravoNor.Engine.Components.SurprisePhaseStartTrigger();
        global::ProtoBuf.ProtoReader.NoteObject(SurprisePhaseStartTrigger0, reader);
        obj = SurprisePhaseStartTrigger0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.SurprisePhaseStartTrigger SurprisePhaseStartTrigger1 = new BravoNor.Engine.Components.SurprisePhaseStartTrigger();
      global::ProtoBuf.ProtoReader.NoteObject(SurprisePhaseStartTrigger1, reader);
      obj = SurprisePhaseStartTrigger1;
    }
    return obj;
  }

  /// <summary>
  /// TriggeredThisGame writes no fields.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.TriggeredThisGame obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.TriggeredThisGame))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TriggeredThisGame), obj.GetType());
  }

  /// <summary>
  /// Reads a TriggeredThisGame without keeping any field value. The loop exists only to consume the
  /// message and to decide where the instance is created.
  /// </summary>
  private static global::BravoNor.Engine.Components.TriggeredThisGame Read(BravoNor.Engine.Components.TriggeredThisGame obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.TriggeredThisGame TriggeredThisGame0 = new BravoNor.Engine.Components.TriggeredThisGame();
        global::ProtoBuf.ProtoReader.NoteObject(TriggeredThisGame0, reader);
        obj = TriggeredThisGame0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.TriggeredThisGame TriggeredThisGame1 = new BravoNor.Engine.Components.TriggeredThisGame();
      global::ProtoBuf.ProtoReader.NoteObject(TriggeredThisGame1, reader);
      obj = TriggeredThisGame1;
    }
    return obj;
  }

  /// <summary>
  /// OncePerGameCondition has the same empty encoding and exact-type rule as OncePerTurnCondition.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.OncePerGameCondition obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.OncePerGameCondition))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.OncePerGameCondition), obj.GetType());
  }

  /// <summary>
  /// Returns the caller's OncePerGameCondition as given, or a new registered one.
  /// </summary>
  private static global::BravoNor.Engine.Components.OncePerGameCondition Read(BravoNor.Engine.Components.OncePerGameCondition obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.OncePerGameCondition OncePerGameCondition0 = new BravoNor.Engine.Components.OncePerGameCondition();
        global::ProtoBuf.ProtoReader.NoteObject(OncePerGameCondition0, reader);
        obj = OncePerGameCondition0;
      }
      // Discards each field of the message in turn until ReadFieldHeader reports the end.
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.OncePerGameCondition OncePerGameCondition1 = new BravoNor.Engine.Components.OncePerGameCondition();
      global::ProtoBuf.ProtoReader.NoteObject(OncePerGameCondition1, reader);
      obj = OncePerGameCondition1;
    }
    return obj;
  }

  /// <summary>
  /// CanPlayFighterInSurprisePhase carries no fields, so Write is only the type guard.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.CanPlayFighterInSurprisePhase obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhase))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhase), obj.GetType());
  }

  /// <summary>
  /// With no mapped fields, decoding a CanPlayFighterInSurprisePhase yields the same result for any
  /// well-formed message: one instance and a fully consumed payload.
  /// </summary>
  private static global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhase Read(BravoNor.Engine.Components.CanPlayFighterInSurprisePhase obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.CanPlayFighterInSurprisePhase CanPlayFighterInSurprisePhase0 = new BravoNor.Engine.Components.CanPlayFighterInSurprisePhase();
        global::ProtoBuf.ProtoReader.NoteObject(CanPlayFighterInSurprisePhase0, reader);
        obj = CanPlayFighterInSurprisePhase0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.CanPlayFighterInSurprisePhase CanPlayFighterInSurprisePhase1 = new BravoNor.Engine.Components.CanPlayFighterInSurprisePhase();
      global::ProtoBuf.ProtoReader.NoteObject(CanPlayFighterInSurprisePhase1, reader);
      obj = CanPlayFighterInSurprisePhase1;
    }
    return obj;
  }

  /// <summary>
  /// DamageEffectRedirector is written as an empty message once its type is exactly
  /// DamageEffectRedirector.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.DamageEffectRedirector obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.DamageEffectRedirector))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DamageEffectRedirector), obj.GetType());
  }

  /// <summary>
  /// An empty DamageEffectRedirector message goes straight to the fallback after the loop. A
  /// non-empty one creates the object inside the loop.
  /// </summary>
  private static global::BravoNor.Engine.Components.DamageEffectRedirector Read(BravoNor.Engine.Components.DamageEffectRedirector obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.DamageEffectRedirector DamageEffectRedirector0 = new BravoNor.Engine.Components.DamageEffectRedirector();
        global::ProtoBuf.ProtoReader.NoteObject(DamageEffectRedirector0, reader);
        obj = DamageEffectRedirector0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.DamageEffectRedirector DamageEffectRedirector1 = new BravoNor.Engine.Components.DamageEffectRedirector();
      global::ProtoBuf.ProtoReader.NoteObject(DamageEffectRedirector1, reader);
      obj = DamageEffectRedirector1;
    }
    return obj;
  }

  /// <summary>
  /// MoveTrigger output is empty. Nothing is written for it beyond what the caller frames.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.MoveTrigger obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.MoveTrigger))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.MoveTrigger), obj.GetType());
  }

  /// <summary>
  /// Skips every field of a MoveTrigger message and returns the one instance created or passed in.
  /// </summary>
  private static global::BravoNor.Engine.Components.MoveTrigger Read(BravoNor.Engine.Components.MoveTrigger obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.MoveTrigger MoveTrigger0 = new BravoNor.Engine.Components.MoveTrigger();
        global::ProtoBuf.ProtoReader.NoteObject(MoveTrigger0, reader);
        obj = MoveTrigger0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.MoveTrigger MoveTrigger1 = new BravoNor.Engine.Components.MoveTrigger();
      global::ProtoBuf.ProtoReader.NoteObject(MoveTrigger1, reader);
      obj = MoveTrigger1;
    }
    return obj;
  }

  /// <summary>
  /// Applies the same exact-type guard and empty encoding to DiesWhenDrawingOnEmpyDeck.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.DiesWhenDrawingOnEmpyDeck obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.DiesWhenDrawingOnEmpyDeck))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DiesWhenDrawingOnEmpyDeck), obj.GetType());
  }

  /// <summary>
  /// DiesWhenDrawingOnEmpyDeck decoding creates at most one object per call, either inside the loop
  /// on the first header or after it.
  /// </summary>
  private static global::BravoNor.Engine.Components.DiesWhenDrawingOnEmpyDeck Read(BravoNor.Engine.Components.DiesWhenDrawingOnEmpyDeck obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.DiesWhenDrawingOnEmpyDeck DiesWhenDrawingOnEmpyDeck0 = new BravoNor.Engine.Components.DiesWhenDrawingOnEmpyDeck();
        global::ProtoBuf.ProtoReader.NoteObject(DiesWhenDrawingOnEmpyDeck0, reader);
        obj = DiesWhenDrawingOnEmpyDeck0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.DiesWhenDrawingOnEmpyDeck DiesWhenDrawingOnEmpyDeck1 = new BravoNor.Engine.Components.DiesWhenDrawingOnEmpyDeck();
      global::ProtoBuf.ProtoReader.NoteObject(DiesWhenDrawingOnEmpyDeck1, reader);
      obj = DiesWhenDrawingOnEmpyDeck1;
    }
    return obj;
  }

  /// <summary>
  /// SuperBlockCard writes nothing. A derived SuperBlockCard instance throws here.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.SuperBlockCard obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.SuperBlockCard))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SuperBlockCard), obj.GetType());
  }

  /// <summary>
  /// Returns the caller's SuperBlockCard, or one newly built and noted with the reader.
  /// </summary>
  private static global::BravoNor.Engine.Components.SuperBlockCard Read(BravoNor.Engine.Components.SuperBlockCard obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.SuperBlockCard SuperBlockCard0 = new BravoNor.Engine.Components.SuperBlockCard();
        global::ProtoBuf.ProtoReader.NoteObject(SuperBlockCard0, reader);
        obj = SuperBlockCard0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.SuperBlockCard SuperBlockCard1 = new BravoNor.Engine.Components.SuperBlockCard();
      global::ProtoBuf.ProtoReader.NoteObject(SuperBlockCard1, reader);
      obj = SuperBlockCard1;
    }
    return obj;
  }

  /// <summary>
  /// TurnInterruptTimer is encoded as an empty message, so no timer value of any kind is written by
  /// this method.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.TurnInterruptTimer obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.TurnInterruptTimer))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TurnInterruptTimer), obj.GetType());
  }

  /// <summary>
  /// Any values in a TurnInterruptTimer message are skipped, so a decoded TurnInterruptTimer holds
  /// only its constructor state.
  /// </summary>
  private static global::BravoNor.Engine.Components.TurnInterruptTimer Read(BravoNor.Engine.Components.TurnInterruptTimer obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.TurnInterruptTimer TurnInterruptTimer0 = new BravoNor.Engine.Components.TurnInterruptTimer();
        global::ProtoBuf.ProtoReader.NoteObject(TurnInterruptTimer0, reader);
        obj = TurnInterruptTimer0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.TurnInterruptTimer TurnInterruptTimer1 = new BravoNor.Engine.Components.TurnInterruptTimer();
      global::ProtoBuf.ProtoReader.NoteObject(TurnInterruptTimer1, reader);
      obj = TurnInterruptTimer1;
    }
    return obj;
  }

  /// <summary>
  /// TimedTurns writes no fields; the exact-type check is all that runs.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.TimedTurns obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.TimedTurns))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TimedTurns), obj.GetType());
  }

  /// <summary>
  /// As with TurnInterruptTimer, nothing from the stream is copied into the TimedTurns result.
  /// </summary>
  private static global::BravoNor.Engine.Components.TimedTurns Read(BravoNor.Engine.Components.TimedTurns obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.TimedTurns TimedTurns0 = new BravoNor.Engine.Components.TimedTurns();
        global::ProtoBuf.ProtoReader.NoteObject(TimedTurns0, reader);
        obj = TimedTurns0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.TimedTurns TimedTurns1 = new BravoNor.Engine.Components.TimedTurns();
      global::ProtoBuf.ProtoReader.NoteObject(TimedTurns1, reader);
      obj = TimedTurns1;
    }
    return obj;
  }

  /// <summary>
  /// Dead is written as an empty message after the exact-type check.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.Dead obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.Dead))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Dead), obj.GetType());
  }

  /// <summary>
  /// A Dead decodes to one instance regardless of how many fields the message holds.
  /// </summary>
  private static global::BravoNor.Engine.Components.Dead Read(BravoNor.Engine.Components.Dead obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.Dead Dead0 = new BravoNor.Engine.Components.Dead();
        global::ProtoBuf.ProtoReader.NoteObject(Dead0, reader);
        obj = Dead0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.Dead Dead1 = new BravoNor.Engine.Components.Dead();
      global::ProtoBuf.ProtoReader.NoteObject(Dead1, reader);
      obj = Dead1;
    }
    return obj;
  }

  /// <summary>
  /// Triggered follows the same empty encoding. Because the check uses exact types, types derived
  /// from Triggered cannot be written through it.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.Triggered obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.Triggered))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Triggered), obj.GetType());
  }

  /// <summary>
  /// Returns the passed Triggered, or a new one registered on the reader the first time it is
  /// created.
  /// </summary>
  private static global::BravoNor.Engine.Components.Triggered Read(BravoNor.Engine.Components.Triggered obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.Triggered Triggered0 = new BravoNor.Engine.Components.Triggered();
        global::ProtoBuf.ProtoReader.NoteObject(Triggered0, reader);
        obj = Triggered0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.Triggered Triggered1 = new BravoNor.Engine.Components.Triggered();
      global::ProtoBuf.ProtoReader.NoteObject(Triggered1, reader);
      obj = Triggered1;
    }
    return obj;
  }

  /// <summary>
  /// BoardAbility writes no fields.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.BoardAbility obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.BoardAbility))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.BoardAbility), obj.GetType());
  }

  /// <summary>
  /// Consumes a BoardAbility message field by field without storing anything from it.
  /// </summary>
  private static global::BravoNor.Engine.Components.BoardAbility Read(BravoNor.Engine.Components.BoardAbility obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.BoardAbility BoardAbility0 = new BravoNor.Engine.Components.BoardAbility();
        global::ProtoBuf.ProtoReader.NoteObject(BoardAbility0, reader);
        obj = BoardAbility0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.BoardAbility BoardAbility1 = new BravoNor.Engine.Components.BoardAbility();
      global::ProtoBuf.ProtoReader.NoteObject(BoardAbility1, reader);
      obj = BoardAbility1;
    }
    return obj;
  }

  /// <summary>
  /// PrimarySuperpower is written as an empty message once its exact type is confirmed.
  /// </summary>
  private static void Write(BravoNor.Engine.Components.PrimarySuperpower obj, global::ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::BravoNor.Engine.Components.PrimarySuperpower))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.PrimarySuperpower), obj.GetType());
  }

  /// <summary>
  /// Reads a PrimarySuperpower the same way as every Read in this class: create and note it on the
  /// first header or after an empty loop, skip all fields, and return it.
  /// </summary>
  private static global::BravoNor.Engine.Components.PrimarySuperpower Read(BravoNor.Engine.Components.PrimarySuperpower obj, global::ProtoBuf.ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (obj == null)
      {
        BravoNor.Engine.Components.PrimarySuperpower PrimarySuperpower0 = new BravoNor.Engine.Components.PrimarySuperpower();
        global::ProtoBuf.ProtoReader.NoteObject(PrimarySuperpower0, reader);
        obj = PrimarySuperpower0;
      }
      reader.SkipField();
    }
    if (obj == null)
    {
      BravoNor.Engine.Components.PrimarySuperpower PrimarySuperpower1 = new BravoNor.Engine.Components.PrimarySuperpower();
      global::ProtoBuf.ProtoReader.NoteObject(PrimarySuperpower1, reader);
      obj = PrimarySuperpower1;
    }
    return obj;
  }
}
