/*
 * Protobuf-net read and write routines for a group of game query types, each pair mapping one
 * class to protobuf wire fields. Write methods first require the runtime type to be exactly the
 * declared class, then emit their fields in ascending field number. Read methods loop over field
 * headers until the reader returns zero, create the target object only when one is needed, and
 * skip any field number they do not know. Query types with no data write nothing and read back as
 * empty objects. The lane queries carry an enum in field 1 limited to 0, 1 or 2, and the
 * comparison queries add an int32 in field 2. No state is shared between methods, and each call
 * works only on its arguments and the reader or writer.
 */
using BravoNor.Engine.Queries;
using ProtoBuf.Meta;
public sealed partial class BitSmasher : TypeModel
	{

        /// <summary>
        /// Reads field 1 as a StatComparisonOperator and field 2 as the plain int SunCounterValue.
        /// When a non-null instance is passed in, only the fields present in the stream overwrite
        /// its properties, so a message holding only field 2 keeps the existing ComparisonOperator.
        /// </summary>
        private static SunCounterComparisonQuery Read(SunCounterComparisonQuery instance, global::ProtoBuf.ProtoReader source)
		{
			// Holds the last operator decoded. Its default is never stored unless field 1 actually
			// appears.
			StatComparisonOperator value2 = default(StatComparisonOperator);
			int field;
			// ReadFieldHeader returns zero at the end of this message, which ends the loop. Fields
			// may arrive in any order, and a repeated field simply overwrites the earlier value.
			while ((field = source.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
				// Unknown field numbers are skipped rather than rejected, but they still force an
				// instance to exist, so a message holding only unknown fields yields an empty
				// object.
				default:
					// The object is created lazily and registered with NoteObject before any value
					// is assigned. Every branch repeats this check because any field may be the
					// first one seen.
					if (instance == null)
					{
						SunCounterComparisonQuery obj = new SunCounterComparisonQuery();
						global::ProtoBuf.ProtoReader.NoteObject(obj, source);
						instance = obj;
					}
					source.SkipField();
					break;
				case 1:
				{
					if (instance == null)
					{
						SunCounterComparisonQuery obj2 = new SunCounterComparisonQuery();
						global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
						instance = obj2;
					}
					int num = source.ReadInt32();
					// Only 0, 1 and 2 are accepted. A stored 3 or a negative number goes to
					// ThrowEnumException instead of being cast to an undefined operator.
					if (num < 0 || num > 2)
					{
						source.ThrowEnumException(typeof(StatComparisonOperator), num);
					}
					value2 = (StatComparisonOperator)num;
					instance.ComparisonOperator = value2;
					break;
				}
				case 2:
				{
					if (instance == null)
					{
						SunCounterComparisonQuery obj3 = new SunCounterComparisonQuery();
						global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
						instance = obj3;
					}
					// No range check applies here, so any int32, including a negative one, is
					// stored as read.
					int num4 = source.ReadInt32();
					instance.SunCounterValue = num4;
					break;
				}
				}
			}
			// An empty message still returns a new registered object, so the method never returns
			// null.
			if (instance == null)
			{
				SunCounterComparisonQuery obj4 = new SunCounterComparisonQuery();
				global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
				instance = obj4;
			}
			return instance;
		}

		/// <summary>
		/// IsAliveQuery carries no data. After the type check nothing is written, so the message
		/// body is empty and reads back as a default object.
		/// </summary>
		private static void Write(IsAliveQuery value, global::ProtoBuf.ProtoWriter dest)
		{
			// The comparison is on exact types, so an instance of a subclass is rejected through
			// ThrowUnexpectedSubtype instead of being written as this class.
			if ((object)((object)value).GetType() != (object)typeof(IsAliveQuery))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(IsAliveQuery), ((object)value).GetType());
			}
		}

		/// <summary>
		/// Every field is skipped because this type defines none. The loop still has to consume
		/// them so that the reader moves past the whole message.
		/// </summary>
		private static IsAliveQuery Read(IsAliveQuery instance, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (instance == null)
				{
					IsAliveQuery obj = new IsAliveQuery();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					instance = obj;
				}
				source.SkipField();
			}
			if (instance == null)
			{
				IsAliveQuery obj2 = new IsAliveQuery();
				global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
				instance = obj2;
			}
			return instance;
		}

		private static void Write(InHandQuery value, global::ProtoBuf.ProtoWriter dest)
		{
			if ((object)((object)value).GetType() != (object)typeof(InHandQuery))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(InHandQuery), ((object)value).GetType());
			}
		}

		private static InHandQuery Read(InHandQuery instance, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (instance == null)
				{
					InHandQuery obj = new InHandQuery();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					instance = obj;
				}
				source.SkipField();
			}
			if (instance == null)
			{
				InHandQuery obj2 = new InHandQuery();
				global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
				instance = obj2;
			}
			return instance;
		}

		/// <summary>
		/// Side is written as field 1 on every call, including when it is zero, so the field is
		/// always present in the output.
		/// </summary>
		private static void Write(AdjacentLaneQuery value, global::ProtoBuf.ProtoWriter dest)
		{
			if ((object)((object)value).GetType() != (object)typeof(AdjacentLaneQuery))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(AdjacentLaneQuery), ((object)value).GetType());
			}
			InAdjacentLaneQuery.Direction side = value.Side;
			// The header goes out before the value is checked. For Side equal to 2 the bytes are
			// 0x08, which is field 1 shifted left three bits with wire type 0, followed by 0x02.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			int num = (int)side;
			int num2 = num;
			// Each of 0, 1 and 2 is written as the same number. Any other Direction value, such as
			// one made by casting 5, reaches ThrowEnumException.
			if (num2 != 0)
			{
				if (num2 == 1)
				{
					global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
				}
				else if (num2 == 2)
				{
					global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
				}
				else
				{
					global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, side);
				}
			}
			else
			{
				global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
			}
		}

		/// <summary>
		/// Reads only field 1 into Side and applies the same 0 to 2 check as the writer, so a value
		/// the writer would refuse is refused here too.
		/// </summary>
		private static AdjacentLaneQuery Read(AdjacentLaneQuery instance, global::ProtoBuf.ProtoReader source)
		{
			InAdjacentLaneQuery.Direction value2 = default(InAdjacentLaneQuery.Direction);
			int field;
			while ((field = source.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
				default:
					if (instance == null)
					{
						AdjacentLaneQuery obj = new AdjacentLaneQuery();
						global::ProtoBuf.ProtoReader.NoteObject(obj, source);
						instance = obj;
					}
					source.SkipField();
					// continue goes straight to the next header, so skipped fields never reach the
					// Side assignment below.
					continue;
				case 1:
					// break leaves only the switch, and control falls to the code after it, which
					// handles field 1.
					break;
				}
				if (instance == null)
				{
					AdjacentLaneQuery obj2 = new AdjacentLaneQuery();
					global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
					instance = obj2;
				}
				int num = source.ReadInt32();
				if (num < 0 || num > 2)
				{
					source.ThrowEnumException(typeof(InAdjacentLaneQuery.Direction), num);
				}
				value2 = (InAdjacentLaneQuery.Direction)num;
				instance.Side = value2;
			}
			if (instance == null)
			{
				AdjacentLaneQuery obj3 = new AdjacentLaneQuery();
				global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
				instance = obj3;
			}
			return instance;
		}

		/// <summary>
		/// No fields to write. Only the exact-type check runs.
		/// </summary>
		private static void Write(TrickQuery value, global::ProtoBuf.ProtoWriter dest)
		{
			if ((object)((object)value).GetType() != (object)typeof(TrickQuery))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TrickQuery), ((object)value).GetType());
			}
		}

		/// <summary>
		/// Consumes and discards all fields, then returns the given TrickQuery or a newly made one.
		/// </summary>
		private static TrickQuery Read(TrickQuery instance, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (instance == null)
				{
					TrickQuery obj = new TrickQuery();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					instance = obj;
				}
				source.SkipField();
			}
			if (instance == null)
			{
				TrickQuery obj2 = new TrickQuery();
				global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
				instance = obj2;
			}
			return instance;
		}

		private static void Write(InLaneSameAsLaneQuery value, global::ProtoBuf.ProtoWriter dest)
		{
			if ((object)((object)value).GetType() != (object)typeof(InLaneSameAsLaneQuery))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(InLaneSameAsLaneQuery), ((object)value).GetType());
			}
		}

		private static InLaneSameAsLaneQuery Read(InLaneSameAsLaneQuery instance, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (instance == null)
				{
					InLaneSameAsLaneQuery obj = new InLaneSameAsLaneQuery();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					instance = obj;
				}
				source.SkipField();
			}
			if (instance == null)
			{
				InLaneSameAsLaneQuery obj2 = new InLaneSameAsLaneQuery();
				global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
				instance = obj2;
			}
			return instance;
		}

		/// <summary>
		/// Uses the InAdjacentLaneQuery.Direction enum with the same field 1 encoding as the
		/// AdjacentLaneQuery writer, so both types produce identically shaped bytes.
		/// </summary>
		private static void Write(InLaneAdjacentToLaneQuery value, global::ProtoBuf.ProtoWriter dest)
		{
			if ((object)((object)value).GetType() != (object)typeof(InLaneAdjacentToLaneQuery))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(InLaneAdjacentToLaneQuery), ((object)value).GetType());
			}
			InAdjacentLaneQuery.Direction side = value.Side;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			int num = (int)side;
			int num2 = num;
			if (num2 != 0)
			{
				if (num2 == 1)
				{
					global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
				}
				else if (num2 == 2)
				{
					global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
				}
				else
				{
					global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, side);
				}
			}
			else
			{
				global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
			}
		}

		/// <summary>
		/// Mirrors the AdjacentLaneQuery reader. Field 1 sets Side after the 0 to 2 check, and all
		/// other fields are skipped.
		/// </summary>
		private static InLaneAdjacentToLaneQuery Read(InLaneAdjacentToLaneQuery instance, global::ProtoBuf.ProtoReader source)
		{
			InAdjacentLaneQuery.Direction value2 = default(InAdjacentLaneQuery.Direction);
			int field;
			while ((field = source.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
				default:
					if (instance == null)
					{
						InLaneAdjacentToLaneQuery obj = new InLaneAdjacentToLaneQuery();
						global::ProtoBuf.ProtoReader.NoteObject(obj, source);
						instance = obj;
					}
					source.SkipField();
					continue;
				case 1:
					break;
				}
				if (instance == null)
				{
					InLaneAdjacentToLaneQuery obj2 = new InLaneAdjacentToLaneQuery();
					global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
					instance = obj2;
				}
				int num = source.ReadInt32();
				if (num < 0 || num > 2)
				{
					source.ThrowEnumException(typeof(InAdjacentLaneQuery.Direction), num);
				}
				value2 = (InAdjacentLaneQuery.Direction)num;
				instance.Side = value2;
			}
			if (instance == null)
			{
				InLaneAdjacentToLaneQuery obj3 = new InLaneAdjacentToLaneQuery();
				global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
				instance = obj3;
			}
			return instance;
		}

		/// <summary>
		/// Writes ComparisonOperator as field 1 and DamageTakenValue as field 2, and emits both
		/// every time. With operator 1 and value 5 the output is 0x08 0x01 0x10 0x05, where 0x10 is
		/// field 2 with wire type 0.
		/// </summary>
		private static void Write(DamageTakenComparisonQuery value, global::ProtoBuf.ProtoWriter dest)
		{
			if ((object)((object)value).GetType() != (object)typeof(DamageTakenComparisonQuery))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(DamageTakenComparisonQuery), ((object)value).GetType());
			}
			StatComparisonOperator comparisonOperator = value.ComparisonOperator;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			int num = (int)comparisonOperator;
			int num2 = num;
			if (num2 != 0)
			{
				if (num2 == 1)
				{
					global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
				}
				else if (num2 == 2)
				{
					global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
				}
				else
				{
					global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, comparisonOperator);
				}
			}
			else
			{
				global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
			}
			// A negative DamageTakenValue still goes out as a varint. Under protobuf int32 rules
			// it takes ten bytes, and the reader restores it unchanged.
			int damageTakenValue = value.DamageTakenValue;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(damageTakenValue, dest);
		}

		/// <summary>
		/// Same structure as the SunCounterComparisonQuery reader, except that field 2 is stored in
		/// DamageTakenValue.
		/// </summary>
		private static DamageTakenComparisonQuery Read(DamageTakenComparisonQuery instance, global::ProtoBuf.ProtoReader source)
		{
			StatComparisonOperator value2 = default(StatComparisonOperator);
			int field;
			while ((field = source.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
				default:
					if (instance == null)
					{
						DamageTakenComparisonQuery obj = new DamageTakenComparisonQuery();
						global::ProtoBuf.ProtoReader.NoteObject(obj, source);
						instance = obj;
					}
					source.SkipField();
					break;
				case 1:
				{
					if (instance == null)
					{
						DamageTakenComparisonQuery obj2 = new DamageTakenComparisonQuery();
						global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
						instance = obj2;
					}
					int num = source.ReadInt32();
					if (num < 0 || num > 2)
					{
						source.ThrowEnumException(typeof(StatComparisonOperator), num);
					}
					value2 = (StatComparisonOperator)num;
					instance.ComparisonOperator = value2;
					break;
				}
				case 2:
				{
					if (instance == null)
					{
						DamageTakenComparisonQuery obj3 = new DamageTakenComparisonQuery();
						global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
						instance = obj3;
					}
					int num4 = source.ReadInt32();
					instance.DamageTakenValue = num4;
					break;
				}
				}
			}
			if (instance == null)
			{
				DamageTakenComparisonQuery obj4 = new DamageTakenComparisonQuery();
				global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
				instance = obj4;
			}
			return instance;
		}

		/// <summary>
		/// PlayerWithEmptyDeckQuery has no fields either, and a subclass instance is rejected by
		/// the type check.
		/// </summary>
		private static void Write(PlayerWithEmptyDeckQuery value, global::ProtoBuf.ProtoWriter dest)
		{
			if ((object)((object)value).GetType() != (object)typeof(PlayerWithEmptyDeckQuery))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(PlayerWithEmptyDeckQuery), ((object)value).GetType());
			}
		}

		private static PlayerWithEmptyDeckQuery Read(PlayerWithEmptyDeckQuery instance, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (instance == null)
				{
					PlayerWithEmptyDeckQuery obj = new PlayerWithEmptyDeckQuery();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					instance = obj;
				}
				source.SkipField();
			}
			if (instance == null)
			{
				PlayerWithEmptyDeckQuery obj2 = new PlayerWithEmptyDeckQuery();
				global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
				instance = obj2;
			}
			return instance;
		}

		private static void Write(IsActiveQuery value, global::ProtoBuf.ProtoWriter dest)
		{
			if ((object)((object)value).GetType() != (object)typeof(IsActiveQuery))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(IsActiveQuery), ((object)value).GetType());
			}
		}

		/// <summary>
		/// Any fields in the stream are skipped, so a message carrying fields this type does not
		/// define still reads as an empty IsActiveQuery.
		/// </summary>
		private static IsActiveQuery Read(IsActiveQuery instance, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (instance == null)
				{
					IsActiveQuery obj = new IsActiveQuery();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					instance = obj;
				}
				source.SkipField();
			}
			if (instance == null)
			{
				IsActiveQuery obj2 = new IsActiveQuery();
				global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
				instance = obj2;
			}
			return instance;
		}

		/// <summary>
		/// Another data-free query type, so Write emits nothing beyond checking the type.
		/// </summary>
		private static void Write(WillTriggerOnDeathEffectsQuery value, global::ProtoBuf.ProtoWriter dest)
		{
			if ((object)((object)value).GetType() != (object)typeof(WillTriggerOnDeathEffectsQuery))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(WillTriggerOnDeathEffectsQuery), ((object)value).GetType());
			}
		}

		/// <summary>
		/// Returns the instance it was given when there is one, otherwise a new
		/// WillTriggerOnDeathEffectsQuery, and never null.
		/// </summary>
		private static WillTriggerOnDeathEffectsQuery Read(WillTriggerOnDeathEffectsQuery instance, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (instance == null)
				{
					WillTriggerOnDeathEffectsQuery obj = new WillTriggerOnDeathEffectsQuery();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					instance = obj;
				}
				source.SkipField();
			}
			if (instance == null)
			{
				WillTriggerOnDeathEffectsQuery obj2 = new WillTriggerOnDeathEffectsQuery();
				global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
				instance = obj2;
			}
			return instance;
		}
	}
