/*
 * Converts eight engine component types to and from the protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader, as part of a TypeModel. Each Write emits a type's
 * members under fixed field numbers. The matching Read loops over field headers, creates the
 * instance on the first field, records it with NoteObject and skips fields it does not know. Lists
 * of ints accept both repeated and packed encodings, and map entries travel as length-delimited
 * subitems handled by the key/value pair overloads. Multiplier is polymorphic: the field number, 1
 * to 6, selects which subtype's Write or Read handles the nested subitem.
 */
using ProtoBuf.Meta;

public sealed partial class BitSmasher : TypeModel
{
	/// <summary>
	/// Writes each element of TargetIds as its own field-1 varint, unpacked. For example, [7, 300]
	/// becomes header(1, Variant), 7, header(1, Variant), 300. A null list and an empty list both
	/// produce no bytes, so Read cannot tell them apart and leaves TargetIds as the constructor
	/// left it.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.MinHealthSource instance, ProtoBuf.ProtoWriter writer)
	{
		// The check compares exact types, so an instance of a class derived from MinHealthSource
		// throws here instead of being written as the base type and losing its extra members.
		if (instance.GetType() != typeof(BravoNor.Engine.Components.MinHealthSource))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.MinHealthSource), instance.GetType());
		}
		System.Collections.Generic.List<int> targetIds = instance.TargetIds;
		if (targetIds != null)
		{
			System.Collections.Generic.List<int> list = targetIds;
			using (System.Collections.Generic.List<int>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int current = enumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteInt32(current, writer);
				}
			}
		}
	}

	/// <summary>
	/// Merges the stream into the given instance, or into a new one when instance is null. Repeated
	/// occurrences of field 1 are appended to TargetIds, never replacing it. Both unpacked varints
	/// and a packed block are accepted for that field.
	/// </summary>
	private static BravoNor.Engine.Components.MinHealthSource Read(BravoNor.Engine.Components.MinHealthSource instance, ProtoBuf.ProtoReader reader)
	{
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the current message or subitem, which ends the
		// loop. Any positive value is a field number to dispatch on.
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				// An unknown field still forces creation. Any message with at least one field
				// therefore yields an instance that is registered with the reader before the field
				// is skipped.
				if (instance == null)
				{
					BravoNor.Engine.Components.MinHealthSource created = new BravoNor.Engine.Components.MinHealthSource();
					// The new object is recorded with the reader before any of its contents are
					// read. It is then assigned to instance, so later fields in the same message
					// fill this object instead of creating another.
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.SkipField();
				continue;
			}
			if (instance == null)
			{
				BravoNor.Engine.Components.MinHealthSource created = new BravoNor.Engine.Components.MinHealthSource();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				instance = created;
			}
			System.Collections.Generic.List<int> targetIds = instance.TargetIds;
			System.Collections.Generic.List<int> list = targetIds;
			// A null property gets a fresh list. An existing list is appended to in place, so
			// reading into a prefilled instance keeps its old elements ahead of the new ones.
			if (targetIds == null)
			{
				targetIds = new System.Collections.Generic.List<int>();
			}
			// A non-String wire type means unpacked encoding. One value is read for the header
			// already consumed, and TryReadFieldHeader keeps taking following headers only while
			// they carry the same field number. For example, the stream 1:7, 1:300, 2:... adds 7
			// and 300 and then stops, leaving field 2 for the outer loop.
			if (reader.WireType != ProtoBuf.WireType.String)
			{
				int fn = reader.FieldNumber;
				do
				{
					targetIds.Add(reader.ReadInt32());
				}
				while (reader.TryReadFieldHeader(fn));
			}
			else
			{
				// String wire type means packed encoding: one length-prefixed block of varints.
				// HasSubValue reports whether more varints remain inside the block, and EndSubItem
				// must get the token from this StartSubItem to close it before the outer loop goes
				// on.
				ProtoBuf.SubItemToken value = ProtoBuf.ProtoReader.StartSubItem(reader);
				while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
				{
					targetIds.Add(reader.ReadInt32());
				}
				ProtoBuf.ProtoReader.EndSubItem(value, reader);
			}
			// The setter runs only when a new list was allocated above. When the existing list was
			// extended in place the property already refers to it, so no assignment is needed.
			list = ((list != targetIds) ? targetIds : null);
			if (list != null)
			{
				instance.TargetIds = list;
			}
		}
		// A message with no fields still produces a fresh, registered instance, so this method
		// does not return null.
		if (instance == null)
		{
			BravoNor.Engine.Components.MinHealthSource created = new BravoNor.Engine.Components.MinHealthSource();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes each DestToSourceMap entry as a field-1 length-delimited subitem whose contents come
	/// from the key/value pair overload. Entries appear in the dictionary's enumeration order. A
	/// null map returns before anything is written.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.EffectValueDescriptor instance, ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(BravoNor.Engine.Components.EffectValueDescriptor))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.EffectValueDescriptor), instance.GetType());
		}
		System.Collections.Generic.Dictionary<BravoNor.Engine.Effects.EffectValue, BravoNor.Engine.Effects.EffectValue> destToSourceMap = instance.DestToSourceMap;
		if (destToSourceMap == null)
		{
			return;
		}
		System.Collections.Generic.Dictionary<BravoNor.Engine.Effects.EffectValue, BravoNor.Engine.Effects.EffectValue> map = destToSourceMap;
		using (System.Collections.Generic.Dictionary<BravoNor.Engine.Effects.EffectValue, BravoNor.Engine.Effects.EffectValue>.Enumerator enumerator = map.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				System.Collections.Generic.KeyValuePair<BravoNor.Engine.Effects.EffectValue, BravoNor.Engine.Effects.EffectValue> current = enumerator.Current;
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				// The token returned here must be passed to EndSubItem after the pair is written.
				// Only then is the length-delimited block for this entry closed.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
				Write(current, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Reads runs of field-1 subitems into DestToSourceMap and creates the map when the property is
	/// null. Each entry is inserted with Dictionary.Add, so a key already in the map, whether from
	/// earlier contents or repeated in the stream, throws ArgumentException and does not overwrite.
	/// </summary>
	private static BravoNor.Engine.Components.EffectValueDescriptor Read(BravoNor.Engine.Components.EffectValueDescriptor instance, ProtoBuf.ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (instance == null)
				{
					BravoNor.Engine.Components.EffectValueDescriptor created = new BravoNor.Engine.Components.EffectValueDescriptor();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.SkipField();
				continue;
			}
			if (instance == null)
			{
				BravoNor.Engine.Components.EffectValueDescriptor created = new BravoNor.Engine.Components.EffectValueDescriptor();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				instance = created;
			}
			System.Collections.Generic.Dictionary<BravoNor.Engine.Effects.EffectValue, BravoNor.Engine.Effects.EffectValue> destToSourceMap = instance.DestToSourceMap;
			System.Collections.Generic.Dictionary<BravoNor.Engine.Effects.EffectValue, BravoNor.Engine.Effects.EffectValue> original = destToSourceMap;
			if (destToSourceMap == null)
			{
				destToSourceMap = new System.Collections.Generic.Dictionary<BravoNor.Engine.Effects.EffectValue, BravoNor.Engine.Effects.EffectValue>();
			}
			// The field number is saved so that TryReadFieldHeader only consumes further headers
			// with this same number. A different field ends the run and returns to the outer loop.
			int fn = reader.FieldNumber;
			do
			{
				System.Collections.Generic.Dictionary<BravoNor.Engine.Effects.EffectValue, BravoNor.Engine.Effects.EffectValue> dictionary = destToSourceMap;
				// Every entry starts from a default pair. The pair overload fills the key and
				// value from inside the subitem, and Add runs only after EndSubItem has closed the
				// block.
				System.Collections.Generic.KeyValuePair<BravoNor.Engine.Effects.EffectValue, BravoNor.Engine.Effects.EffectValue> pair = default(System.Collections.Generic.KeyValuePair<BravoNor.Engine.Effects.EffectValue, BravoNor.Engine.Effects.EffectValue>);
				System.Collections.Generic.KeyValuePair<BravoNor.Engine.Effects.EffectValue, BravoNor.Engine.Effects.EffectValue> emptyPair = pair;
				ProtoBuf.SubItemToken value = ProtoBuf.ProtoReader.StartSubItem(reader);
				pair = Read(emptyPair, reader);
				ProtoBuf.ProtoReader.EndSubItem(value, reader);
				dictionary.Add(pair.Key, pair.Value);
			}
			while (reader.TryReadFieldHeader(fn));
			// As with the int lists, the setter runs only when the dictionary was newly created. A
			// map that was filled in place is already referenced by the property.
			original = ((original != destToSourceMap) ? destToSourceMap : null);
			if (original != null)
			{
				instance.DestToSourceMap = original;
			}
		}
		if (instance == null)
		{
			BravoNor.Engine.Components.EffectValueDescriptor created = new BravoNor.Engine.Components.EffectValueDescriptor();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Always writes field 1, even when DamageAmount is 0, so a zero amount still costs a header
	/// and one byte. Under protobuf int32 encoding a negative amount becomes a ten-byte varint.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.SplashDamage instance, ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(BravoNor.Engine.Components.SplashDamage))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.SplashDamage), instance.GetType());
		}
		int damageAmount = instance.DamageAmount;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(damageAmount, writer);
	}

	/// <summary>
	/// Each occurrence of field 1 overwrites DamageAmount, so when the field is repeated the last
	/// value wins. Without field 1, DamageAmount keeps whatever the constructor or the passed
	/// instance held.
	/// </summary>
	private static BravoNor.Engine.Components.SplashDamage Read(BravoNor.Engine.Components.SplashDamage instance, ProtoBuf.ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (instance == null)
				{
					BravoNor.Engine.Components.SplashDamage created = new BravoNor.Engine.Components.SplashDamage();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.SkipField();
				continue;
			}
			if (instance == null)
			{
				BravoNor.Engine.Components.SplashDamage created = new BravoNor.Engine.Components.SplashDamage();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				instance = created;
			}
			int damageAmount = reader.ReadInt32();
			instance.DamageAmount = damageAmount;
		}
		if (instance == null)
		{
			BravoNor.Engine.Components.SplashDamage created = new BravoNor.Engine.Components.SplashDamage();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes a Multiplier polymorphically. The subtype checks run in a fixed order, and the first
	/// match is written as a length-delimited subitem under its field: HeroHealthMultiplier 1,
	/// QueryMultiplier 2, TargetAttackMultiplier 3, TargetHealthMultiplier 4, SunGainedMultiplier
	/// 5, TargetAttackOrHealthMultiplier 6. If one of these types derived from another, the earlier
	/// check would win. For example, a QueryMultiplier produces header(2, String) followed by its
	/// own fields inside the block.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.Multiplier instance, ProtoBuf.ProtoWriter writer)
	{
		BravoNor.Engine.Components.HeroHealthMultiplier heroHealthMultiplier = instance as BravoNor.Engine.Components.HeroHealthMultiplier;
		ProtoBuf.SubItemToken token;
		if (instance is BravoNor.Engine.Components.HeroHealthMultiplier)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
			Write(heroHealthMultiplier, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		else
		{
			BravoNor.Engine.Components.QueryMultiplier queryMultiplier = instance as BravoNor.Engine.Components.QueryMultiplier;
			if (instance is BravoNor.Engine.Components.QueryMultiplier)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
				Write(queryMultiplier, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
			else
			{
				BravoNor.Engine.Components.TargetAttackMultiplier targetAttackMultiplier = instance as BravoNor.Engine.Components.TargetAttackMultiplier;
				if (instance is BravoNor.Engine.Components.TargetAttackMultiplier)
				{
					ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
					token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
					Write(targetAttackMultiplier, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
				else
				{
					BravoNor.Engine.Components.TargetHealthMultiplier targetHealthMultiplier = instance as BravoNor.Engine.Components.TargetHealthMultiplier;
					if (instance is BravoNor.Engine.Components.TargetHealthMultiplier)
					{
						ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
						token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
						Write(targetHealthMultiplier, writer);
						ProtoBuf.ProtoWriter.EndSubItem(token, writer);
					}
					else
					{
						BravoNor.Engine.Components.SunGainedMultiplier sunGainedMultiplier = instance as BravoNor.Engine.Components.SunGainedMultiplier;
						if (instance is BravoNor.Engine.Components.SunGainedMultiplier)
						{
							ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
							token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
							Write(sunGainedMultiplier, writer);
							ProtoBuf.ProtoWriter.EndSubItem(token, writer);
						}
						else
						{
							BravoNor.Engine.Components.TargetAttackOrHealthMultiplier targetAttackOrHealthMultiplier = instance as BravoNor.Engine.Components.TargetAttackOrHealthMultiplier;
							if (instance is BravoNor.Engine.Components.TargetAttackOrHealthMultiplier)
							{
								ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
								token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
								Write(targetAttackOrHealthMultiplier, writer);
								ProtoBuf.ProtoWriter.EndSubItem(token, writer);
							}
							else if (instance.GetType() != typeof(BravoNor.Engine.Components.Multiplier))
							{
								ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Multiplier), instance.GetType());
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// The field number chooses the concrete subtype to read, mirroring the numbers Write uses.
	/// Unknown fields are skipped only once an instance exists. Multiplier itself is never
	/// constructed here, so an empty message, or an unknown field arriving first, throws through
	/// ThrowCannotCreateInstance.
	/// </summary>
	private static BravoNor.Engine.Components.Multiplier Read(BravoNor.Engine.Components.Multiplier instance, ProtoBuf.ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			ProtoBuf.SubItemToken value;
			switch (fieldNumber)
			{
			case 1:
				if (instance == null || instance is BravoNor.Engine.Components.HeroHealthMultiplier)
				{
					// When instance is null, the cast yields null, and null is what the subtype's
					// Read receives. When instance already has this subtype, the subitem is merged
					// into the same object.
					BravoNor.Engine.Components.HeroHealthMultiplier heroHealthMultiplier = (BravoNor.Engine.Components.HeroHealthMultiplier)instance;
					value = ProtoBuf.ProtoReader.StartSubItem(reader);
					BravoNor.Engine.Components.HeroHealthMultiplier result = Read(heroHealthMultiplier, reader);
					ProtoBuf.ProtoReader.EndSubItem(value, reader);
					instance = result;
				}
				else
				{
					// The stream names a different subtype from the current instance. A new object
					// of the named subtype is registered, Merge combines the existing instance
					// into it, and the result cast back to Multiplier is the object the subitem is
					// read into.
					BravoNor.Engine.Components.HeroHealthMultiplier created = new BravoNor.Engine.Components.HeroHealthMultiplier();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = (BravoNor.Engine.Components.Multiplier)ProtoBuf.ProtoReader.Merge(reader, instance, created);
					value = ProtoBuf.ProtoReader.StartSubItem(reader);
					BravoNor.Engine.Components.HeroHealthMultiplier result = Read((BravoNor.Engine.Components.HeroHealthMultiplier)instance, reader);
					ProtoBuf.ProtoReader.EndSubItem(value, reader);
					instance = result;
				}
				break;
			case 2:
				if (instance == null || instance is BravoNor.Engine.Components.QueryMultiplier)
				{
					BravoNor.Engine.Components.QueryMultiplier queryMultiplier = (BravoNor.Engine.Components.QueryMultiplier)instance;
					value = ProtoBuf.ProtoReader.StartSubItem(reader);
					BravoNor.Engine.Components.QueryMultiplier result = Read(queryMultiplier, reader);
					ProtoBuf.ProtoReader.EndSubItem(value, reader);
					instance = result;
				}
				else
				{
					// Same subtype switch as case 1, for field 2. The QueryMultiplier built here
					// replaces the old instance, merged through the reader, before its subitem is
					// read.
					BravoNor.Engine.Components.QueryMultiplier created = new BravoNor.Engine.Components.QueryMultiplier();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = (BravoNor.Engine.Components.Multiplier)ProtoBuf.ProtoReader.Merge(reader, instance, created);
					value = ProtoBuf.ProtoReader.StartSubItem(reader);
					BravoNor.Engine.Components.QueryMultiplier result = Read((BravoNor.Engine.Components.QueryMultiplier)instance, reader);
					ProtoBuf.ProtoReader.EndSubItem(value, reader);
					instance = result;
				}
				break;
			case 3:
				if (instance == null || instance is BravoNor.Engine.Components.TargetAttackMultiplier)
				{
					BravoNor.Engine.Components.TargetAttackMultiplier targetAttackMultiplier = (BravoNor.Engine.Components.TargetAttackMultiplier)instance;
					value = ProtoBuf.ProtoReader.StartSubItem(reader);
					BravoNor.Engine.Components.TargetAttackMultiplier result = Read(targetAttackMultiplier, reader);
					ProtoBuf.ProtoReader.EndSubItem(value, reader);
					instance = result;
				}
				else
				{
					// Same subtype switch for field 3, yielding a TargetAttackMultiplier that
					// replaces the previous instance after Merge.
					BravoNor.Engine.Components.TargetAttackMultiplier created = new BravoNor.Engine.Components.TargetAttackMultiplier();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = (BravoNor.Engine.Components.Multiplier)ProtoBuf.ProtoReader.Merge(reader, instance, created);
					value = ProtoBuf.ProtoReader.StartSubItem(reader);
					BravoNor.Engine.Components.TargetAttackMultiplier result = Read((BravoNor.Engine.Components.TargetAttackMultiplier)instance, reader);
					ProtoBuf.ProtoReader.EndSubItem(value, reader);
					instance = result;
				}
				break;
			case 4:
				if (instance == null || instance is BravoNor.Engine.Components.TargetHealthMultiplier)
				{
					BravoNor.Engine.Components.TargetHealthMultiplier targetHealthMultiplier = (BravoNor.Engine.Components.TargetHealthMultiplier)instance;
					value = ProtoBuf.ProtoReader.StartSubItem(reader);
					BravoNor.Engine.Components.TargetHealthMultiplier result = Read(targetHealthMultiplier, reader);
					ProtoBuf.ProtoReader.EndSubItem(value, reader);
					instance = result;
				}
				else
				{
					// Same subtype switch for field 4, yielding a TargetHealthMultiplier.
					BravoNor.Engine.Components.TargetHealthMultiplier created = new BravoNor.Engine.Components.TargetHealthMultiplier();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = (BravoNor.Engine.Components.Multiplier)ProtoBuf.ProtoReader.Merge(reader, instance, created);
					value = ProtoBuf.ProtoReader.StartSubItem(reader);
					BravoNor.Engine.Components.TargetHealthMultiplier result = Read((BravoNor.Engine.Components.TargetHealthMultiplier)instance, reader);
					ProtoBuf.ProtoReader.EndSubItem(value, reader);
					instance = result;
				}
				break;
			case 5:
				if (instance == null || instance is BravoNor.Engine.Components.SunGainedMultiplier)
				{
					BravoNor.Engine.Components.SunGainedMultiplier sunGainedMultiplier = (BravoNor.Engine.Components.SunGainedMultiplier)instance;
					value = ProtoBuf.ProtoReader.StartSubItem(reader);
					BravoNor.Engine.Components.SunGainedMultiplier result = Read(sunGainedMultiplier, reader);
					ProtoBuf.ProtoReader.EndSubItem(value, reader);
					instance = result;
				}
				else
				{
					// Same subtype switch for field 5, yielding a SunGainedMultiplier.
					BravoNor.Engine.Components.SunGainedMultiplier created = new BravoNor.Engine.Components.SunGainedMultiplier();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = (BravoNor.Engine.Components.Multiplier)ProtoBuf.ProtoReader.Merge(reader, instance, created);
					value = ProtoBuf.ProtoReader.StartSubItem(reader);
					BravoNor.Engine.Components.SunGainedMultiplier result = Read((BravoNor.Engine.Components.SunGainedMultiplier)instance, reader);
					ProtoBuf.ProtoReader.EndSubItem(value, reader);
					instance = result;
				}
				break;
			case 6:
				if (instance == null || instance is BravoNor.Engine.Components.TargetAttackOrHealthMultiplier)
				{
					BravoNor.Engine.Components.TargetAttackOrHealthMultiplier targetAttackOrHealthMultiplier = (BravoNor.Engine.Components.TargetAttackOrHealthMultiplier)instance;
					value = ProtoBuf.ProtoReader.StartSubItem(reader);
					BravoNor.Engine.Components.TargetAttackOrHealthMultiplier result = Read(targetAttackOrHealthMultiplier, reader);
					ProtoBuf.ProtoReader.EndSubItem(value, reader);
					instance = result;
				}
				else
				{
					// Same subtype switch for field 6, yielding a TargetAttackOrHealthMultiplier.
					BravoNor.Engine.Components.TargetAttackOrHealthMultiplier created = new BravoNor.Engine.Components.TargetAttackOrHealthMultiplier();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = (BravoNor.Engine.Components.Multiplier)ProtoBuf.ProtoReader.Merge(reader, instance, created);
					value = ProtoBuf.ProtoReader.StartSubItem(reader);
					BravoNor.Engine.Components.TargetAttackOrHealthMultiplier result = Read((BravoNor.Engine.Components.TargetAttackOrHealthMultiplier)instance, reader);
					ProtoBuf.ProtoReader.EndSubItem(value, reader);
					instance = result;
				}
				break;
			default:
				// An unknown field cannot be stored on a Multiplier that does not yet exist, so
				// this throws instead of creating the abstract base. Once a subtype has been read,
				// later unknown fields are skipped normally.
				if (instance == null)
				{
					TypeModel.ThrowCannotCreateInstance(typeof(BravoNor.Engine.Components.Multiplier));
					instance = null;
				}
				reader.SkipField();
				break;
			}
		}
		// A message without any recognised field leaves instance null, and this throws. A
		// successful return therefore always carries one of the six subtypes or the instance that
		// was passed in.
		if (instance == null)
		{
			TypeModel.ThrowCannotCreateInstance(typeof(BravoNor.Engine.Components.Multiplier));
			instance = null;
		}
		return instance;
	}

	/// <summary>
	/// Writes Data entries as field-1 subitems and then always writes SourceId (2), LaneId (3) and
	/// ShowParticleEffect (4), including zeros and false. EffectData is enumerated with a
	/// Dictionary&lt;int, int&gt; enumerator, so each entry goes through the int pair overload.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.DamageEffectRedirectorContext instance, ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(BravoNor.Engine.Components.DamageEffectRedirectorContext))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.DamageEffectRedirectorContext), instance.GetType());
		}
		BravoNor.Engine.EffectData data = instance.Data;
		if (data != null)
		{
			BravoNor.Engine.EffectData map = data;
			using (System.Collections.Generic.Dictionary<int, int>.Enumerator enumerator = map.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					System.Collections.Generic.KeyValuePair<int, int> current = enumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
					Write(current, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		int sourceId = instance.SourceId;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(sourceId, writer);
		int laneId = instance.LaneId;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(laneId, writer);
		bool showParticleEffect = instance.ShowParticleEffect;
		ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteBoolean(showParticleEffect, writer);
	}

	/// <summary>
	/// Fields may arrive in any order. Field 1 appends entries to Data, creating it when it is
	/// null, and fields 2 to 4 overwrite their properties, so the last occurrence wins. Any field,
	/// including an unknown one, creates the instance first.
	/// </summary>
	private static BravoNor.Engine.Components.DamageEffectRedirectorContext Read(BravoNor.Engine.Components.DamageEffectRedirectorContext instance, ProtoBuf.ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber == 1)
			{
				if (instance == null)
				{
					BravoNor.Engine.Components.DamageEffectRedirectorContext created = new BravoNor.Engine.Components.DamageEffectRedirectorContext();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				BravoNor.Engine.EffectData data = instance.Data;
				BravoNor.Engine.EffectData original = data;
				if (data == null)
				{
					data = new BravoNor.Engine.EffectData();
				}
				// The field number is saved so that only consecutive field-1 headers extend this
				// run of entries. Entries that arrive after another field start a new run, which
				// adds to the same Data object.
				int fn = reader.FieldNumber;
				do
				{
					BravoNor.Engine.EffectData map = data;
					System.Collections.Generic.KeyValuePair<int, int> pair = default(System.Collections.Generic.KeyValuePair<int, int>);
					System.Collections.Generic.KeyValuePair<int, int> emptyPair = pair;
					ProtoBuf.SubItemToken value = ProtoBuf.ProtoReader.StartSubItem(reader);
					pair = Read(emptyPair, reader);
					ProtoBuf.ProtoReader.EndSubItem(value, reader);
					map.Add(pair.Key, pair.Value);
				}
				while (reader.TryReadFieldHeader(fn));
				// Data is assigned only when it was created above. An existing EffectData has
				// already received the new entries in place.
				original = ((original != data) ? data : null);
				if (original != null)
				{
					instance.Data = original;
				}
			}
			else if (fieldNumber == 2)
			{
				if (instance == null)
				{
					BravoNor.Engine.Components.DamageEffectRedirectorContext created = new BravoNor.Engine.Components.DamageEffectRedirectorContext();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				int sourceId = reader.ReadInt32();
				instance.SourceId = sourceId;
			}
			else if (fieldNumber == 3)
			{
				if (instance == null)
				{
					BravoNor.Engine.Components.DamageEffectRedirectorContext created = new BravoNor.Engine.Components.DamageEffectRedirectorContext();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				int laneId = reader.ReadInt32();
				instance.LaneId = laneId;
			}
			else if (fieldNumber == 4)
			{
				if (instance == null)
				{
					BravoNor.Engine.Components.DamageEffectRedirectorContext created = new BravoNor.Engine.Components.DamageEffectRedirectorContext();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				// Field 4 is decoded as a varint boolean. Like the two int fields, a missing field
				// 4 leaves the property at its existing value.
				bool showParticleEffect = reader.ReadBoolean();
				instance.ShowParticleEffect = showParticleEffect;
			}
			else
			{
				if (instance == null)
				{
					BravoNor.Engine.Components.DamageEffectRedirectorContext created = new BravoNor.Engine.Components.DamageEffectRedirectorContext();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.SkipField();
			}
		}
		if (instance == null)
		{
			BravoNor.Engine.Components.DamageEffectRedirectorContext created = new BravoNor.Engine.Components.DamageEffectRedirectorContext();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes each NamedAbilities element as an unpacked field-1 varint, in list order. A null list
	/// and an empty list both write nothing.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.ShowTriggeredIcon instance, ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(BravoNor.Engine.Components.ShowTriggeredIcon))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.ShowTriggeredIcon), instance.GetType());
		}
		System.Collections.Generic.List<int> namedAbilities = instance.NamedAbilities;
		if (namedAbilities != null)
		{
			System.Collections.Generic.List<int> list = namedAbilities;
			using (System.Collections.Generic.List<int>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int current = enumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteInt32(current, writer);
				}
			}
		}
	}

	/// <summary>
	/// Reads NamedAbilities exactly as TargetIds is read. Unpacked runs and packed blocks are both
	/// appended to the existing list, and the setter is used only when a new list had to be
	/// created.
	/// </summary>
	private static BravoNor.Engine.Components.ShowTriggeredIcon Read(BravoNor.Engine.Components.ShowTriggeredIcon instance, ProtoBuf.ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (instance == null)
				{
					BravoNor.Engine.Components.ShowTriggeredIcon created = new BravoNor.Engine.Components.ShowTriggeredIcon();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.SkipField();
				continue;
			}
			if (instance == null)
			{
				BravoNor.Engine.Components.ShowTriggeredIcon created = new BravoNor.Engine.Components.ShowTriggeredIcon();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				instance = created;
			}
			System.Collections.Generic.List<int> namedAbilities = instance.NamedAbilities;
			System.Collections.Generic.List<int> list = namedAbilities;
			if (namedAbilities == null)
			{
				namedAbilities = new System.Collections.Generic.List<int>();
			}
			// Wire type String means a packed block. Any other wire type is read as one value per
			// header, continuing while the headers keep field number 1.
			if (reader.WireType != ProtoBuf.WireType.String)
			{
				int fn = reader.FieldNumber;
				do
				{
					namedAbilities.Add(reader.ReadInt32());
				}
				while (reader.TryReadFieldHeader(fn));
			}
			else
			{
				ProtoBuf.SubItemToken value = ProtoBuf.ProtoReader.StartSubItem(reader);
				while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
				{
					namedAbilities.Add(reader.ReadInt32());
				}
				ProtoBuf.ProtoReader.EndSubItem(value, reader);
			}
			list = ((list != namedAbilities) ? namedAbilities : null);
			if (list != null)
			{
				instance.NamedAbilities = list;
			}
		}
		if (instance == null)
		{
			BravoNor.Engine.Components.ShowTriggeredIcon created = new BravoNor.Engine.Components.ShowTriggeredIcon();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// TurnTimer has no serialized members: after the exact-type check nothing is written, so it
	/// travels as an empty message.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.TurnTimer instance, ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(BravoNor.Engine.Components.TurnTimer))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.TurnTimer), instance.GetType());
		}
	}

	/// <summary>
	/// Every incoming field is skipped. The result is the passed instance, or a new registered
	/// TurnTimer holding only what its constructor sets, even when the message is empty.
	/// </summary>
	private static BravoNor.Engine.Components.TurnTimer Read(BravoNor.Engine.Components.TurnTimer instance, ProtoBuf.ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				BravoNor.Engine.Components.TurnTimer created = new BravoNor.Engine.Components.TurnTimer();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				instance = created;
			}
			reader.SkipField();
		}
		if (instance == null)
		{
			BravoNor.Engine.Components.TurnTimer created = new BravoNor.Engine.Components.TurnTimer();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes each LastLocationIds element as an unpacked field-1 varint. A null or empty list
	/// produces no bytes, and Read then leaves the property untouched.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.InLimbo instance, ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(BravoNor.Engine.Components.InLimbo))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.InLimbo), instance.GetType());
		}
		System.Collections.Generic.List<int> lastLocationIds = instance.LastLocationIds;
		if (lastLocationIds != null)
		{
			System.Collections.Generic.List<int> list = lastLocationIds;
			using (System.Collections.Generic.List<int>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int current = enumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteInt32(current, writer);
				}
			}
		}
	}

	/// <summary>
	/// Reads LastLocationIds with the same list rules as the other int lists. Repeated or packed
	/// values are appended to the existing list, and a new list is created and assigned only when
	/// the property is null.
	/// </summary>
	private static BravoNor.Engine.Components.InLimbo Read(BravoNor.Engine.Components.InLimbo instance, ProtoBuf.ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (instance == null)
				{
					BravoNor.Engine.Components.InLimbo created = new BravoNor.Engine.Components.InLimbo();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.SkipField();
				continue;
			}
			if (instance == null)
			{
				BravoNor.Engine.Components.InLimbo created = new BravoNor.Engine.Components.InLimbo();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				instance = created;
			}
			System.Collections.Generic.List<int> lastLocationIds = instance.LastLocationIds;
			System.Collections.Generic.List<int> list = lastLocationIds;
			if (lastLocationIds == null)
			{
				lastLocationIds = new System.Collections.Generic.List<int>();
			}
			// Packed input, with wire type String, is read as one length-delimited block.
			// Otherwise consecutive field-1 headers are consumed one value at a time.
			if (reader.WireType != ProtoBuf.WireType.String)
			{
				int fn = reader.FieldNumber;
				do
				{
					lastLocationIds.Add(reader.ReadInt32());
				}
				while (reader.TryReadFieldHeader(fn));
			}
			else
			{
				ProtoBuf.SubItemToken value = ProtoBuf.ProtoReader.StartSubItem(reader);
				while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
				{
					lastLocationIds.Add(reader.ReadInt32());
				}
				ProtoBuf.ProtoReader.EndSubItem(value, reader);
			}
			list = ((list != lastLocationIds) ? lastLocationIds : null);
			if (list != null)
			{
				instance.LastLocationIds = list;
			}
		}
		// With no fields the method still returns a new registered InLimbo, never null.
		if (instance == null)
		{
			BravoNor.Engine.Components.InLimbo created = new BravoNor.Engine.Components.InLimbo();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}
}
