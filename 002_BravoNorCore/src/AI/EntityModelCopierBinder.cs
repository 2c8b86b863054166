/*
 * Chooses the EntityModelCopier from SystemBindingConfig: StripEntityModelCopier when
 * StripUnknownCards is set, otherwise FullEntityModelCopier, each bound as a singleton.
 */
using BravoNor.Core.AI.AiActions;
using BravoNor.Core.Application;
using strange.extensions.injector.api;

namespace BravoNor.Core.AI
{
	public class EntityModelCopierBinder
	{
		public static void BindEntityModelCopier(IInjector injector, SystemBindingConfig systemBindingConfig)
		{
			if (systemBindingConfig.StripUnknownCards)
			{
				injector.binder.Bind<EntityModelCopier>().To<StripEntityModelCopier>().ToSingleton();
			}
			else
			{
				injector.binder.Bind<EntityModelCopier>().To<FullEntityModelCopier>().ToSingleton();
			}
		}
	}
}
