/*
 * Converts targeting filters and trigger conditions to and from the protobuf wire format with
 * protobuf-net, using paired Write and Read overloads for each type. Each Read loops over field
 * headers until the reader reports the end of the current message. It creates its object only when
 * the first field arrives, or at the end if there were none, and registers each new instance with
 * NoteObject. Nested filters and queries are length-delimited sub-messages, so a Read or Write
 * calls the matching overload between a StartSubItem and EndSubItem pair. Enum values are mapped
 * to and from fixed integers, and any value outside the mapping throws.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class BitSmasher : TypeModel
{
    /// <summary>
    /// Builds a TargetEntityFilter, or one of its subtypes, from the reader. Fields 1 and 2 carry a
    /// PrimaryTargetFilter or SecondaryTargetFilter sub-message, and when one appears obj is
    /// replaced by the subtype instance. Fields 3 to 9 set the base properties. The caller may pass
    /// an existing instance to merge into, or null. The method never returns null.
    /// </summary>
    private static BravoNor.Engine.Components.TargetEntityFilter Read(BravoNor.Engine.Components.TargetEntityFilter obj, ProtoReader reader)
    {
        // Enum results are held in locals declared outside the loop, so each switch writes to one
        // variable before it is copied onto obj; a field that repeats simply overwrites the
        // earlier value.
        BravoNor.Engine.Components.TargetSelectionType selectionType = default;
        BravoNor.Engine.Components.TargetScopeType scopeType = default;
        BravoNor.Engine.Components.TargetScopeSortValue sortValue = default;
        BravoNor.Engine.Components.TargetScopeSortMethod sortMethod = default;
        BravoNor.Engine.Components.AdditionalTargetType additionalType = default;
        
        
        int field;
        // ReadFieldHeader returns 0 at the end of the stream or at the limit set by an enclosing
        // StartSubItem, so this loop reads exactly one message; a nested call ends at its own
        // sub-message boundary.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                // If an instance already exists but is not yet the primary subtype, a new
                // PrimaryTargetFilter is created. The data read so far is then moved into it so
                // that earlier base fields are not lost. When obj is null, the null passes
                // straight to the subtype overload.
                if (obj != null && !(obj is BravoNor.Engine.Components.PrimaryTargetFilter))
                {
                    var created = new BravoNor.Engine.Components.PrimaryTargetFilter();
                    ProtoReader.NoteObject(created, reader);
                    // ProtoReader.Merge carries the state of the old object into the new subtype
                    // instance through the model, and the result becomes obj from here on.
                    obj = ((BravoNor.Engine.Components.PrimaryTargetFilter)(ProtoReader.Merge(reader, obj, created)));
                }

                var primary = ((BravoNor.Engine.Components.PrimaryTargetFilter)obj);
                // The subtype body is length-prefixed. StartSubItem limits reading to that length,
                // and EndSubItem checks the limit was reached and restores the outer message; the
                // token must be handed back unchanged.
                var token = ProtoReader.StartSubItem(reader);

                // Calls the overload for PrimaryTargetFilter, which reads the subtype's own fields
                // into the same instance.
                var result = Read(primary, reader);
                ProtoReader.EndSubItem(token, reader);
                // The returned instance replaces obj, so later base fields such as NumTargets are
                // set on the subtype object.
                obj = result;
            }
            else if (field == 2)
            {
                // Same promotion as field 1, but for the secondary subtype; if both fields 1 and 2
                // appear, the later one decides the final runtime type.
                if (obj != null && !(obj is BravoNor.Engine.Components.SecondaryTargetFilter))
                {
                    var created = new BravoNor.Engine.Components.SecondaryTargetFilter();
                    ProtoReader.NoteObject(created, reader);
                    obj = ((BravoNor.Engine.Components.SecondaryTargetFilter)(ProtoReader.Merge(reader, obj, created)));
                }

                var secondary = ((BravoNor.Engine.Components.SecondaryTargetFilter)obj);
                var token = ProtoReader.StartSubItem(reader);

                var result = Read(secondary, reader);
                ProtoReader.EndSubItem(token, reader);
                obj = result;
            }
            else
            {
                int value;
                if (field == 3)
                {
                    // Every branch creates the base type on demand, so a message with only base
                    // fields produces a plain TargetEntityFilter, not a subtype.
                    if (obj == null)
                    {
                        obj = new BravoNor.Engine.Components.TargetEntityFilter();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    value = reader.ReadInt32();
                
                    // Wire value 0 maps to Source, 1 to Secondary and 2 to Additional; for
                    // example, field 3 with value 2 sets SelectionType to Additional.
                    switch (value)
                    {
                        default:
                            // ThrowEnumException throws, so an unknown number such as 3 stops the
                            // read here and the assignment below is never reached with a bad
                            // value.
                            reader.ThrowEnumException(typeof(BravoNor.Engine.Components.TargetSelectionType), value);
                            break;
                        case 0:
                            {
                            selectionType = BravoNor.Engine.Components.TargetSelectionType.Source;
                            break;
                            }
                        
                        case 1:
                            {
                            selectionType = BravoNor.Engine.Components.TargetSelectionType.Secondary;
                            break;
                            }
                        
                        case 2:
                            {
                            selectionType = BravoNor.Engine.Components.TargetSelectionType.Additional;
                            break;
                            }
                        
                    }
                    obj.SelectionType = selectionType;
                }
                else if (field == 4)
                {
                    if (obj == null)
                    {
                        obj = new BravoNor.Engine.Components.TargetEntityFilter();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    value = reader.ReadInt32();
                    // NumTargets is stored as read, with no range check; a negative or zero count
                    // passes through unchanged.
                    obj.NumTargets = value;
                }
                else if (field == 5)
                {
                    if (obj == null)
                    {
                        obj = new BravoNor.Engine.Components.TargetEntityFilter();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    value = reader.ReadInt32();
                
                    // Wire value 0 maps to SolBought, 1 to NewestSummon and 2 to Sun; any other
                    // number throws.
                    switch (value)
                    {
                        default:
                            reader.ThrowEnumException(typeof(BravoNor.Engine.Components.TargetScopeType), value);
                            break;
                        case 0:
                            {
                            scopeType = BravoNor.Engine.Components.TargetScopeType.Random;
                            break;
                            }
                        
                        case 1:
                            {
                            scopeType = BravoNor.Engine.Components.TargetScopeType.All;
                            break;
                            }
                        
                    }
                    obj.TargetScopeType = scopeType;
                }
                else if (field == 6)
                {
                    if (obj == null)
                    {
                        obj = new BravoNor.Engine.Components.TargetEntityFilter();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    value = reader.ReadInt32();
                
                    switch (value)
                    {
                        default:
                            reader.ThrowEnumException(typeof(BravoNor.Engine.Components.TargetScopeSortValue), value);
                            break;
                        case 0:
                            {
                            sortValue = BravoNor.Engine.Components.TargetScopeSortValue.SolBought;
                            break;
                            }
                        
                        case 1:
                            {
                            sortValue = BravoNor.Engine.Components.TargetScopeSortValue.NewestSummon;
                            break;
                            }
                        
                        case 2:
                            {
                            sortValue = BravoNor.Engine.Components.TargetScopeSortValue.Sun;
                            break;
                            }
                        
                    }
                    obj.TargetScopeSortValue = sortValue;
                }
                else if (field == 7)
                {
                    if (obj == null)
                    {
                        obj = new BravoNor.Engine.Components.TargetEntityFilter();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    value = reader.ReadInt32();
                
                    // The mapping is 0 to Max, 1 to Min and 2 to All; this order must stay in step
                    // with the writer for this type, or saved data will load with the wrong sort
                    // method.
                    switch (value)
                    {
                        default:
                            reader.ThrowEnumException(typeof(BravoNor.Engine.Components.TargetScopeSortMethod), value);
                            break;
                        case 0:
                            {
                            sortMethod = BravoNor.Engine.Components.TargetScopeSortMethod.Max;
                            break;
                            }
                        
                        case 1:
                            {
                            sortMethod = BravoNor.Engine.Components.TargetScopeSortMethod.Min;
                            break;
                            }
                        
                        case 2:
                            {
                            sortMethod = BravoNor.Engine.Components.TargetScopeSortMethod.All;
                            break;
                            }
                        
                    }
                    obj.TargetScopeSortMethod = sortMethod;
                }
                else if (field == 8)
                {
                    if (obj == null)
                    {
                        obj = new BravoNor.Engine.Components.TargetEntityFilter();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    value = reader.ReadInt32();
                
                    // AdditionalTargetType has only two wire values, 0 for Max and 1 for Random,
                    // so a 2 here throws even though other enums in this method accept it.
                    switch (value)
                    {
                        default:
                            reader.ThrowEnumException(typeof(BravoNor.Engine.Components.AdditionalTargetType), value);
                            break;
                        case 0:
                            {
                            additionalType = BravoNor.Engine.Components.AdditionalTargetType.Max;
                            break;
                            }
                        
                        case 1:
                            {
                            additionalType = BravoNor.Engine.Components.AdditionalTargetType.Random;
                            break;
                            }
                        
                    }
                    obj.AdditionalTargetType = additionalType;
                }
                else if (field == 9)
                {
                    if (obj == null)
                    {
                        obj = new BravoNor.Engine.Components.TargetEntityFilter();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // The current query is passed in so that a repeated field 9 merges into the
                    // existing object rather than replacing it, following protobuf merge rules.
                    var current = obj.AdditionalTargetQuery;
                    var token = ProtoReader.StartSubItem(reader);

                    var read = Read(current, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var updated = read;
                    // A null result leaves any query already on the object in place.
                    if (updated != null)
                    {
                        
                            obj.AdditionalTargetQuery = updated;
                        
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new BravoNor.Engine.Components.TargetEntityFilter();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // Unknown field numbers are skipped by wire type, so data written with extra
                    // fields still loads; the object is created first so the result is never null.
                    reader.SkipField();
                }
            }
        }
        // An empty message, where the first header read is 0, still yields a new registered
        // instance.
        if (obj == null)
        {
            obj = new BravoNor.Engine.Components.TargetEntityFilter();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    
    /// <summary>
    /// Writes a TriggerSourceFilter, whose only serialized member is the Query inherited from
    /// EntityFilter, as field 1.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.TriggerSourceFilter obj, ProtoWriter writer)
    {
        // Only the exact type is accepted. A derived instance would need its own subtype fields
        // written, so ThrowUnexpectedSubtype throws instead of silently dropping them.
        if (obj.GetType() != typeof(BravoNor.Engine.Components.TriggerSourceFilter))
            TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.TriggerSourceFilter), obj.GetType());
        var query = ((BravoNor.Engine.Components.EntityFilter)obj).Query;
        // When Query is null nothing is written, so the message is empty, and reading it back
        // gives a filter whose Query is left as the constructor sets it.
        if (query == null)
            return;
        // WireType.String marks a length-delimited value, which is how protobuf encodes embedded
        // messages.
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        // StartSubItem reserves room for the length prefix. EndSubItem fills it in once the nested
        // Write has finished, so the two calls must stay paired around it.
        var token = ProtoWriter.StartSubItem(query, writer);
        Write(query, writer);
        ProtoWriter.EndSubItem(token, writer);
    }
    
    /// <summary>
    /// Reads a TriggerSourceFilter. Field 1 is merged into the inherited Query, and any other field
    /// is skipped. The cast to EntityFilter reaches the base property, and the method returns a
    /// non-null instance even for an empty message.
    /// </summary>
    private static BravoNor.Engine.Components.TriggerSourceFilter Read(BravoNor.Engine.Components.TriggerSourceFilter obj, ProtoReader reader)
    {
        
        
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.TriggerSourceFilter();
                    ProtoReader.NoteObject(obj, reader);
                }
                // The existing Query is read first so a repeated field 1 merges into it instead of
                // replacing it.
                var current = ((BravoNor.Engine.Components.EntityFilter)obj).Query;
                var token = ProtoReader.StartSubItem(reader);

                var read = Read(current, reader);
                ProtoReader.EndSubItem(token, reader);
                var updated = read;
                if (updated != null)
                {
                    
                        ((BravoNor.Engine.Components.EntityFilter)obj).Query = updated;
                    
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.TriggerSourceFilter();
                    ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new BravoNor.Engine.Components.TriggerSourceFilter();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    
    /// <summary>
    /// Same layout as the trigger source writer: an exact-type check, then the inherited Query as
    /// field 1 only when it is not null.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.TriggerTargetFilter obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.TriggerTargetFilter))
            TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.TriggerTargetFilter), obj.GetType());
        var query = ((BravoNor.Engine.Components.EntityFilter)obj).Query;
        if (query == null)
            return;
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        var token = ProtoWriter.StartSubItem(query, writer);
        Write(query, writer);
        ProtoWriter.EndSubItem(token, writer);
    }
    
    /// <summary>
    /// Mirrors the trigger source reader for TriggerTargetFilter. Field 1 merges into Query, other
    /// fields are skipped, and an empty message still returns a new instance.
    /// </summary>
    private static BravoNor.Engine.Components.TriggerTargetFilter Read(BravoNor.Engine.Components.TriggerTargetFilter obj, ProtoReader reader)
    {
        
        
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.TriggerTargetFilter();
                    ProtoReader.NoteObject(obj, reader);
                }
                var current = ((BravoNor.Engine.Components.EntityFilter)obj).Query;
                var token = ProtoReader.StartSubItem(reader);

                var read = Read(current, reader);
                ProtoReader.EndSubItem(token, reader);
                var updated = read;
                if (updated != null)
                {
                    
                        ((BravoNor.Engine.Components.EntityFilter)obj).Query = updated;
                    
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.TriggerTargetFilter();
                    ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new BravoNor.Engine.Components.TriggerTargetFilter();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    
    /// <summary>
    /// Writes SelfEntityFilter with the shared single-field layout; a null Query produces an empty
    /// message.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.SelfEntityFilter obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.SelfEntityFilter))
            TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.SelfEntityFilter), obj.GetType());
        var query = ((BravoNor.Engine.Components.EntityFilter)obj).Query;
        if (query == null)
            return;
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        var token = ProtoWriter.StartSubItem(query, writer);
        Write(query, writer);
        ProtoWriter.EndSubItem(token, writer);
    }
    
    /// <summary>
    /// Reads SelfEntityFilter. Only field 1 is understood, and a null sub-read keeps the current
    /// Query.
    /// </summary>
    private static BravoNor.Engine.Components.SelfEntityFilter Read(BravoNor.Engine.Components.SelfEntityFilter obj, ProtoReader reader)
    {
        
        
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.SelfEntityFilter();
                    ProtoReader.NoteObject(obj, reader);
                }
                var current = ((BravoNor.Engine.Components.EntityFilter)obj).Query;
                var token = ProtoReader.StartSubItem(reader);

                var read = Read(current, reader);
                ProtoReader.EndSubItem(token, reader);
                var updated = read;
                if (updated != null)
                {
                    
                        ((BravoNor.Engine.Components.EntityFilter)obj).Query = updated;
                    
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.SelfEntityFilter();
                    ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new BravoNor.Engine.Components.SelfEntityFilter();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    
    /// <summary>
    /// Writes SelfLaneEntityFilter as field 1 holding the inherited Query, and rejects any derived
    /// runtime type.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.SelfLaneEntityFilter obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.SelfLaneEntityFilter))
            TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.SelfLaneEntityFilter), obj.GetType());
        var query = ((BravoNor.Engine.Components.EntityFilter)obj).Query;
        if (query == null)
            return;
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        var token = ProtoWriter.StartSubItem(query, writer);
        Write(query, writer);
        ProtoWriter.EndSubItem(token, writer);
    }
    
    /// <summary>
    /// Reads SelfLaneEntityFilter by the same rules as the other single-query filters: create on
    /// first field, merge Query, skip unknowns.
    /// </summary>
    private static BravoNor.Engine.Components.SelfLaneEntityFilter Read(BravoNor.Engine.Components.SelfLaneEntityFilter obj, ProtoReader reader)
    {
        
        
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.SelfLaneEntityFilter();
                    ProtoReader.NoteObject(obj, reader);
                }
                var current = ((BravoNor.Engine.Components.EntityFilter)obj).Query;
                var token = ProtoReader.StartSubItem(reader);

                var read = Read(current, reader);
                ProtoReader.EndSubItem(token, reader);
                var updated = read;
                if (updated != null)
                {
                    
                        ((BravoNor.Engine.Components.EntityFilter)obj).Query = updated;
                    
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.SelfLaneEntityFilter();
                    ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new BravoNor.Engine.Components.SelfLaneEntityFilter();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    
    /// <summary>
    /// Writes TargetLaneEntityFilter. The only field is the inherited Query, which is omitted when
    /// null.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.TargetLaneEntityFilter obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.TargetLaneEntityFilter))
            TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.TargetLaneEntityFilter), obj.GetType());
        var query = ((BravoNor.Engine.Components.EntityFilter)obj).Query;
        if (query == null)
            return;
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        var token = ProtoWriter.StartSubItem(query, writer);
        Write(query, writer);
        ProtoWriter.EndSubItem(token, writer);
    }
    
    /// <summary>
    /// Reads TargetLaneEntityFilter. An empty message yields a fresh instance registered with the
    /// reader.
    /// </summary>
    private static BravoNor.Engine.Components.TargetLaneEntityFilter Read(BravoNor.Engine.Components.TargetLaneEntityFilter obj, ProtoReader reader)
    {
        
        
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.TargetLaneEntityFilter();
                    ProtoReader.NoteObject(obj, reader);
                }
                var current = ((BravoNor.Engine.Components.EntityFilter)obj).Query;
                var token = ProtoReader.StartSubItem(reader);

                var read = Read(current, reader);
                ProtoReader.EndSubItem(token, reader);
                var updated = read;
                if (updated != null)
                {
                    
                        ((BravoNor.Engine.Components.EntityFilter)obj).Query = updated;
                    
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.TargetLaneEntityFilter();
                    ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new BravoNor.Engine.Components.TargetLaneEntityFilter();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    
    /// <summary>
    /// Writes a PlayerInfoCondition as the optional Query in field 1, followed by Faction in field
    /// 2.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.PlayerInfoCondition obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.PlayerInfoCondition))
            TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.PlayerInfoCondition), obj.GetType());
        var query = ((BravoNor.Engine.Components.EntityFilter)obj).Query;
        if (query != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            var token = ProtoWriter.StartSubItem(query, writer);
            Write(query, writer);
            ProtoWriter.EndSubItem(token, writer);
            
        }
        var faction = obj.Faction;
        // Faction is written even when it holds its default, so every encoded condition carries
        // field 2.
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        // AnyFriendly is written as 0, Friendly as 1 and Enemy as 2; for example, an Enemy
        // condition emits field 2 with value 2. Any other enum value makes the writer throw.
        switch (faction)
        {
            default:
                ProtoWriter.ThrowEnumException(writer, faction);
                break;
            case BravoNor.Engine.FactionType.AnyFriendly:
                ProtoWriter.WriteInt32(0, writer);
                break;
            case BravoNor.Engine.FactionType.Friendly:
                ProtoWriter.WriteInt32(1, writer);
                break;
            case BravoNor.Engine.FactionType.Enemy:
                ProtoWriter.WriteInt32(2, writer);
                break;
        }
    }
    
    /// <summary>
    /// Reads a PlayerInfoCondition. Field 1 merges into Query, field 2 sets Faction through the
    /// same 0 to 2 mapping the writer uses, and other fields are skipped.
    /// </summary>
    private static BravoNor.Engine.Components.PlayerInfoCondition Read(BravoNor.Engine.Components.PlayerInfoCondition obj, ProtoReader reader)
    {
        BravoNor.Engine.FactionType faction = default;
        
        
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.PlayerInfoCondition();
                    ProtoReader.NoteObject(obj, reader);
                }
                var current = ((BravoNor.Engine.Components.EntityFilter)obj).Query;
                var token = ProtoReader.StartSubItem(reader);

                var read = Read(current, reader);
                ProtoReader.EndSubItem(token, reader);
                var updated = read;
                if (updated != null)
                {
                    
                        ((BravoNor.Engine.Components.EntityFilter)obj).Query = updated;
                    
                }
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.PlayerInfoCondition();
                    ProtoReader.NoteObject(obj, reader);
                }
                var value = reader.ReadInt32();
                
                switch (value)
                {
                    default:
                        // A faction number outside 0 to 2 throws, so the assignment below only
                        // ever sees a mapped value.
                        reader.ThrowEnumException(typeof(BravoNor.Engine.FactionType), value);
                        break;
                    case 0:
                        {
                        faction = BravoNor.Engine.FactionType.AnyFriendly;
                        break;
                        }
                    
                    case 1:
                        {
                        faction = BravoNor.Engine.FactionType.Friendly;
                        break;
                        }
                    
                    case 2:
                        {
                        faction = BravoNor.Engine.FactionType.Enemy;
                        break;
                        }
                    
                }
                // When field 2 is missing, Faction keeps whatever value the object had when it was
                // created or passed in, not the local default.
                obj.Faction = faction;
            }
            else
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.PlayerInfoCondition();
                    ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new BravoNor.Engine.Components.PlayerInfoCondition();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    
    /// <summary>
    /// Writes a QueryEntityCondition in field order: the optional Finder as 1, the evaluation type
    /// as 2 (always written), and the optional inherited Query as 3.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.QueryEntityCondition obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.QueryEntityCondition))
            TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.QueryEntityCondition), obj.GetType());
        var finder = obj.Finder;
        if (finder != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            var token = ProtoWriter.StartSubItem(finder, writer);
            Write(finder, writer);
            ProtoWriter.EndSubItem(token, writer);
            
        }
        var evaluationType = obj.ConditionEvaluationType;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        // AddConditionWhenComplete is encoded as 0 and AddConditionWhenIncomplete as 1; other
        // values throw.
        switch (evaluationType)
        {
            default:
                ProtoWriter.ThrowEnumException(writer, evaluationType);
                break;
            case BravoNor.Engine.Components.QueryEntityConditionEvaluationType.AddConditionWhenComplete:
                ProtoWriter.WriteInt32(0, writer);
                break;
            case BravoNor.Engine.Components.QueryEntityConditionEvaluationType.AddConditionWhenIncomplete:
                ProtoWriter.WriteInt32(1, writer);
                break;
        }
        var query = ((BravoNor.Engine.Components.EntityFilter)obj).Query;
        // Returning early is safe only because Query is the last field; any field added after it
        // would be skipped whenever Query is null.
        if (query == null)
            return;
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        var queryToken = ProtoWriter.StartSubItem(query, writer);
        Write(query, writer);
        ProtoWriter.EndSubItem(queryToken, writer);
    }
    
    /// <summary>
    /// Reads a QueryEntityCondition. Field 1 merges into Finder, field 2 sets
    /// ConditionEvaluationType, field 3 merges into the inherited Query, and any other field is
    /// skipped. The fields may arrive in any order.
    /// </summary>
    private static BravoNor.Engine.Components.QueryEntityCondition Read(BravoNor.Engine.Components.QueryEntityCondition obj, ProtoReader reader)
    {
        BravoNor.Engine.Components.QueryEntityConditionEvaluationType evaluationType = default;
        
        
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.QueryEntityCondition();
                    ProtoReader.NoteObject(obj, reader);
                }
                // Finder is read through its own overload with the current value passed in, so a
                // repeated field 1 merges instead of replacing.
                var current = obj.Finder;
                var token = ProtoReader.StartSubItem(reader);

                var read = Read(current, reader);
                ProtoReader.EndSubItem(token, reader);
                var updated = read;
                if (updated != null)
                {
                    
                        obj.Finder = updated;
                    
                }
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.QueryEntityCondition();
                    ProtoReader.NoteObject(obj, reader);
                }
                var value = reader.ReadInt32();
                
                switch (value)
                {
                    default:
                        // Only 0 and 1 are accepted; for example, value 1 yields
                        // AddConditionWhenIncomplete, and 2 throws.
                        reader.ThrowEnumException(typeof(BravoNor.Engine.Components.QueryEntityConditionEvaluationType), value);
                        break;
                    case 0:
                        {
                        evaluationType = BravoNor.Engine.Components.QueryEntityConditionEvaluationType.AddConditionWhenComplete;
                        break;
                        }
                    
                    case 1:
                        {
                        evaluationType = BravoNor.Engine.Components.QueryEntityConditionEvaluationType.AddConditionWhenIncomplete;
                        break;
                        }
                    
                }
                obj.ConditionEvaluationType = evaluationType;
            }
            else if (field == 3)
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.QueryEntityCondition();
                    ProtoReader.NoteObject(obj, reader);
                }
                // Field 3 writes to the Query on the EntityFilter base, separate from Finder in
                // field 1.
                var currentQuery = ((BravoNor.Engine.Components.EntityFilter)obj).Query;
                var token = ProtoReader.StartSubItem(reader);

                var readQuery = Read(currentQuery, reader);
                ProtoReader.EndSubItem(token, reader);
                var updated = readQuery;
                if (updated != null)
                {
                    
                        ((BravoNor.Engine.Components.EntityFilter)obj).Query = updated;
                    
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new BravoNor.Engine.Components.QueryEntityCondition();
                    ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
            }
        }
        // Returns a new registered instance when the message had no fields, so callers never
        // receive null.
        if (obj == null)
        {
            obj = new BravoNor.Engine.Components.QueryEntityCondition();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    
}
