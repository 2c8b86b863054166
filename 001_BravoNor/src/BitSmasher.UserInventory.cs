
public sealed partial class BitSmasher : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes an UnopenedBoosterPack as field 1 (PackTypeId) and repeated field 2 (Contents). The
    /// Read overload below must use the same numbers, or the values land in the wrong member or are
    /// skipped as unknown fields.
    /// </summary>
    private static void Write(BravoNor.Engine.Data.UnopenedBoosterPack obj, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is written: a subclass instance throws here instead of being written
        // without its extra members.
        if (obj.GetType() != typeof(BravoNor.Engine.Data.UnopenedBoosterPack)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Data.UnopenedBoosterPack), obj.GetType());
        var value_PackTypeId = obj.PackTypeId;
        // A null PackTypeId writes nothing, so on reading the member keeps the value a new
        // instance starts with rather than becoming null.
        if(value_PackTypeId != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(value_PackTypeId, dest);
        }

        var value_Contents = obj.Contents;
        // A null list and an empty list both write nothing, so they read back the same way and
        // Read cannot tell them apart.
        if(value_Contents != null)
        {
            var items = value_Contents;
            foreach(var item in items)
            {
                // Each element gets its own field-2 header and a length-delimited body. Three
                // contents, for example, give three field-2 records in a row, which Read gathers
                // into one list.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                // StartSubItem opens the length-prefixed body and EndSubItem closes it after the
                // nested Write, so the two calls must pair up for every element.
                var tok_item = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok_item, dest);
            }

        }

    }

    /// <summary>
    /// Loops until ReadFieldHeader returns 0 at the end of the message or sub-item. When obj is
    /// given, the fields are merged into it. When obj is null, an instance is created on the first
    /// field, whichever field that is, and registered with NoteObject.
    /// </summary>
    private static BravoNor.Engine.Data.UnopenedBoosterPack Read(BravoNor.Engine.Data.UnopenedBoosterPack obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.UnopenedBoosterPack(), source);
                        var tmp = source.ReadString();
                        // A null string leaves PackTypeId as it was.
                        if(tmp != null) obj.PackTypeId = tmp;

                        break;
                    }

                case 2:
                    {
                        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.UnopenedBoosterPack(), source);
                        var oldVal = obj.Contents;
                        // An existing list is appended to, not replaced, so reading into a pack
                        // that already has contents keeps the old entries. A list is created only
                        // when Contents is null.
                        var tmp = oldVal ?? new System.Collections.Generic.List<BravoNor.Engine.Data.BoosterPackContents>();
                        int field = source.FieldNumber;
                        // The header already read counts as the first element. TryReadFieldHeader
                        // consumes the next header only if it has the same field number, so a run
                        // of field-2 records is read in one pass. Records of that field that come
                        // after other fields return through the switch and are appended to the
                        // same list.
                        do
                        {
                            // The element starts as its type's default, and the
                            // BoosterPackContents Read overload fills it or creates it.
                            BravoNor.Engine.Data.BoosterPackContents item = default(BravoNor.Engine.Data.BoosterPackContents);
                            var tok_item = ProtoBuf.ProtoReader.StartSubItem(source);
                            item = Read(item, source);
                            ProtoBuf.ProtoReader.EndSubItem(tok_item, source);
                            tmp.Add(item);
                        } while (source.TryReadFieldHeader(field));
                        
                        // Only a newly created list needs assigning, because an existing one was
                        // filled in place.
                        if (!ReferenceEquals(oldVal, tmp)) obj.Contents = tmp;

                        break;
                    }

                default:
                    {
                        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.UnopenedBoosterPack(), source);
                        // Unknown field numbers are skipped, so data that carries extra fields
                        // still reads.
                        source.SkipField();
                        break;
                    }

            }

        }
        // A message with no fields still yields a fresh object rather than null.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.UnopenedBoosterPack(), source);
        return obj;
    }

    /// <summary>
    /// Writes PlayerInventory as fields 1 to 7: Cards, Heroes, UnopenedBoosterPacks, then
    /// GemsEarned, GemsPurchased, SilverAcquired and SilverSpent. These must stay in step with the
    /// Read overload below.
    /// </summary>
    private static void Write(BravoNor.Engine.Data.PlayerInventory obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(BravoNor.Engine.Data.PlayerInventory)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Data.PlayerInventory), obj.GetType());
        var value_Cards = obj.Cards;
        if(value_Cards != null)
        {
            var items = value_Cards;
            foreach(var item in items)
            {
                // Each dictionary entry becomes its own field-1 sub-message, written by the
                // KeyValuePair<int, int> overload.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var tok_item = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok_item, dest);
            }

        }

        var value_Heroes = obj.Heroes;
        if(value_Heroes != null)
        {
            var items = value_Heroes;
            foreach(var item in items)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                var tok_item = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok_item, dest);
            }

        }

        var value_UnopenedBoosterPacks = obj.UnopenedBoosterPacks;
        if(value_UnopenedBoosterPacks != null)
        {
            var items = value_UnopenedBoosterPacks;
            foreach(var item in items)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                // Unlike the dictionary entries, which pass null, each pack passes itself to
                // StartSubItem.
                var tok_item = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                // This goes through the UnopenedBoosterPack Write above, so its exact-type check
                // applies to every pack.
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok_item, dest);
            }

        }

        var value_GemsEarned = obj.GemsEarned;
        // The four counters are written every time, zero included. As protobuf varints, a negative
        // value takes ten bytes.
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value_GemsEarned, dest);
        var value_GemsPurchased = obj.GemsPurchased;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value_GemsPurchased, dest);
        var value_SilverAcquired = obj.SilverAcquired;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value_SilverAcquired, dest);
        var value_SilverSpent = obj.SilverSpent;
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value_SilverSpent, dest);
    }

    /// <summary>
    /// Follows the same loop, lazy creation and merge rules as the pack reader, for fields 1 to 7.
    /// </summary>
    private static BravoNor.Engine.Data.PlayerInventory Read(BravoNor.Engine.Data.PlayerInventory obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.PlayerInventory(), source);
                        var oldVal = obj.Cards;
                        // Entries go in through ICollection.Add, which throws ArgumentException
                        // for a key already present. That key may come from an earlier entry in
                        // the stream or from a Cards dictionary the object held before the read.
                        var tmp = oldVal ?? new System.Collections.Generic.Dictionary<int, int>();
                        int field = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.KeyValuePair<int, int> item = default(System.Collections.Generic.KeyValuePair<int, int>);
                            var tok_item = ProtoBuf.ProtoReader.StartSubItem(source);
                            item = Read(item, source);
                            ProtoBuf.ProtoReader.EndSubItem(tok_item, source);
                            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, int>>)tmp).Add(item);
                        } while (source.TryReadFieldHeader(field));
                        
                        // Assigned only when the dictionary was created here.
                        if (!ReferenceEquals(oldVal, tmp)) obj.Cards = tmp;

                        break;
                    }

                case 2:
                    {
                        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.PlayerInventory(), source);
                        var oldVal = obj.Heroes;
                        // Heroes follows the same merge and duplicate-key rules as Cards.
                        var tmp = oldVal ?? new System.Collections.Generic.Dictionary<string, int>();
                        int field = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.KeyValuePair<string, int> item = default(System.Collections.Generic.KeyValuePair<string, int>);
                            var tok_item = ProtoBuf.ProtoReader.StartSubItem(source);
                            item = Read(item, source);
                            ProtoBuf.ProtoReader.EndSubItem(tok_item, source);
                            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, int>>)tmp).Add(item);
                        } while (source.TryReadFieldHeader(field));
                        
                        if (!ReferenceEquals(oldVal, tmp)) obj.Heroes = tmp;

                        break;
                    }

                case 3:
                    {
                        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.PlayerInventory(), source);
                        var oldVal = obj.UnopenedBoosterPacks;
                        // Packs are appended to an existing list, as with Contents.
                        var tmp = oldVal ?? new System.Collections.Generic.List<BravoNor.Engine.Data.UnopenedBoosterPack>();
                        int field = source.FieldNumber;
                        do
                        {
                            BravoNor.Engine.Data.UnopenedBoosterPack item = default(BravoNor.Engine.Data.UnopenedBoosterPack);
                            var tok_item = ProtoBuf.ProtoReader.StartSubItem(source);
                            // The pack starts as default, so the pack Read creates each instance.
                            item = Read(item, source);
                            ProtoBuf.ProtoReader.EndSubItem(tok_item, source);
                            tmp.Add(item);
                        } while (source.TryReadFieldHeader(field));
                        
                        if (!ReferenceEquals(oldVal, tmp)) obj.UnopenedBoosterPacks = tmp;

                        break;
                    }

                case 4:
                    {
                        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.PlayerInventory(), source);
                        // A scalar overwrites: if field 4 appears twice in a stream, the later
                        // value wins.
                        var tmp = source.ReadInt32();
                        obj.GemsEarned = tmp;
                        break;
                    }

                case 5:
                    {
                        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.PlayerInventory(), source);
                        var tmp = source.ReadInt32();
                        obj.GemsPurchased = tmp;
                        break;
                    }

                case 6:
                    {
                        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.PlayerInventory(), source);
                        var tmp = source.ReadInt32();
                        obj.SilverAcquired = tmp;
                        break;
                    }

                case 7:
                    {
                        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.PlayerInventory(), source);
                        var tmp = source.ReadInt32();
                        obj.SilverSpent = tmp;
                        break;
                    }

                default:
                    {
                        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.PlayerInventory(), source);
                        source.SkipField();
                        break;
                    }

            }

        }
        // With no fields at all, the result is a new PlayerInventory with its initial values.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.PlayerInventory(), source);
        return obj;
    }

    /// <summary>
    /// Writes User as field 1 (Id), field 2 (InstallDateTime), and repeated fields 3 (TagCounters)
    /// and 4 (NamedDates).
    /// </summary>
    private static void Write(BravoNor.Engine.Data.User obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(BravoNor.Engine.Data.User)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Data.User), obj.GetType());
        var value_Id = obj.Id;
        if(value_Id != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(value_Id, dest);
        }

        var value_InstallDateTime = obj.InstallDateTime;
        // The DateTime is always written, even a default one. BclHelpers writes it as a nested
        // length-delimited value, hence the String wire type.
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.BclHelpers.WriteDateTime(value_InstallDateTime, dest);
        var value_TagCounters = obj.TagCounters;
        if(value_TagCounters != null)
        {
            var items = value_TagCounters;
            foreach(var item in items)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                var tok_item = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok_item, dest);
            }

        }

        var value_NamedDates = obj.NamedDates;
        if(value_NamedDates != null)
        {
            var items = value_NamedDates;
            foreach(var item in items)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                var tok_item = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok_item, dest);
            }

        }

    }

    /// <summary>
    /// Reads User with the same lazy creation and merge rules as the other readers.
    /// </summary>
    private static BravoNor.Engine.Data.User Read(BravoNor.Engine.Data.User obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.User(), source);
                        var tmp = source.ReadString();
                        if(tmp != null) obj.Id = tmp;

                        break;
                    }

                case 2:
                    {
                        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.User(), source);
                        // ReadDateTime consumes the nested value written by WriteDateTime and
                        // replaces InstallDateTime outright.
                        var tmp = ProtoBuf.BclHelpers.ReadDateTime(source);
                        obj.InstallDateTime = tmp;
                        break;
                    }

                case 3:
                    {
                        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.User(), source);
                        var oldVal = obj.TagCounters;
                        // TagCounters merges into an existing dictionary, and a repeated key
                        // throws, as with Cards.
                        var tmp = oldVal ?? new System.Collections.Generic.Dictionary<string, int>();
                        int field = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.KeyValuePair<string, int> item = default(System.Collections.Generic.KeyValuePair<string, int>);
                            var tok_item = ProtoBuf.ProtoReader.StartSubItem(source);
                            item = Read(item, source);
                            ProtoBuf.ProtoReader.EndSubItem(tok_item, source);
                            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, int>>)tmp).Add(item);
                        } while (source.TryReadFieldHeader(field));
                        
                        if (!ReferenceEquals(oldVal, tmp)) obj.TagCounters = tmp;

                        break;
                    }

                case 4:
                    {
                        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.User(), source);
                        var oldVal = obj.NamedDates;
                        // Each inner dictionary arrives whole through the KeyValuePair overload.
                        // If an outer key appears twice, Add throws rather than combining the two
                        // inner dictionaries.
                        var tmp = oldVal ?? new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, long>>();
                        int field = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, long>> item = default(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, long>>);
                            var tok_item = ProtoBuf.ProtoReader.StartSubItem(source);
                            item = Read(item, source);
                            ProtoBuf.ProtoReader.EndSubItem(tok_item, source);
                            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, long>>>)tmp).Add(item);
                        } while (source.TryReadFieldHeader(field));
                        
                        // Assigned only when the outer dictionary was created here.
                        if (!ReferenceEquals(oldVal, tmp)) obj.NamedDates = tmp;

                        break;
                    }

                default:
                    {
                        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.User(), source);
                        source.SkipField();
                        break;
                    }

            }

        }
        // An empty User message returns a new User rather than null.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Data.User(), source);
        return obj;
    }
}

