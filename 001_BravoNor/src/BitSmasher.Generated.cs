public sealed partial class BitSmasher : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes the subtype-specific fields of an effect descriptor as one length-delimited
    /// sub-message, and uses the field number to record which subtype it is. Read(EffectDescriptor)
    /// reverses this. The field number chosen here must match the case label there for the same
    /// subtype. Otherwise a round trip would produce the wrong class. obj must not be null: a null
    /// value fails every type test and then throws at obj.GetType().
    /// </summary>
    private static void Write(BravoNor.Engine.Components.EffectDescriptor obj, global::ProtoBuf.ProtoWriter dest)
    {
        #pragma warning disable CS0168, CS0183, CS0219
        // The tests run top to bottom, and the first match wins. If any listed subtype derives
        // from another listed one, the derived type must be tested first. Otherwise it would be
        // written under its parent's field number.
        if (obj is BravoNor.Engine.Components.RemovableEffectDescriptor t_BravoNor_Engine_Components_RemovableEffectDescriptor)
        {
            // Wire type String marks a length-delimited payload. The key byte is (field << 3) | 2,
            // so field 1 encodes as 0x0A, and field 14 later encodes as (14 << 3) | 2 = 114.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            // Passing null means no object identity is recorded for the sub-item. The returned
            // token must be handed back to EndSubItem for the same writer.
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            // Overload resolution uses the static type of the pattern variable, so this call goes
            // to the Write overload for that subtype rather than back into this method.
            Write(t_BravoNor_Engine_Components_RemovableEffectDescriptor, dest);
            // Closing the sub-item finalises the payload so its length prefix covers exactly what
            // the nested Write emitted. Skipping this call would leave the writer inside the
            // sub-item.
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.DrawCardEffectDescriptor t_BravoNor_Engine_Components_DrawCardEffectDescriptor)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(t_BravoNor_Engine_Components_DrawCardEffectDescriptor, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.HealEffectDescriptor t_BravoNor_Engine_Components_HealEffectDescriptor)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(t_BravoNor_Engine_Components_HealEffectDescriptor, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.AttackInLaneEffectDescriptor t_BravoNor_Engine_Components_AttackInLaneEffectDescriptor)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(t_BravoNor_Engine_Components_AttackInLaneEffectDescriptor, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.GainSunEffectDescriptor t_BravoNor_Engine_Components_GainSunEffectDescriptor)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(t_BravoNor_Engine_Components_GainSunEffectDescriptor, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.CreateCardEffectDescriptor t_BravoNor_Engine_Components_CreateCardEffectDescriptor)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(t_BravoNor_Engine_Components_CreateCardEffectDescriptor, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor t_BravoNor_Engine_Components_CreateCardFromSubsetEffectDescriptor)
        {
            // Field number 7 is not used by any branch, so the numbering jumps from 6 to 8.
            // Read(EffectDescriptor) has the same gap, and data carrying field 7 falls into its
            // default case.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(t_BravoNor_Engine_Components_CreateCardFromSubsetEffectDescriptor, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor t_BravoNor_Engine_Components_DrawCardFromSubsetEffectDescriptor)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(t_BravoNor_Engine_Components_DrawCardFromSubsetEffectDescriptor, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor t_BravoNor_Engine_Components_TransformIntoCardFromSubsetEffectDescriptor)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(t_BravoNor_Engine_Components_TransformIntoCardFromSubsetEffectDescriptor, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor t_BravoNor_Engine_Components_ChargeBlockMeterEffectDescriptor)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(t_BravoNor_Engine_Components_ChargeBlockMeterEffectDescriptor, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor t_BravoNor_Engine_Components_CreateCardInDeckEffectDescriptor)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(t_BravoNor_Engine_Components_CreateCardInDeckEffectDescriptor, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor t_BravoNor_Engine_Components_CanPlayFighterInSurprisePhaseEffectDescriptor)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(t_BravoNor_Engine_Components_CanPlayFighterInSurprisePhaseEffectDescriptor, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.DamageEffectRedirectorDescriptor t_BravoNor_Engine_Components_DamageEffectRedirectorDescriptor)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(t_BravoNor_Engine_Components_DamageEffectRedirectorDescriptor, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj.GetType() != typeof(BravoNor.Engine.Components.EffectDescriptor))
        {
            // An object whose exact type is EffectDescriptor falls through and writes nothing,
            // because the base carries no fields of its own here. Any other runtime type that
            // matched no branch above is rejected.
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.EffectDescriptor), obj.GetType());
        }
        #pragma warning restore CS0168, CS0183, CS0219
    }

    /// <summary>
    /// Reads field headers until the sub-message ends, and uses each field number to pick the
    /// concrete EffectDescriptor subtype. It returns whatever instance the nested subtype read
    /// produced. obj may be null on entry, in which case the nested read is left to create the
    /// instance. A message with no recognised subtype field cannot produce a result and throws
    /// after the loop.
    /// </summary>
    private static BravoNor.Engine.Components.EffectDescriptor Read(BravoNor.Engine.Components.EffectDescriptor obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Fields may arrive in any order, and a repeated field is processed again, carrying
        // the same obj forward.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            #pragma warning disable CS0168, CS0183, CS0252, CS0219
            // Each case number here pairs with the field number written for the same subtype in
            // Write(EffectDescriptor).
            switch (num)
            {
            case 1:
            {
                // An existing obj of another type cannot be filled as this subtype. A null obj
                // skips this block, and the cast below then passes null down to the nested read.
                if (obj != null && !(obj is BravoNor.Engine.Components.RemovableEffectDescriptor))
                {
                    // RemovableEffectDescriptor is handled by throwing rather than creating an
                    // instance. This contrasts with every other case, which constructs its subtype
                    // before merging.
                    global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(BravoNor.Engine.Components.RemovableEffectDescriptor));
                    obj = (BravoNor.Engine.Components.EffectDescriptor)global::ProtoBuf.ProtoReader.Merge(source, obj, null);
                }
                // When obj is null this cast yields null, and it only succeeds otherwise because
                // the block above has ensured obj is of this subtype.
                var tmp = (BravoNor.Engine.Components.RemovableEffectDescriptor)obj;
                // Enters the length-delimited payload, so the nested read stops at the payload's
                // end rather than at the end of the outer message. The token must be passed to
                // EndSubItem below.
                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                // The nested read may return a new instance, for example when tmp was null.
                // Assigning its result back to obj keeps the outer loop working on that instance.
                obj = Read(tmp, source);
                // Leaves the payload and returns the reader to the outer message. The loop then
                // continues with the next header of the enclosing descriptor.
                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                break;
            }
            case 2:
            {
                if (obj != null && !(obj is BravoNor.Engine.Components.DrawCardEffectDescriptor))
                {
                    // The subtype is constructed here only because obj already holds an instance
                    // of a different type, which must be replaced.
                    var created = new BravoNor.Engine.Components.DrawCardEffectDescriptor();
                    // Registers the new instance with the reader before it is filled, so reference
                    // tracking sees this object rather than the one it replaces.
                    global::ProtoBuf.ProtoReader.NoteObject(created, source);
                    // Merge moves the data already read into the old obj across to the newly
                    // created subtype instance and returns that instance. Fields seen before this
                    // subtype tag are therefore not lost.
                    obj = (BravoNor.Engine.Components.EffectDescriptor)global::ProtoBuf.ProtoReader.Merge(source, obj, created);
                }
                // After the possible replacement above, obj is either null or of this subtype, so
                // the cast cannot fail on a mismatched type.
                var tmp = (BravoNor.Engine.Components.DrawCardEffectDescriptor)obj;
                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                // Overload resolution on the static type of tmp picks the read for this specific
                // subtype. That read fills the instance, or creates one when tmp is null.
                obj = Read(tmp, source);
                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                break;
            }
            case 3:
            {
                if (obj != null && !(obj is BravoNor.Engine.Components.HealEffectDescriptor))
                {
                    var created = new BravoNor.Engine.Components.HealEffectDescriptor();
                    global::ProtoBuf.ProtoReader.NoteObject(created, source);
                    obj = (BravoNor.Engine.Components.EffectDescriptor)global::ProtoBuf.ProtoReader.Merge(source, obj, created);
                }
                var tmp = (BravoNor.Engine.Components.HealEffectDescriptor)obj;
                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                obj = Read(tmp, source);
                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                break;
            }
            case 4:
            {
                if (obj != null && !(obj is BravoNor.Engine.Components.AttackInLaneEffectDescriptor))
                {
                    var created = new BravoNor.Engine.Components.AttackInLaneEffectDescriptor();
                    global::ProtoBuf.ProtoReader.NoteObject(created, source);
                    obj = (BravoNor.Engine.Components.EffectDescriptor)global::ProtoBuf.ProtoReader.Merge(source, obj, created);
                }
                var tmp = (BravoNor.Engine.Components.AttackInLaneEffectDescriptor)obj;
                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                obj = Read(tmp, source);
                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                break;
            }
            case 5:
            {
                if (obj != null && !(obj is BravoNor.Engine.Components.GainSunEffectDescriptor))
                {
                    var created = new BravoNor.Engine.Components.GainSunEffectDescriptor();
                    global::ProtoBuf.ProtoReader.NoteObject(created, source);
                    obj = (BravoNor.Engine.Components.EffectDescriptor)global::ProtoBuf.ProtoReader.Merge(source, obj, created);
                }
                var tmp = (BravoNor.Engine.Components.GainSunEffectDescriptor)obj;
                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                obj = Read(tmp, source);
                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                break;
            }
            case 6:
            {
                if (obj != null && !(obj is BravoNor.Engine.Components.CreateCardEffectDescriptor))
                {
                    var created = new BravoNor.Engine.Components.CreateCardEffectDescriptor();
                    global::ProtoBuf.ProtoReader.NoteObject(created, source);
                    obj = (BravoNor.Engine.Components.EffectDescriptor)global::ProtoBuf.ProtoReader.Merge(source, obj, created);
                }
                var tmp = (BravoNor.Engine.Components.CreateCardEffectDescriptor)obj;
                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                obj = Read(tmp, source);
                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                break;
            }
            // Case 7 is absent, so field 7 in incoming data is treated as unknown by the default
            // branch.
            case 8:
            {
                if (obj != null && !(obj is BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor))
                {
                    var created = new BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor();
                    global::ProtoBuf.ProtoReader.NoteObject(created, source);
                    obj = (BravoNor.Engine.Components.EffectDescriptor)global::ProtoBuf.ProtoReader.Merge(source, obj, created);
                }
                var tmp = (BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor)obj;
                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                obj = Read(tmp, source);
                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                break;
            }
            case 9:
            {
                if (obj != null && !(obj is BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor))
                {
                    var created = new BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor();
                    global::ProtoBuf.ProtoReader.NoteObject(created, source);
                    obj = (BravoNor.Engine.Components.EffectDescriptor)global::ProtoBuf.ProtoReader.Merge(source, obj, created);
                }
                var tmp = (BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor)obj;
                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                obj = Read(tmp, source);
                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                break;
            }
            case 10:
            {
                if (obj != null && !(obj is BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor))
                {
                    var created = new BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor();
                    global::ProtoBuf.ProtoReader.NoteObject(created, source);
                    obj = (BravoNor.Engine.Components.EffectDescriptor)global::ProtoBuf.ProtoReader.Merge(source, obj, created);
                }
                var tmp = (BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor)obj;
                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                obj = Read(tmp, source);
                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                break;
            }
            case 11:
            {
                if (obj != null && !(obj is BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor))
                {
                    var created = new BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor();
                    global::ProtoBuf.ProtoReader.NoteObject(created, source);
                    obj = (BravoNor.Engine.Components.EffectDescriptor)global::ProtoBuf.ProtoReader.Merge(source, obj, created);
                }
                var tmp = (BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor)obj;
                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                obj = Read(tmp, source);
                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                break;
            }
            case 12:
            {
                if (obj != null && !(obj is BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor))
                {
                    var created = new BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor();
                    global::ProtoBuf.ProtoReader.NoteObject(created, source);
                    obj = (BravoNor.Engine.Components.EffectDescriptor)global::ProtoBuf.ProtoReader.Merge(source, obj, created);
                }
                var tmp = (BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor)obj;
                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                obj = Read(tmp, source);
                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                break;
            }
            case 13:
            {
                if (obj != null && !(obj is BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor))
                {
                    var created = new BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor();
                    global::ProtoBuf.ProtoReader.NoteObject(created, source);
                    obj = (BravoNor.Engine.Components.EffectDescriptor)global::ProtoBuf.ProtoReader.Merge(source, obj, created);
                }
                var tmp = (BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor)obj;
                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                obj = Read(tmp, source);
                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                break;
            }
            case 14:
            {
                if (obj != null && !(obj is BravoNor.Engine.Components.DamageEffectRedirectorDescriptor))
                {
                    var created = new BravoNor.Engine.Components.DamageEffectRedirectorDescriptor();
                    global::ProtoBuf.ProtoReader.NoteObject(created, source);
                    obj = (BravoNor.Engine.Components.EffectDescriptor)global::ProtoBuf.ProtoReader.Merge(source, obj, created);
                }
                var tmp = (BravoNor.Engine.Components.DamageEffectRedirectorDescriptor)obj;
                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                obj = Read(tmp, source);
                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                break;
            }
            default:
            {
                // An unknown field arriving before any subtype field leaves no instance to attach
                // it to. The base type is not created here, so this throws.
                if (obj == null)
                {
                    global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(BravoNor.Engine.Components.EffectDescriptor));
                    obj = null;
                }
                // When an instance exists, the unknown field is discarded, so data with extra
                // field numbers still loads.
                source.SkipField();
                break;
            }
            #pragma warning restore CS0168, CS0183, CS0252, CS0219
            }
        }
        // Reaching the end with obj still null means neither the caller nor any subtype field
        // supplied an instance. For example, an empty payload with null obj ends here and throws.
        if (obj == null)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(BravoNor.Engine.Components.EffectDescriptor));
            obj = null;
        }
        // The returned instance may differ from the obj passed in, because a case above may have
        // replaced it with a merged or newly created subtype. Callers must use the return value.
        return obj;
    }

    /// <summary>
    /// Writes a Card as one varint field holding its Guid. Only the exact Card type is accepted, so
    /// a subclass instance throws rather than losing its extra data.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.Card obj, global::ProtoBuf.ProtoWriter dest)
    {
        #pragma warning disable CS0168, CS0183, CS0219
        if (obj.GetType() != typeof(BravoNor.Engine.Components.Card))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Card), obj.GetType());
        }
        // The value is written even when it is zero, so a default Card still produces the field.
        int t_guid = (int)obj.Guid;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // For example, a Guid of 5 encodes as the bytes 0x08 0x05: the key is (1 << 3) | 0 = 8. A
        // negative value is sign-extended by WriteInt32 and takes ten bytes.
        global::ProtoBuf.ProtoWriter.WriteInt32(t_guid, dest);
        #pragma warning restore CS0168, CS0183, CS0219
    }

    /// <summary>
    /// Reads a Card, creating the instance lazily on the first field if the caller passed null. It
    /// always returns a non-null Card, even for an empty message.
    /// </summary>
    private static BravoNor.Engine.Components.Card Read(BravoNor.Engine.Components.Card obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            #pragma warning disable CS0168, CS0183, CS0252, CS0219
            switch (num)
            {
            case 1:
            {
                // Every case performs the same null check, so the instance exists no matter which
                // field arrives first.
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.Card();
                    // The new Card is registered before any of its fields are set, so reference
                    // tracking sees it from the start.
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // If field 1 appears more than once, each occurrence overwrites Guid, so the last
                // value wins.
                int t_guid = source.ReadInt32();
                obj.Guid = t_guid;
                break;
            }
            // Unknown fields are skipped after the instance exists. A Card serialised with extra
            // fields therefore still reads, keeping only Guid.
            default:
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.Card();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                source.SkipField();
                break;
            }
            #pragma warning restore CS0168, CS0183, CS0252, CS0219
            }
        }
        // An empty payload never enters the loop. This block still yields a fresh Card with
        // default values rather than null.
        if (obj == null)
        {
            obj = new BravoNor.Engine.Components.Card();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }

    /// <summary>
    /// Writes a Deck as two varint fields in a fixed order: MinimumSize as field 1, then
    /// ShuffleAtStartOfGame as field 2. An exact-type check rejects subclasses, as for Card.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.Deck obj, global::ProtoBuf.ProtoWriter dest)
    {
        #pragma warning disable CS0168, CS0183, CS0219
        if (obj.GetType() != typeof(BravoNor.Engine.Components.Deck))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Deck), obj.GetType());
        }
        // For example, a MinimumSize of 30 encodes as 0x08 0x1E. The value is always written,
        // including zero.
        int t_minimumSize = (int)obj.MinimumSize;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(t_minimumSize, dest);
        // A bool is written as varint 0 or 1 under key (2 << 3) | 0 = 0x10, so true becomes 0x10
        // 0x01. False is still written explicitly.
        bool t_shuffleAtStartOfGame = (bool)obj.ShuffleAtStartOfGame;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(t_shuffleAtStartOfGame, dest);
        #pragma warning restore CS0168, CS0183, CS0219
    }

    /// <summary>
    /// Reads a Deck whose two fields may arrive in either order. Each field creates the Deck if it
    /// does not exist yet. The result is never null.
    /// </summary>
    private static BravoNor.Engine.Components.Deck Read(BravoNor.Engine.Components.Deck obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            #pragma warning disable CS0168, CS0183, CS0252, CS0219
            switch (num)
            {
            case 1:
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.Deck();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // A missing field 1 leaves MinimumSize at whatever the Deck constructor set,
                // because this assignment is the only one made by this method.
                int t_minimumSize = source.ReadInt32();
                obj.MinimumSize = t_minimumSize;
                break;
            }
            case 2:
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.Deck();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // Any non-zero varint reads as true under protobuf rules, so a value of 2 also
                // sets ShuffleAtStartOfGame.
                bool t_shuffleAtStartOfGame = source.ReadBoolean();
                obj.ShuffleAtStartOfGame = t_shuffleAtStartOfGame;
                break;
            }
            default:
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.Deck();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                source.SkipField();
                break;
            }
            #pragma warning restore CS0168, CS0183, CS0252, CS0219
            }
        }
        // With no fields present, a default Deck is created and registered, so callers never
        // receive null.
        if (obj == null)
        {
            obj = new BravoNor.Engine.Components.Deck();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }

    /// <summary>
    /// Writes DeckAssociation as the single varint field DeckEntityId, always present and under
    /// field 1. Subclasses are rejected by the exact-type check.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.DeckAssociation obj, global::ProtoBuf.ProtoWriter dest)
    {
        #pragma warning disable CS0168, CS0183, CS0219
        if (obj.GetType() != typeof(BravoNor.Engine.Components.DeckAssociation))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.DeckAssociation), obj.GetType());
        }
        // The cast to int fixes the wire form as a signed 32-bit varint. The reader must therefore
        // use ReadInt32 for field 1, which it does.
        int t_deckEntityId = (int)obj.DeckEntityId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(t_deckEntityId, dest);
        #pragma warning restore CS0168, CS0183, CS0219
    }

    /// <summary>
    /// Reads DeckAssociation, creating the instance on the first field or at the end if the caller
    /// passed null. Unknown fields are skipped, and a repeated field 1 keeps the last value.
    /// </summary>
    private static BravoNor.Engine.Components.DeckAssociation Read(BravoNor.Engine.Components.DeckAssociation obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            #pragma warning disable CS0168, CS0183, CS0252, CS0219
            switch (num)
            {
            case 1:
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.DeckAssociation();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // Only field 1 is assigned, so DeckEntityId is the sole member restored. Any other
                // state keeps its constructor value.
                int t_deckEntityId = source.ReadInt32();
                obj.DeckEntityId = t_deckEntityId;
                break;
            }
            default:
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.DeckAssociation();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                source.SkipField();
                break;
            }
            #pragma warning restore CS0168, CS0183, CS0252, CS0219
            }
        }
        // An empty message still produces a registered default DeckAssociation rather than null.
        if (obj == null)
        {
            obj = new BravoNor.Engine.Components.DeckAssociation();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }

    /// <summary>
    /// Writes DeckElement with the same layout as DeckAssociation: DeckEntityId as varint field 1.
    /// The two wire forms are byte-identical for equal ids, so a payload does not identify which of
    /// the two types it holds.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.DeckElement obj, global::ProtoBuf.ProtoWriter dest)
    {
        #pragma warning disable CS0168, CS0183, CS0219
        if (obj.GetType() != typeof(BravoNor.Engine.Components.DeckElement))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.DeckElement), obj.GetType());
        }
        // Zero is written like any other id, so the field appears even for a default DeckElement.
        int t_deckEntityId = (int)obj.DeckEntityId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(t_deckEntityId, dest);
        #pragma warning restore CS0168, CS0183, CS0219
    }

    /// <summary>
    /// Reads DeckElement with lazy creation, skipping of unknown fields and a non-null result,
    /// following the same rules as the DeckAssociation read.
    /// </summary>
    private static BravoNor.Engine.Components.DeckElement Read(BravoNor.Engine.Components.DeckElement obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            #pragma warning disable CS0168, CS0183, CS0252, CS0219
            switch (num)
            {
            case 1:
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.DeckElement();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // Repeated occurrences of field 1 overwrite DeckEntityId, so only the last one
                // read is kept.
                int t_deckEntityId = source.ReadInt32();
                obj.DeckEntityId = t_deckEntityId;
                break;
            }
            default:
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.DeckElement();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                source.SkipField();
                break;
            }
            #pragma warning restore CS0168, CS0183, CS0252, CS0219
            }
        }
        // With no fields read and no instance supplied, a default DeckElement is created and noted
        // here.
        if (obj == null)
        {
            obj = new BravoNor.Engine.Components.DeckElement();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }

    /// <summary>
    /// Writes the card ids of a DiscardPile as repeated varint field 1. Only the exact DiscardPile
    /// type is accepted.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.DiscardPile obj, global::ProtoBuf.ProtoWriter dest)
    {
        #pragma warning disable CS0168, CS0183, CS0219
        if (obj.GetType() != typeof(BravoNor.Engine.Components.DiscardPile))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.DiscardPile), obj.GetType());
        }
        // The as-cast yields null unless CardIds is a List<int>. In that case the check below
        // writes no ids at all, whatever the collection holds.
        var list = obj.CardIds as global::System.Collections.Generic.List<int>;
        // Ids are written in list order. An empty list writes nothing, so the reader sees no field
        // 1 at all.
        if (list != null) { foreach (int _t_cardIds in list) {
        // Each id gets its own header rather than one packed block. Ids 3 and 7, for example,
        // become 0x08 0x03 0x08 0x07.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(_t_cardIds, dest);
        } }
        #pragma warning restore CS0168, CS0183, CS0219
    }
}
