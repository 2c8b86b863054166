/*
 * Fills a target EntityModel from a source model in one of three ways: not at all, as a full deep
 * copy, or as a stripped copy built for the AI player. The stripped copy makes two passes over the
 * source entities. The first pass collects the ids to drop and the ids to dummify. The second pass
 * deep-copies each entity that is not dropped into a newly created target entity, then dummifies
 * the flagged ones. The scratch id lists are taken from the InstanceManager pool and returned to
 * it at the end.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using StrangeIoC.scripts.strange.extensions.injector.api;

namespace BravoNor.Core.AI {
  /// <summary>
  /// Implementations write into targetModel; the InstanceManager is passed through so copying can
  /// take pooled instances.
  /// </summary>
  public interface EntityModelCopier {
    void Copy(EntityModel sourceModel, EntityModel targetModel, InstanceManager instanceManager);
  }

  /// <summary>
  /// Leaves targetModel exactly as it was.
  /// </summary>
  public class NullEntityModelCopier : EntityModelCopier {
    public void Copy(EntityModel sourceModel, EntityModel targetModel, InstanceManager instanceManager) {
    }
  }

  public class FullEntityModelCopier : EntityModelCopier {
    public void Copy(EntityModel sourceModel, EntityModel targetModel, InstanceManager instanceManager) {
      targetModel.DeepCopyFrom(sourceModel, instanceManager);
    }
  }

  /// <summary>
  /// Drops deck, discard pile and superpower pool entities, and turns face-down cards that the AI
  /// player does not own into dummy cards; when an entity is dropped or dummified, the effect
  /// entities it lists are dropped as well.
  /// </summary>
  public class StripEntityModelCopier : EntityModelCopier {
    #region Injected Properties

    [Inject]
    public AiContext AiContext { private get; set; }

    [Inject]
    public DummyCardFactory DummyCardFactory { private get; set; }

    #endregion

    #region Public Methods

    public void Copy(EntityModel sourceModel, EntityModel targetModel, InstanceManager instanceManager) {
      PoolableList<Int32> entitiesToRemove = instanceManager.Acquire<PoolableList<Int32>>();
      PoolableList<Int32> entitiesToDummify = instanceManager.Acquire<PoolableList<Int32>>();

      // All ids are collected before any copying, because an effect entity listed by a later
      // entity may come earlier in the source order and would otherwise already have been copied.
      FindEntitiesToRemoveOrDummify(sourceModel, entitiesToRemove, entitiesToDummify);
      RemoveAndDummifyEntities(sourceModel, targetModel, instanceManager, entitiesToRemove, entitiesToDummify);

      // Set after the copy loop, so the target's counter equals the source's no matter what
      // CreateEntity did to it.
      targetModel.NextEntityId = sourceModel.NextEntityId;

      instanceManager.Return(entitiesToRemove);
      instanceManager.Return(entitiesToDummify);
    }

    private void FindEntitiesToRemoveOrDummify(EntityModel sourceModel, PoolableList<Int32> entitiesToRemove, PoolableList<Int32> entitiesToDummify) {
      foreach (Entity entity in sourceModel.Entities) {
        if (ShouldRemoveEntity(entity)) {
          entitiesToRemove.Add(entity.Id);
          AddEffectEntityIdsToList(entity, entitiesToRemove);
        } else if (IsUnknownFaceDown(entity)) {
          // The dummified card itself is kept, but its effect entities go into the remove list,
          // not the dummify list.
          entitiesToDummify.Add(entity.Id);
          AddEffectEntityIdsToList(entity, entitiesToRemove);
        }
      }
    }

    private void RemoveAndDummifyEntities(EntityModel sourceModel, EntityModel targetModel, InstanceManager instanceManager, PoolableList<Int32> entitiesToRemove, PoolableList<Int32> entitiesToDummify) {
      foreach (Entity entity in sourceModel.Entities) {
        if (!entitiesToRemove.Contains(entity.Id)) {
          Entity newEntity = targetModel.CreateEntity();
          newEntity.DeepCopyFrom(entity, instanceManager);
          // The entity is copied in full first and then dummified in the target, so the source
          // entity is left unchanged.
          if (entitiesToDummify.Contains(entity.Id)) {
            DummyCardFactory.DummifyCard(newEntity);
          }
        }
      }
    }
    #endregion

    #region Private Methods

    private void AddEffectEntityIdsToList(Entity sourceEntity, PoolableList<Int32> list) {
      EffectEntities effectEntities = sourceEntity.GetComponent<EffectEntities>();
      if (effectEntities == null) {
        return;
      }
      list.AddRange(effectEntities.EntityIds);
    }

    private Boolean ShouldRemoveEntity(Entity entity) {
      return entity.HasComponent<DeckElement>()
        || entity.HasComponent<DiscardPileElement>()
        || entity.HasComponent<SuperpowerPoolElement>();
    }

    private Boolean IsUnknownFaceDown(Entity entity) {
      Boolean isFaceDown = entity.HasComponent<FaceDown>();
      Boolean aiOwnsCard = AiOwnsCard(entity);
      return isFaceDown && !aiOwnsCard;
    }

    private Boolean AiOwnsCard(Entity entity) {
      // -1 stands for a missing Owner component, so such entities count as not owned by the AI
      // player.
      Int32 ownerId = -1;
      Owner ownerComponent = entity.GetComponent<Owner>();
      if (ownerComponent != null) {
        ownerId = ownerComponent.OwnerId;
      }
      return ownerId == AiContext.PlayerId;
    }
    #endregion
  }
}
