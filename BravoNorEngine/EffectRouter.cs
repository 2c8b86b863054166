using System;
using System.Collections.Generic;

namespace BravoNor.Engine
{
    // Routes an effect to its handlers in registration order; handlers for one effect type
    // (exact runtime type) and catch-alls share one list. A cancelled effect reaches only processors.
    public class EffectRouter
    {
        private class Handler
        {
            public Type EffectType;
            public Action<Effect> Action;
            public bool IsProcessor;
        }

        private readonly List<Handler> handlers = new List<Handler>();

        public void RegisterForEffect<T>(Action<T> handler) where T : Effect
        {
            handlers.Add(new Handler { EffectType = typeof(T), Action = effect => handler((T)effect) });
        }

        public void RegisterForAllEffects(Action<Effect> handler)
        {
            handlers.Add(new Handler { Action = handler });
        }

        public void RegisterForAllEffects(EffectProcessor processor)
        {
            handlers.Add(new Handler { Action = processor.ProcessEffect, IsProcessor = true });
        }

        public void Route(Effect effect)
        {
            Type type = effect.GetType();
            for (int i = 0; i < handlers.Count; i++)
            {
                Handler handler = handlers[i];
                if ((effect.IsCancelled && !handler.IsProcessor) || (handler.EffectType != null && handler.EffectType != type))
                {
                    continue;
                }
                handler.Action(effect);
            }
        }
    }
}
