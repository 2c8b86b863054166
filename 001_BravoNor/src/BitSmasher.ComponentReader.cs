/*
 * Reads a polymorphic Component from a protobuf stream with protobuf-net's ProtoReader. The number
 * of each nested message's field names the concrete Component subtype whose data that message
 * carries. For a recognised number, the single Read method first makes sure obj is an instance of
 * that subtype, converting an instance of another type by creating the subtype and merging the old
 * state into it. It then reads the nested message through that subtype's own Read overload, inside
 * a StartSubItem/EndSubItem pair. Unrecognised numbers are skipped, but only once a concrete
 * instance exists, and the read ends with a non-null Component or an exception.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using BravoNor.Engine;
using BravoNor.Engine.Components;

public sealed partial class BitSmasher : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Takes the component built so far, or null, and returns it after this message's fields are
    /// applied. The concrete type of the result is the subtype of the last recognised field: field
    /// 9 followed by field 10 yields a Deck that holds the Card's state merged in. No field number
    /// is handled at the Component level; each recognised number leads into a subtype message. It
    /// never returns null, because both exits check obj and call ThrowCannotCreateInstance for
    /// Component when it is null.
    /// </summary>
    private static Component Read(global::BravoNor.Engine.Component obj, ProtoReader source)
    {
        // Holds the number from the field header just read; any value not above zero ends the
        // loop.
        int fieldNumber;
        // ReadFieldHeader returns 0 once the current message or sub-item bound is used up, so an
        // empty message skips the loop entirely and goes straight to the final null check. Each
        // pass consumes exactly one field: either a recognised case reads its nested message and
        // continues, or the bottom of the loop skips the field.
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // Each case number picks one concrete subtype; 1 to 63 are covered except 52 and 53,
            // which reach the skip path below. Data written under a number is always decoded as
            // the type of that number's case here, so changing the type of an existing case would
            // decode earlier data as a different type; a new subtype needs an unused number.
            switch(fieldNumber)
            {
                   // If obj is null or already a MarkerComponent, this branch does nothing.
                   // Otherwise obj has the wrong type for this field, so a new MarkerComponent is
                   // created and ProtoReader.Merge carries obj's state into it; obj then refers to
                   // the new instance, which is what lets the cast below succeed. Field 1 with a
                   // length-delimited payload has tag (1<<3)|2 = 10, the single byte 0x0A.
                   case   1:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.MarkerComponent)) {global::BravoNor.Engine.Components.MarkerComponent created = new global::BravoNor.Engine.Components.MarkerComponent(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        // StartSubItem confines the reader to this field's nested message, so the
                        // subtype reader's field loop sees a zero header at that message's end
                        // instead of running on into the outer fields. The returned token must be
                        // handed back to the matching EndSubItem.
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        // The cast cannot fail: obj is null, already a MarkerComponent, or was
                        // just replaced by one above. A null obj is passed on as null, and the
                        // overload's return value becomes the component.
                        global::BravoNor.Engine.Components.MarkerComponent x = Read((global::BravoNor.Engine.Components.MarkerComponent)obj, source);
                        // EndSubItem closes the bound opened by StartSubItem and restores the
                        // outer message's limit; without it the reader would stay confined to the
                        // finished nested message and the outer loop's next header would not be
                        // read from the right place.
                        ProtoReader.EndSubItem(st, source);
                        // obj is reassigned from the subtype reader's result because that result
                        // can be a different instance, as when obj came in null; later fields and
                        // the final return then work on that object.
                        obj = x;
                    }
                    // continue jumps to the next field header and bypasses SkipField at the bottom
                    // of the loop; falling out of the switch here would try to skip a field whose
                    // data has already been consumed, misaligning the reader.
                    continue;
                    // For Condition no new instance is made when obj has another type:
                    // ThrowCannotCreateInstance raises an exception, so a component of another
                    // type cannot be turned into a Condition. Only a null obj or one already a
                    // Condition goes on to the read below. The same branch is used for Terrain
                    // (4), EffectDescriptor (8), GrantableAbility (48) and Multiplier (59).
                    case   2:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.Condition)) {TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Condition)); obj = (Component)ProtoReader.Merge(source, obj, null); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        // Here obj is null or already a Condition, so the cast succeeds; with a
                        // null obj the Condition overload receives null and its return value
                        // becomes obj.
                        global::BravoNor.Engine.Components.Condition x = Read((global::BravoNor.Engine.Components.Condition)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                    // Field 3 maps to Lane, while LaneElement (25), CreateLane (42) and
                    // LaneCombatHistory (50) each have their own case, so a Lane met by any of
                    // those numbers is converted into the other type rather than read into.
                    case   3:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.Lane)) {global::BravoNor.Engine.Components.Lane created = new global::BravoNor.Engine.Components.Lane(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.Lane x = Read((global::BravoNor.Engine.Components.Lane)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                    // Terrain follows the Condition rule: an obj of any other type stops the read
                    // with an exception instead of being converted, while null or an existing
                    // Terrain continues into the nested message.
                    case   4:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.Terrain)) {TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Terrain)); obj = (Component)ProtoReader.Merge(source, obj, null); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.Terrain x = Read((global::BravoNor.Engine.Components.Terrain)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                        }
                    continue;
                // Field 5 is spread over several lines but runs the same steps as the other cases:
                // convert a mismatched obj, open the nested message, read it with the
                // DamageEffectDescriptor overload, close it and keep the result.
                case 5:
                    if (obj != null && !(obj is global::BravoNor.Engine.Components.DamageEffectDescriptor))
                    {
                        // The replacement is built with the parameterless constructor, so it
                        // starts from that constructor's defaults before the old state is merged
                        // in.
                        global::BravoNor.Engine.Components.DamageEffectDescriptor created = new global::BravoNor.Engine.Components.DamageEffectDescriptor();
                        // NoteObject registers the new instance with the reader's reference
                        // tracking before any data goes into it, so the reader records this
                        // instance rather than the one being replaced.
                        ProtoReader.NoteObject(created, source);
                        // ProtoReader.Merge copies the old object's state into the new one through
                        // the type model and returns the new instance, cast back to Component.
                        // Example: obj is a Hand when field 5 arrives; a fresh
                        // DamageEffectDescriptor is created and receives the Hand's state, and
                        // from here on obj no longer refers to the Hand.
                        obj = (Component)ProtoReader.Merge(source, obj, created);
                    }
                    {
                        // This token is named differently from the st of other cases but has the
                        // same role: it pairs this StartSubItem with the EndSubItem below, and
                        // pairs must not be crossed between nested reads.
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.DamageEffectDescriptor x = Read((global::BravoNor.Engine.Components.DamageEffectDescriptor)obj, source);
                        ProtoReader.EndSubItem(token, source);
                        obj = x;
                    }
                    continue;
                // Field 6 maps to ActiveTargets. A mismatched obj is replaced by a new
                // ActiveTargets holding the merged old state, while an existing ActiveTargets gets
                // no new instance, so a repeated field 6 is read into the same object again.
                case 6:
                    if (obj != null && !(obj is global::BravoNor.Engine.Components.ActiveTargets))
                    {
                        global::BravoNor.Engine.Components.ActiveTargets created = new global::BravoNor.Engine.Components.ActiveTargets();
                        ProtoReader.NoteObject(created, source);
                        obj = (Component)ProtoReader.Merge(source, obj, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.ActiveTargets x = Read((global::BravoNor.Engine.Components.ActiveTargets)obj, source);
                        ProtoReader.EndSubItem(token, source);
                        obj = x;
                    }
                    continue;
                // Field 7 maps to Attack. Example with obj null: no conversion happens,
                // (Attack)null goes to the Attack overload inside the sub-item, its result becomes
                // obj, and if the next header is 0 the loop ends and that Attack is returned.
                case 7:
                    if (obj != null && !(obj is global::BravoNor.Engine.Components.Attack))
                    {
                        global::BravoNor.Engine.Components.Attack created = new global::BravoNor.Engine.Components.Attack();
                        ProtoReader.NoteObject(created, source);
                        obj = (Component)ProtoReader.Merge(source, obj, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.Attack x = Read((global::BravoNor.Engine.Components.Attack)obj, source);
                        ProtoReader.EndSubItem(token, source);
                        obj = x;
                    }
                    continue;
                   // EffectDescriptor is the third type with the throwing branch, whereas
                   // DamageEffectDescriptor at field 5 uses the creating branch, so the two differ
                   // when obj arrives holding another type.
                   case   8:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.EffectDescriptor)) {TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.EffectDescriptor)); obj = (Component)ProtoReader.Merge(source, obj, null); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.EffectDescriptor x = Read((global::BravoNor.Engine.Components.EffectDescriptor)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                        }
                    continue;
                   // Field 9 maps to Card. Example: obj is a Hand when field 9 arrives; a new Card
                   // is created, registered, filled by merging the Hand, and then the nested Card
                   // message is read into it, so the caller gets back a Card and not the Hand it
                   // passed in.
                   case   9:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.Card)) {global::BravoNor.Engine.Components.Card created = new global::BravoNor.Engine.Components.Card(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.Card x = Read((global::BravoNor.Engine.Components.Card)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   // Field 10 maps to Deck. When a message carries field 9 and then field 10, the
                   // first pass produces a Card and the second converts it into a Deck with the
                   // Card's state merged in, so the last recognised field decides the returned
                   // type.
                   case  10:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.Deck)) {global::BravoNor.Engine.Components.Deck created = new global::BravoNor.Engine.Components.Deck(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.Deck x = Read((global::BravoNor.Engine.Components.Deck)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   // Fields 11 to 15 map to DeckAssociation, DeckElement, DiscardPile,
                   // DiscardPileAssociation and DiscardPileElement, each created on demand in the
                   // same way; their length-delimited tags fit in one byte, up to (15<<3)|2 = 122.
                   case  11:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.DeckAssociation)) {global::BravoNor.Engine.Components.DeckAssociation created = new global::BravoNor.Engine.Components.DeckAssociation(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.DeckAssociation x = Read((global::BravoNor.Engine.Components.DeckAssociation)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  12:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.DeckElement)) {global::BravoNor.Engine.Components.DeckElement created = new global::BravoNor.Engine.Components.DeckElement(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.DeckElement x = Read((global::BravoNor.Engine.Components.DeckElement)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  13:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.DiscardPile)) {global::BravoNor.Engine.Components.DiscardPile created = new global::BravoNor.Engine.Components.DiscardPile(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.DiscardPile x = Read((global::BravoNor.Engine.Components.DiscardPile)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  14:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.DiscardPileAssociation)) {global::BravoNor.Engine.Components.DiscardPileAssociation created = new global::BravoNor.Engine.Components.DiscardPileAssociation(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.DiscardPileAssociation x = Read((global::BravoNor.Engine.Components.DiscardPileAssociation)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  15:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.DiscardPileElement)) {global::BravoNor.Engine.Components.DiscardPileElement created = new global::BravoNor.Engine.Components.DiscardPileElement(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.DiscardPileElement x = Read((global::BravoNor.Engine.Components.DiscardPileElement)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   // Field 16 is the first whose length-delimited tag needs two varint bytes:
                   // (16<<3)|2 = 130, written 0x82 0x01, so a DrawConfig header is two bytes where
                   // fields 1 to 15 take one.
                   case  16:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.DrawConfig)) {global::BravoNor.Engine.Components.DrawConfig created = new global::BravoNor.Engine.Components.DrawConfig(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.DrawConfig x = Read((global::BravoNor.Engine.Components.DrawConfig)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   // EffectEntities (17) and EffectEntity (18) are distinct types, so a message
                   // carrying 17 and then 18 ends as an EffectEntity with the EffectEntities state
                   // merged in, by the last-field rule.
                   case  17:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.EffectEntities)) {global::BravoNor.Engine.Components.EffectEntities created = new global::BravoNor.Engine.Components.EffectEntities(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.EffectEntities x = Read((global::BravoNor.Engine.Components.EffectEntities)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  18:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.EffectEntity)) {global::BravoNor.Engine.Components.EffectEntity created = new global::BravoNor.Engine.Components.EffectEntity(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.EffectEntity x = Read((global::BravoNor.Engine.Components.EffectEntity)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  19:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.EntityFilter)) {global::BravoNor.Engine.Components.EntityFilter created = new global::BravoNor.Engine.Components.EntityFilter(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.EntityFilter x = Read((global::BravoNor.Engine.Components.EntityFilter)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   // Field 20 maps to Hand, with HandAssociation at 21 and HandElement at 22; each
                   // number builds only its own type, so none of these is read into an instance of
                   // one of the others.
                   case  20:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.Hand)) {global::BravoNor.Engine.Components.Hand created = new global::BravoNor.Engine.Components.Hand(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.Hand x = Read((global::BravoNor.Engine.Components.Hand)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  21:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.HandAssociation)) {global::BravoNor.Engine.Components.HandAssociation created = new global::BravoNor.Engine.Components.HandAssociation(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.HandAssociation x = Read((global::BravoNor.Engine.Components.HandAssociation)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  22:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.HandElement)) {global::BravoNor.Engine.Components.HandElement created = new global::BravoNor.Engine.Components.HandElement(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.HandElement x = Read((global::BravoNor.Engine.Components.HandElement)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   // Field 23 maps to Health; its length-delimited tag (23<<3)|2 = 186 is written
                   // 0xBA 0x01. If obj is already a Health, no new instance is made and the nested
                   // message is read into that same object.
                   case  23:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.Health)) {global::BravoNor.Engine.Components.Health created = new global::BravoNor.Engine.Components.Health(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.Health x = Read((global::BravoNor.Engine.Components.Health)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  24:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.Hero)) {global::BravoNor.Engine.Components.Hero created = new global::BravoNor.Engine.Components.Hero(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.Hero x = Read((global::BravoNor.Engine.Components.Hero)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  25:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.LaneElement)) {global::BravoNor.Engine.Components.LaneElement created = new global::BravoNor.Engine.Components.LaneElement(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.LaneElement x = Read((global::BravoNor.Engine.Components.LaneElement)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  26:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.OneTimeEffectZone)) {global::BravoNor.Engine.Components.OneTimeEffectZone created = new global::BravoNor.Engine.Components.OneTimeEffectZone(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.OneTimeEffectZone x = Read((global::BravoNor.Engine.Components.OneTimeEffectZone)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  27:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.OneTimeEffectZoneElement)) {global::BravoNor.Engine.Components.OneTimeEffectZoneElement created = new global::BravoNor.Engine.Components.OneTimeEffectZoneElement(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.OneTimeEffectZoneElement x = Read((global::BravoNor.Engine.Components.OneTimeEffectZoneElement)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  28:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.OrderedCardPool)) {global::BravoNor.Engine.Components.OrderedCardPool created = new global::BravoNor.Engine.Components.OrderedCardPool(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.OrderedCardPool x = Read((global::BravoNor.Engine.Components.OrderedCardPool)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   // Field 29 maps to Owner; an obj that is already an Owner skips the conversion
                   // branch and goes straight into the nested read.
                   case  29:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.Owner)) {global::BravoNor.Engine.Components.Owner created = new global::BravoNor.Engine.Components.Owner(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.Owner x = Read((global::BravoNor.Engine.Components.Owner)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   // Fields 30 to 32 map to SunCoins, SunCost and SunCounter, three separate
                   // subtypes; a SunCost met by field 30 is not read into but replaced by a new
                   // SunCoins merged from it.
                   case  30:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.SunCoins)) {global::BravoNor.Engine.Components.SunCoins created = new global::BravoNor.Engine.Components.SunCoins(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.SunCoins x = Read((global::BravoNor.Engine.Components.SunCoins)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  31:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.SunCost)) {global::BravoNor.Engine.Components.SunCost created = new global::BravoNor.Engine.Components.SunCost(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.SunCost x = Read((global::BravoNor.Engine.Components.SunCost)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  32:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.SunCounter)) {global::BravoNor.Engine.Components.SunCounter created = new global::BravoNor.Engine.Components.SunCounter(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.SunCounter x = Read((global::BravoNor.Engine.Components.SunCounter)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   // Field 33 maps to SuperBlocker, while ForcedSuperblock (45) and
                   // SuperBlockHistory (55) have their own cases, so a SuperBlocker met by field
                   // 55 is replaced by a SuperBlockHistory merged from it.
                   case  33:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.SuperBlocker)) {global::BravoNor.Engine.Components.SuperBlocker created = new global::BravoNor.Engine.Components.SuperBlocker(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.SuperBlocker x = Read((global::BravoNor.Engine.Components.SuperBlocker)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  34:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.SuperpowerPool)) {global::BravoNor.Engine.Components.SuperpowerPool created = new global::BravoNor.Engine.Components.SuperpowerPool(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.SuperpowerPool x = Read((global::BravoNor.Engine.Components.SuperpowerPool)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  35:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.SuperpowerPoolAssociation)) {global::BravoNor.Engine.Components.SuperpowerPoolAssociation created = new global::BravoNor.Engine.Components.SuperpowerPoolAssociation(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.SuperpowerPoolAssociation x = Read((global::BravoNor.Engine.Components.SuperpowerPoolAssociation)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  36:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.Targets)) {global::BravoNor.Engine.Components.Targets created = new global::BravoNor.Engine.Components.Targets(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.Targets x = Read((global::BravoNor.Engine.Components.Targets)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   // Field 37 maps to TurnCounter and field 62 to TurnTimer. Every case tests obj
                   // against its own type before the cast in its Read call, so those casts never
                   // see a component of another type.
                   case  37:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.TurnCounter)) {global::BravoNor.Engine.Components.TurnCounter created = new global::BravoNor.Engine.Components.TurnCounter(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.TurnCounter x = Read((global::BravoNor.Engine.Components.TurnCounter)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   // Field 38 maps to EffectEntitiesDescriptor, distinct from both EffectEntities
                   // (17) and EffectDescriptor (8); unlike EffectDescriptor it is created on
                   // demand, so a mismatched obj is converted rather than rejected.
                   case  38:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.EffectEntitiesDescriptor)) {global::BravoNor.Engine.Components.EffectEntitiesDescriptor created = new global::BravoNor.Engine.Components.EffectEntitiesDescriptor(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.EffectEntitiesDescriptor x = Read((global::BravoNor.Engine.Components.EffectEntitiesDescriptor)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   // Field 39 maps to a single ScriptedPlay and field 40 to OrderedScriptedPlays;
                   // the two are separate types, so one is never read into an instance of the
                   // other.
                   case  39:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.ScriptedPlay)) {global::BravoNor.Engine.Components.ScriptedPlay created = new global::BravoNor.Engine.Components.ScriptedPlay(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.ScriptedPlay x = Read((global::BravoNor.Engine.Components.ScriptedPlay)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  40:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.OrderedScriptedPlays)) {global::BravoNor.Engine.Components.OrderedScriptedPlays created = new global::BravoNor.Engine.Components.OrderedScriptedPlays(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.OrderedScriptedPlays x = Read((global::BravoNor.Engine.Components.OrderedScriptedPlays)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  41:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.Rarity)) {global::BravoNor.Engine.Components.Rarity created = new global::BravoNor.Engine.Components.Rarity(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.Rarity x = Read((global::BravoNor.Engine.Components.Rarity)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  42:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.CreateLane)) {global::BravoNor.Engine.Components.CreateLane created = new global::BravoNor.Engine.Components.CreateLane(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.CreateLane x = Read((global::BravoNor.Engine.Components.CreateLane)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  43:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.EffectEntityGrouping)) {global::BravoNor.Engine.Components.EffectEntityGrouping created = new global::BravoNor.Engine.Components.EffectEntityGrouping(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.EffectEntityGrouping x = Read((global::BravoNor.Engine.Components.EffectEntityGrouping)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  44:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.MoveCardToTopOfDeck)) {global::BravoNor.Engine.Components.MoveCardToTopOfDeck created = new global::BravoNor.Engine.Components.MoveCardToTopOfDeck(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.MoveCardToTopOfDeck x = Read((global::BravoNor.Engine.Components.MoveCardToTopOfDeck)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  45:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.ForcedSuperblock)) {global::BravoNor.Engine.Components.ForcedSuperblock created = new global::BravoNor.Engine.Components.ForcedSuperblock(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.ForcedSuperblock x = Read((global::BravoNor.Engine.Components.ForcedSuperblock)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  46:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.Subtypes)) {global::BravoNor.Engine.Components.Subtypes created = new global::BravoNor.Engine.Components.Subtypes(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.Subtypes x = Read((global::BravoNor.Engine.Components.Subtypes)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  47:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.Tags)) {global::BravoNor.Engine.Components.Tags created = new global::BravoNor.Engine.Components.Tags(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.Tags x = Read((global::BravoNor.Engine.Components.Tags)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   // Field 48, GrantableAbility, takes the throwing branch: a component of another
                   // type arriving with this field makes the whole read fail. The exception
                   // propagates out of Read, so the partly built obj is not returned.
                   case  48:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.GrantableAbility)) {TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.GrantableAbility)); obj = (Component)ProtoReader.Merge(source, obj, null); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.GrantableAbility x = Read((global::BravoNor.Engine.Components.GrantableAbility)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  49:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.Armor)) {global::BravoNor.Engine.Components.Armor created = new global::BravoNor.Engine.Components.Armor(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.Armor x = Read((global::BravoNor.Engine.Components.Armor)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  50:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.LaneCombatHistory)) {global::BravoNor.Engine.Components.LaneCombatHistory created = new global::BravoNor.Engine.Components.LaneCombatHistory(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.LaneCombatHistory x = Read((global::BravoNor.Engine.Components.LaneCombatHistory)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   // Field 51, LethalDamageList, is the last number before the gap: 52 and 53 have
                   // no case. Its length-delimited tag (51<<3)|2 = 410 is written 0x9A 0x03.
                   case  51:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.LethalDamageList)) {global::BravoNor.Engine.Components.LethalDamageList created = new global::BravoNor.Engine.Components.LethalDamageList(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.LethalDamageList x = Read((global::BravoNor.Engine.Components.LethalDamageList)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   // Field 54 maps to PlayerIdData. Numbering resumes here after 52 and 53, so a
                   // stream holding either of those numbers is accepted only when obj is already
                   // set, through SkipField.
                   case  54:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.PlayerIdData)) {global::BravoNor.Engine.Components.PlayerIdData created = new global::BravoNor.Engine.Components.PlayerIdData(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.PlayerIdData x = Read((global::BravoNor.Engine.Components.PlayerIdData)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  55:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.SuperBlockHistory)) {global::BravoNor.Engine.Components.SuperBlockHistory created = new global::BravoNor.Engine.Components.SuperBlockHistory(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.SuperBlockHistory x = Read((global::BravoNor.Engine.Components.SuperBlockHistory)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  56:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.MinHealthSource)) {global::BravoNor.Engine.Components.MinHealthSource created = new global::BravoNor.Engine.Components.MinHealthSource(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.MinHealthSource x = Read((global::BravoNor.Engine.Components.MinHealthSource)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  57:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.EffectValueDescriptor)) {global::BravoNor.Engine.Components.EffectValueDescriptor created = new global::BravoNor.Engine.Components.EffectValueDescriptor(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.EffectValueDescriptor x = Read((global::BravoNor.Engine.Components.EffectValueDescriptor)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  58:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.SplashDamage)) {global::BravoNor.Engine.Components.SplashDamage created = new global::BravoNor.Engine.Components.SplashDamage(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.SplashDamage x = Read((global::BravoNor.Engine.Components.SplashDamage)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   // Field 59, Multiplier, is the last of the five throwing cases; only a null obj
                   // or an existing Multiplier gets past this check into the nested read.
                   case  59:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.Multiplier)) {TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Multiplier)); obj = (Component)ProtoReader.Merge(source, obj, null); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.Multiplier x = Read((global::BravoNor.Engine.Components.Multiplier)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  60:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.DamageEffectRedirectorContext)) {global::BravoNor.Engine.Components.DamageEffectRedirectorContext created = new global::BravoNor.Engine.Components.DamageEffectRedirectorContext(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.DamageEffectRedirectorContext x = Read((global::BravoNor.Engine.Components.DamageEffectRedirectorContext)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  61:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.ShowTriggeredIcon)) {global::BravoNor.Engine.Components.ShowTriggeredIcon created = new global::BravoNor.Engine.Components.ShowTriggeredIcon(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.ShowTriggeredIcon x = Read((global::BravoNor.Engine.Components.ShowTriggeredIcon)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   case  62:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.TurnTimer)) {global::BravoNor.Engine.Components.TurnTimer created = new global::BravoNor.Engine.Components.TurnTimer(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.TurnTimer x = Read((global::BravoNor.Engine.Components.TurnTimer)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
                   // Field 63, InLimbo, is the highest number handled; its tag (63<<3)|2 = 506 is
                   // written 0xFA 0x03. Any higher number reaches the skip path, as 52 and 53 do.
                   case  63:   if(obj!=null&&!(obj is global::BravoNor.Engine.Components.InLimbo)) {global::BravoNor.Engine.Components.InLimbo created = new global::BravoNor.Engine.Components.InLimbo(); ProtoReader.NoteObject(created, source); obj = (Component)ProtoReader.Merge(source, obj, created); }
                    {
                        SubItemToken st = ProtoReader.StartSubItem(source);
                        global::BravoNor.Engine.Components.InLimbo x = Read((global::BravoNor.Engine.Components.InLimbo)obj, source);
                        ProtoReader.EndSubItem(st, source);
                        obj = x;
                    }
                    continue;
            }
            // Reached only for a field number with no case. With obj still null there is no
            // concrete type to hold the data, so the read fails; for example, a message whose
            // first field is 52 throws here before anything is built.
            if(obj == null) {TypeModel.ThrowCannotCreateInstance(typeof(Component));}
            // Once obj exists, the unknown field is skipped using the wire type from its header,
            // so its payload, nested or not, is stepped over and the next header is read from the
            // right position.
            source.SkipField();
        }
        // This also covers the empty message: if obj came in null and no recognised field
        // appeared, there is nothing to return, so an exception is raised instead of returning
        // null.
        if(obj == null) {TypeModel.ThrowCannotCreateInstance(typeof(Component));}
        // The returned reference may differ from the one passed in, since any conversion replaces
        // obj; callers have to keep this return value rather than their original reference.
        return obj;
    }
}
