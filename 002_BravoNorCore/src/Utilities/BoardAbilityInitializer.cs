/*
 * Creates one card entity per id in the node's board configuration, in list order, and gives each
 * one Owner and BoardAbility components. A repeated id produces a separate entity for each
 * occurrence, and an empty list creates nothing.
 */
using System.Collections.Generic;
using BravoNor.Core.Data;
using strange.extensions.injector;

namespace BravoNor.Core.Utilities
{
    public class BoardAbilityInitializer
    {
        [Inject]
        public CardEntityFactory EntityFactory { private get; set; }

        public virtual void InitializeBoardAbilities(NodeConfig config)
        {
            List<int> boardAbilities = config.BoardConfig.BoardAbilities;
            for (int i = 0; i < boardAbilities.Count; i++)
            {
                CreateBoardAbility(boardAbilities[i]);
            }
        }

        private void CreateBoardAbility(int cardId)
        {
            var entity = EntityFactory.CreateCardEntity(cardId);
            entity.AddComponent<Engine.Components.Owner>();
            entity.AddComponent<Engine.Components.BoardAbility>();
        }
    }
}
