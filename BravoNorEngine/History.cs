/*
 * History appends records in order, either acquiring a new one from the pool or taking one it is
 * given. RemoveAllRecords returns every record to the pool, including those passed in, so no
 * record may be used after that call. Records exposes the list itself, not a copy.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Records;

namespace BravoNor.Engine
{
    // The game log: every record in the order it was added.
    public class History
    {
        [Inject] public InstanceManager Instances { private get; set; }

        private readonly List<Record> records = new List<Record>();

        public IList<Record> Records
        {
            get { return records; }
        }

        public T AddRecord<T>() where T : Record
        {
            return (T)AddRecord(typeof(T));
        }

        public Record AddRecord(Type recordType)
        {
            Record record = (Record)Instances.Acquire(recordType);
            records.Add(record);
            return record;
        }

        public void AddRecord(Record record)
        {
            records.Add(record);
        }

        public void RemoveAllRecords()
        {
            foreach (Record record in records)
            {
                // Return resets each Poolable record before pooling it.
                Instances.Return(record);
            }
            records.Clear();
        }
    }
}
