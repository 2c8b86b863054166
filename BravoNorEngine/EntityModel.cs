/*
 * EntityModel owns the list of entities and a dictionary from id to entity. The dictionary is
 * rebuilt lazily: adding, removing, resetting or re-numbering an entity only sets a dirty flag,
 * and the next lookup rebuilds the index. CreateEntity takes entities from the pool and numbers
 * them with a running counter. DeepCopyFrom rebuilds the list from pooled copies and carries the
 * counter over.
 */
using System.Collections.Generic;

namespace BravoNor.Engine
{
    // All entities of a game, found by id.
    public class EntityModel
    {
        public List<Entity> Entities = new List<Entity>();
        public int NextEntityId;

        [Inject] public InstanceManager Instances { private get; set; }

        private readonly Dictionary<int, Entity> index = new Dictionary<int, Entity>();
        private bool indexDirty;

        public Entity CreateEntity()
        {
            Entity entity = Instances.Acquire<Entity>();
            entity.SetInstanceManager(Instances);
            // Ids run 0, 1, 2 and so on. The counter is never lowered by RemoveEntity, so
            // CreateEntity does not reuse an id.
            entity.Id = NextEntityId++;
            AddEntity(entity);
            return entity;
        }

        public void AddEntity(Entity entity)
        {
            entity.Owner = this;
            Entities.Add(entity);
            indexDirty = true;
        }

        public void RemoveEntity(Entity entity)
        {
            Entities.Remove(entity);
            entity.Owner = null;
            indexDirty = true;
        }

        public Entity GetEntityById(int id)
        {
            // The count check also catches direct edits to the public Entities list that change
            // its length, such as Entities.Add made without AddEntity.
            if (indexDirty || index.Count != Entities.Count)
            {
                RebuildIndex();
            }
            Entity entity;
            // Yields null for an unknown id.
            index.TryGetValue(id, out entity);
            return entity;
        }

        public T GetComponentByEntityId<T>(int id) where T : Component
        {
            Entity entity = GetEntityById(id);
            return entity == null ? default(T) : entity.GetComponent<T>();
        }

        public bool EntityExists(int id)
        {
            return GetEntityById(id) != null;
        }

        public IEnumerable<Entity> GetAllEntities()
        {
            return Entities;
        }

        public void Reset()
        {
            Entities.Clear();
            NextEntityId = 0;
            indexDirty = true;
        }

        // Copies every entity, keeping ids; components are deep-copied.
        public void DeepCopyFrom(EntityModel source, InstanceManager instanceManager)
        {
            Reset();
            foreach (Entity sourceEntity in source.Entities)
            {
                Entity entity = instanceManager.Acquire<Entity>();
                entity.DeepCopyFrom(sourceEntity, instanceManager);
                AddEntity(entity);
            }
            // The counter is copied after the loop so new entities continue the source's
            // numbering. For example, a source with ids 0 to 4 and NextEntityId 5 gives the copy's
            // next entity id 5.
            NextEntityId = source.NextEntityId;
        }

        internal void MarkIndexDirty()
        {
            indexDirty = true;
        }

        private void RebuildIndex()
        {
            index.Clear();
            foreach (Entity entity in Entities)
            {
                entity.Owner = this;
                // With duplicate ids, the later entity in the list wins. Setting Owner here also
                // links entities that were added to the list directly.
                index[entity.Id] = entity;
            }
            indexDirty = false;
        }
    }
}
