/*
 * Reads and writes deck, quest, purchase-history and PvP objects in protobuf format with
 * protobuf-net, as static overloads on a partial TypeModel. Each Write first rejects any object
 * whose runtime type is not exactly the declared type, then emits fields in field-number order.
 * Nested messages are written between StartSubItem and EndSubItem by calling the matching Write
 * overload. Each Read loops over field headers, dispatches on the field number, and calls the
 * matching Read overload for nested messages. Readers accept a null target, create the object on
 * the first field they see, and append repeated items to any list or dictionary the object already
 * holds.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoBuf.Meta;

using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;

public sealed partial class BitSmasher : TypeModel
{
  // Decks
  private static PlayerDeck Read(PlayerDeck obj, ProtoReader reader)
  {
    // Field headers are read until ReadFieldHeader returns zero, which marks the end of the
    // current message or sub-item. Fields are handled in the order they arrive, not in number
    // order.
    while (reader.ReadFieldHeader() > 0)
    {
      if (reader.FieldNumber == 1)
      {
        // The deck is created only when a field appears, and NoteObject registers the new instance
        // with the reader. Every branch in every reader in this class repeats this pattern.
        if (obj == null)
          ProtoReader.NoteObject(obj = new PlayerDeck(), reader);
        string id = reader.ReadString();
        // A null string leaves any existing Id in place instead of clearing it; the Name, HeroId
        // and Theme branches below behave the same way.
        if (id != null)
          obj.Id = id;
      }
      else if (reader.FieldNumber == 2)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new PlayerDeck(), reader);
        string name = reader.ReadString();
        if (name != null)
          obj.Name = name;
      }
      else if (reader.FieldNumber == 3)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new PlayerDeck(), reader);
        string heroId = reader.ReadString();
        if (heroId != null)
          obj.HeroId = heroId;
      }
      else if (reader.FieldNumber == 4)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new PlayerDeck(), reader);
        string theme = reader.ReadString();
        if (theme != null)
          obj.Theme = theme;
      }
      else if (reader.FieldNumber == 5)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new PlayerDeck(), reader);
        // Cards already on the object are kept and new values are appended. For example, existing
        // [7, 9] plus a stream holding 3 and 4 gives [7, 9, 3, 4].
        var cards = obj.Cards;
        var originalCards = cards;
        if (cards == null)
          cards = new List<int>();
        // Cards may arrive unpacked, with one Variant-tagged field per card, or packed, as a
        // single length-delimited block of varints. This branch accepts both encodings.
        if (reader.WireType != WireType.String)
        {
          int fieldNumber = reader.FieldNumber;
          // This is a do-while because the first element's header has already been consumed.
          // TryReadFieldHeader consumes the next header only when it carries the same field
          // number, so consecutive cards are gathered in one pass.
          do
            cards.Add(reader.ReadInt32());
          while (reader.TryReadFieldHeader(fieldNumber));
        }
        else
        {
          var token = ProtoReader.StartSubItem(reader);
          // HasSubValue reports whether bytes remain in the packed block, so the loop stops
          // exactly at its end.
          while (ProtoReader.HasSubValue(WireType.Variant, reader))
            cards.Add(reader.ReadInt32());
          ProtoReader.EndSubItem(token, reader);
        }
        // Only a freshly created list needs assigning back; an existing list was filled in place.
        var newCards = originalCards != cards ? cards : null;
        if (newCards != null)
          obj.Cards = newCards;
      }
      else
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new PlayerDeck(), reader);
        // Unknown field numbers are skipped, so a payload with extra fields still reads.
        reader.SkipField();
      }
    }
    // A message with no fields still returns a new deck, never null.
    if (obj == null)
      ProtoReader.NoteObject(obj = new PlayerDeck(), reader);
    return obj;
  }

  /// <summary>
  /// Each deck is written as field 1, a length-delimited sub-message. A null or empty Decks list
  /// produces no bytes at all.
  /// </summary>
  private static void Write(PlayerDeckCollection obj, ProtoWriter dest)
  {
    // The exact-type check rejects subclasses, so any fields a derived type adds are never
    // silently dropped.
    if (obj.GetType() != typeof (PlayerDeckCollection))
      TypeModel.ThrowUnexpectedSubtype(typeof (PlayerDeckCollection), obj.GetType());
    var decks = obj.Decks;
    if (decks == null)
      return;
    var items = decks;
    for (int index = 0; index < items.Count; ++index)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
      var token = ProtoWriter.StartSubItem(items[index], dest);
      // StartSubItem and EndSubItem bracket the nested deck so that its length prefix can be
      // produced around the output of the PlayerDeck Write overload.
      Write(items[index], dest);
      ProtoWriter.EndSubItem(token, dest);
    }
  }

  private static PlayerDeckCollection Read(PlayerDeckCollection obj, ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (reader.FieldNumber == 1)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new PlayerDeckCollection(), reader);
        var decks = obj.Decks;
        var originalDecks = decks;
        if (decks == null)
          decks = new List<PlayerDeck>();
        // Decks are repeated sub-messages. Each iteration opens one sub-item, reads a new deck
        // from it and appends it, and the loop continues while the next header is also field 1.
        int fieldNumber = reader.FieldNumber;
        do
        {
          var target = decks;
          var token = ProtoReader.StartSubItem(reader);
          // Passing null makes the PlayerDeck reader create a new instance rather than merge into
          // an existing one.
          var deck = Read((PlayerDeck) null, reader);
          ProtoReader.EndSubItem(token, reader);
          target.Add(deck);
        }
        while (reader.TryReadFieldHeader(fieldNumber));
        var newDecks = originalDecks != decks ? decks : null;
        if (newDecks != null)
          obj.Decks = newDecks;
      }
      else
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new PlayerDeckCollection(), reader);
        reader.SkipField();
      }
    }
    if (obj == null)
      ProtoReader.NoteObject(obj = new PlayerDeckCollection(), reader);
    return obj;
  }

  // Quests
  private static void Write(QuestEventProgression obj, ProtoWriter dest)
  {
    if (obj.GetType() != typeof (QuestEventProgression))
      TypeModel.ThrowUnexpectedSubtype(typeof (QuestEventProgression), obj.GetType());

    string eventName = obj.EventName;
    // EventName is omitted when null, while the integer Progress below is always written, even
    // when it is zero.
    if (eventName != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
      ProtoWriter.WriteString(eventName, dest);
    }
    int progress = obj.Progress;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
    ProtoWriter.WriteInt32(progress, dest);
  }

  private static QuestEventProgression Read(QuestEventProgression obj, ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (reader.FieldNumber == 1)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new QuestEventProgression(), reader);
        string eventName = reader.ReadString();
        if (eventName != null)
          obj.EventName = eventName;
      }
      else if (reader.FieldNumber == 2)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new QuestEventProgression(), reader);
        int progress = reader.ReadInt32();
        // The value is assigned directly, so if field 2 appears more than once, the last
        // occurrence wins.
        obj.Progress = progress;
      }
      else
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new QuestEventProgression(), reader);
        reader.SkipField();
      }
    }
    if (obj == null)
      ProtoReader.NoteObject(obj = new QuestEventProgression(), reader);
    return obj;
  }

  private static void Write(ClientQuestData obj, ProtoWriter dest)
  {
    if (obj.GetType() != typeof (ClientQuestData))
      TypeModel.ThrowUnexpectedSubtype(typeof (ClientQuestData), obj.GetType());

    string id = obj.Id;
    if (id != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
      ProtoWriter.WriteString(id, dest);
    }
    string claim = obj.Claim;
    if (claim != null)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
      ProtoWriter.WriteString(claim, dest);
    }
    // Reward, LinearProgression and UtcStartTime are always written; only Id and Claim can be
    // absent from the output.
    int reward = obj.Reward;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
    ProtoWriter.WriteInt32(reward, dest);
    bool linearProgression = obj.LinearProgression;
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
    ProtoWriter.WriteBoolean(linearProgression, dest);
    DateTime utcStartTime = obj.UtcStartTime;
    // BclHelpers writes the DateTime as a length-delimited sub-message, which is why field 5 uses
    // the String wire type.
    ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
    BclHelpers.WriteDateTime(utcStartTime, dest);
  }

  private static ClientQuestData Read(ClientQuestData obj, ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (reader.FieldNumber == 1)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new ClientQuestData(), reader);
        string id = reader.ReadString();
        if (id != null)
          obj.Id = id;
      }
      else if (reader.FieldNumber == 2)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new ClientQuestData(), reader);
        string claim = reader.ReadString();
        if (claim != null)
          obj.Claim = claim;
      }
      else if (reader.FieldNumber == 3)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new ClientQuestData(), reader);
        int reward = reader.ReadInt32();
        obj.Reward = reward;
      }
      else if (reader.FieldNumber == 4)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new ClientQuestData(), reader);
        bool linearProgression = reader.ReadBoolean();
        obj.LinearProgression = linearProgression;
      }
      else if (reader.FieldNumber == 5)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new ClientQuestData(), reader);
        // This is the counterpart of BclHelpers.WriteDateTime and reads the whole field-5
        // sub-message.
        DateTime utcStartTime = BclHelpers.ReadDateTime(reader);
        obj.UtcStartTime = utcStartTime;
      }
      else
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new ClientQuestData(), reader);
        reader.SkipField();
      }
    }
    if (obj == null)
      ProtoReader.NoteObject(obj = new ClientQuestData(), reader);
    return obj;
  }

  private static void Write(QuestProgression obj, ProtoWriter dest)
  {
    if (obj.GetType() != typeof (QuestProgression))
      TypeModel.ThrowUnexpectedSubtype(typeof (QuestProgression), obj.GetType());

    // QuestData is omitted when null. When present, it is written as field 1, nested through the
    // ClientQuestData Write overload.
    var questData = obj.QuestData;
    if (questData != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
      var token = ProtoWriter.StartSubItem(questData, dest);
      Write(questData, dest);
      ProtoWriter.EndSubItem(token, dest);
    }
    var eventProgressions = obj.EventProgressions;
    if (eventProgressions != null)
    {
      var items = eventProgressions;
      for (int index = 0; index < items.Count; ++index)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
        var token = ProtoWriter.StartSubItem(items[index], dest);
        Write(items[index], dest);
        ProtoWriter.EndSubItem(token, dest);
      }
    }
    var progressionState = obj.State;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
    // Each enum value is mapped explicitly to a wire number from 0 to 4. Any other value stored in
    // State makes ThrowEnumException raise an error instead of writing an unmapped number.
    switch (progressionState)
    {
      case QuestProgression.ProgressionState.Default:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case QuestProgression.ProgressionState.NotStarted:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case QuestProgression.ProgressionState.InProgress:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case QuestProgression.ProgressionState.Completed:
        ProtoWriter.WriteInt32(3, dest);
        break;
      case QuestProgression.ProgressionState.Expired:
        ProtoWriter.WriteInt32(4, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, progressionState);
        break;
    }
  }

  private static QuestProgression Read(QuestProgression obj, ProtoReader reader)
  {
    // state lives outside the loop and is set only from a recognised wire number, just before
    // being copied to obj.State.
    QuestProgression.ProgressionState state = default (QuestProgression.ProgressionState);
    while (reader.ReadFieldHeader() > 0)
    {
      if (reader.FieldNumber == 1)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new QuestProgression(), reader);
        var questData = obj.QuestData;
        var token = ProtoReader.StartSubItem(reader);
        // Unlike the list branches, this passes in the existing QuestData, so a second field 1
        // merges into the same object. If QuestData was null, the ClientQuestData reader creates
        // one.
        var readData = Read(questData, reader);
        ProtoReader.EndSubItem(token, reader);
        var clientQuestData = readData;
        if (clientQuestData != null)
          obj.QuestData = clientQuestData;
      }
      else if (reader.FieldNumber == 2)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new QuestProgression(), reader);
        var eventProgressions = obj.EventProgressions;
        var originalProgressions = eventProgressions;
        if (eventProgressions == null)
          eventProgressions = new List<QuestEventProgression>();
        int fieldNumber = reader.FieldNumber;
        do
        {
          var target = eventProgressions;
          var token = ProtoReader.StartSubItem(reader);
          var progression = Read((QuestEventProgression) null, reader);
          ProtoReader.EndSubItem(token, reader);
          target.Add(progression);
        }
        while (reader.TryReadFieldHeader(fieldNumber));
        var newProgressions = originalProgressions != eventProgressions ? eventProgressions : null;
        if (newProgressions != null)
          obj.EventProgressions = newProgressions;
      }
      else if (reader.FieldNumber == 3)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new QuestProgression(), reader);
        int stateValue = reader.ReadInt32();
        // Wire numbers 0 to 4 map back to the five states; for example, 3 becomes Completed. An
        // unrecognised number raises an error here rather than being skipped as unknown fields
        // are.
        switch (stateValue)
        {
          case 0:
            state = QuestProgression.ProgressionState.Default;
            break;
          case 1:
            state = QuestProgression.ProgressionState.NotStarted;
            break;
          case 2:
            state = QuestProgression.ProgressionState.InProgress;
            break;
          case 3:
            state = QuestProgression.ProgressionState.Completed;
            break;
          case 4:
            state = QuestProgression.ProgressionState.Expired;
            break;
          default:
            reader.ThrowEnumException(typeof (QuestProgression.ProgressionState), stateValue);
            break;
        }
        QuestProgression.ProgressionState progressionState = state;
        obj.State = progressionState;
      }
      else
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new QuestProgression(), reader);
        reader.SkipField();
      }
    }
    if (obj == null)
      ProtoReader.NoteObject(obj = new QuestProgression(), reader);
    return obj;
  }

  private static void Write(QuestProgress obj, ProtoWriter dest)
  {
    if (obj.GetType() != typeof (QuestProgress))
      TypeModel.ThrowUnexpectedSubtype(typeof (QuestProgress), obj.GetType());

    // A null Progression list writes nothing. Each element becomes its own field-1 sub-message.
    var list = obj.Progression;
    if (list == null)
      return;
    var items = list;
    for (int index = 0; index < items.Count; ++index)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
      var token = ProtoWriter.StartSubItem(items[index], dest);
      Write(items[index], dest);
      ProtoWriter.EndSubItem(token, dest);
    }
  }

  private static QuestProgress Read(QuestProgress obj, ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (reader.FieldNumber == 1)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new QuestProgress(), reader);
        var progressions = obj.Progression;
        var originalProgressions = progressions;
        if (progressions == null)
          progressions = new List<QuestProgression>();
        // Each repeated field-1 sub-message is read into a new QuestProgression and appended, so
        // entries already in the list are kept ahead of the new ones.
        int fieldNumber = reader.FieldNumber;
        do
        {
          var target = progressions;
          var token = ProtoReader.StartSubItem(reader);
          var progression = Read((QuestProgression) null, reader);
          ProtoReader.EndSubItem(token, reader);
          target.Add(progression);
        }
        while (reader.TryReadFieldHeader(fieldNumber));
        var newProgressions = originalProgressions != progressions ? progressions : null;
        if (newProgressions != null)
          obj.Progression = newProgressions;
      }
      else
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new QuestProgress(), reader);
        reader.SkipField();
      }
    }
    if (obj == null)
      ProtoReader.NoteObject(obj = new QuestProgress(), reader);
    return obj;
  }

  // Statistics
  private static void Write(PurchaseHistorySummary obj, ProtoWriter dest)
  {
    if (obj.GetType() != typeof (PurchaseHistorySummary))
      TypeModel.ThrowUnexpectedSubtype(typeof (PurchaseHistorySummary), obj.GetType());

    // Each dictionary entry is written as its own field-1 sub-message, and the KeyValuePair
    // overload supplies its contents.
    var purchaseCounts = obj.ProductPurchaseCounts;
    if (purchaseCounts != null)
    {
      var items = purchaseCounts;
      // The finally block disposes the enumerator even if a write throws partway through.
      var enumerator = items.GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
          var current = enumerator.Current;
          ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
          // StartSubItem is given null here rather than the entry, so no object is associated with
          // this sub-item.
          var token = ProtoWriter.StartSubItem(null, dest);
          Write(current, dest);
          ProtoWriter.EndSubItem(token, dest);
        }
      }
      finally
      {
        enumerator.Dispose();
      }
    }
    // Both Int64 fields are always written, including when they are zero.
    long cashSpendInCents = obj.LifetimeCashSpendInCents;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
    ProtoWriter.WriteInt64(cashSpendInCents, dest);
    long purchaseTimestampInSeconds = obj.LastCashPurchaseTimestampInSeconds;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
    ProtoWriter.WriteInt64(purchaseTimestampInSeconds, dest);
  }

  private static PurchaseHistorySummary Read(PurchaseHistorySummary obj, ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (reader.FieldNumber == 1)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new PurchaseHistorySummary(), reader);
        var purchaseCounts = obj.ProductPurchaseCounts;
        var originalCounts = purchaseCounts;
        if (purchaseCounts == null)
          purchaseCounts = new Dictionary<string, int>();
        // Entries follow the same repeated sub-message pattern as the lists: one field-1 sub-item
        // per pair, read until the next header is a different field.
        int fieldNumber = reader.FieldNumber;
        do
        {
          var target = purchaseCounts;
          var token = ProtoReader.StartSubItem(reader);
          // Each entry is decoded by the KeyValuePair overload, starting from a default pair.
          var pair = Read(new KeyValuePair<string, int>(), reader);
          ProtoReader.EndSubItem(token, reader);
          // Dictionary.Add throws when a key is already present. A payload that repeats a product
          // key, or names a key the existing dictionary already holds, therefore fails instead of
          // overwriting.
          target.Add(pair.Key, pair.Value);
        }
        while (reader.TryReadFieldHeader(fieldNumber));
        // As with the lists, only a newly created dictionary is assigned back to the object.
        var newCounts = originalCounts != purchaseCounts ? purchaseCounts : null;
        if (newCounts != null)
          obj.ProductPurchaseCounts = newCounts;
      }
      else if (reader.FieldNumber == 2)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new PurchaseHistorySummary(), reader);
        // Reading as Int64 keeps the full range written by WriteInt64, so large cent totals and
        // second timestamps are not truncated.
        long cashSpendInCents = reader.ReadInt64();
        obj.LifetimeCashSpendInCents = cashSpendInCents;
      }
      else if (reader.FieldNumber == 3)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new PurchaseHistorySummary(), reader);
        long purchaseTimestampInSeconds = reader.ReadInt64();
        obj.LastCashPurchaseTimestampInSeconds = purchaseTimestampInSeconds;
      }
      else
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new PurchaseHistorySummary(), reader);
        reader.SkipField();
      }
    }
    if (obj == null)
      ProtoReader.NoteObject(obj = new PurchaseHistorySummary(), reader);
    return obj;
  }

  // PvP
  private static void Write(PvpData obj, ProtoWriter dest)
  {
    if (obj.GetType() != typeof (PvpData))
      TypeModel.ThrowUnexpectedSubtype(typeof (PvpData), obj.GetType());

    // The three PvP integers are always written as fields 1 to 3, in that order, including zero
    // values.
    int stars = obj.stars;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
    ProtoWriter.WriteInt32(stars, dest);
    int rank = obj.rank;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
    ProtoWriter.WriteInt32(rank, dest);
    int streakBonus = obj.streakBonus;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
    ProtoWriter.WriteInt32(streakBonus, dest);
  }

  /// <summary>
  /// Any field missing from the payload keeps whatever the passed-in obj held, or the type's
  /// default for a new object. The last occurrence of a repeated field wins.
  /// </summary>
  private static PvpData Read(PvpData obj, ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      if (reader.FieldNumber == 1)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new PvpData(), reader);
        int stars = reader.ReadInt32();
        obj.stars = stars;
      }
      else if (reader.FieldNumber == 2)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new PvpData(), reader);
        int rank = reader.ReadInt32();
        obj.rank = rank;
      }
      else if (reader.FieldNumber == 3)
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new PvpData(), reader);
        int streakBonus = reader.ReadInt32();
        obj.streakBonus = streakBonus;
      }
      else
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new PvpData(), reader);
        // Unrecognised fields are skipped, so a PvP payload carrying additional fields still
        // reads.
        reader.SkipField();
      }
    }
    if (obj == null)
      ProtoReader.NoteObject(obj = new PvpData(), reader);
    return obj;
  }
}
