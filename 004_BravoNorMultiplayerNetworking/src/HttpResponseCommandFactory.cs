/*
 * Turns a parsed JSON server response into the command that handles it. The "ty" field of the
 * response picks an entry from a fixed table built in the constructor. Each entry resolves a fresh
 * executable from the injection binder and gives it the whole response as Data. A null response, a
 * missing or empty type, or an unknown type produces a NullExecutable, so running the result does
 * nothing.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class HttpResponseCommandFactory
    {
        [Inject]
        public strange.extensions.injector.api.IInjectionBinder InstanceFactory { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        delegate IExecutable CreateExecutable(Dictionary<string, object> response);

        /// <summary>
        /// The entries are method groups bound to this instance. InstanceFactory is therefore read
        /// when each executable is created, not when the table is built, so the table can be built
        /// before property injection runs.
        /// </summary>
        Dictionary<string, CreateExecutable> _creationDelegates;

        public HttpResponseCommandFactory()
        {
            BuildSupportedExecutableMapping();
        }

        public virtual IExecutable Create(Dictionary<string, object> response)
        {
            string responseType = GetReponseType(response);
            // Example: {"ty":"MatchReady"} resolves a MatchReadyResponseExecutable and sets its
            // Data to that dictionary. {"ty":"Other"} gives a NullExecutable.
            return !ValidExecutable(responseType)
                ? new NullExecutable()
                : _creationDelegates[responseType](response);
        }

        bool ValidExecutable(string responseType)
        {
            return !string.IsNullOrEmpty(responseType) && _creationDelegates.ContainsKey(responseType);
        }

        void BuildSupportedExecutableMapping()
        {
            _creationDelegates = new Dictionary<string, CreateExecutable>
            {
                { PvpResponseType.WAITING_FOR_MATCH, CreateJsonExecutable<WaitingForMatchResponseExecutable> },
                { PvpResponseType.MATCH_READY, CreateJsonExecutable<MatchReadyResponseExecutable> },
                { PvpResponseType.GAME_INIT, CreateJsonExecutable<PvpInitResponseExecutable> },
                { PvpResponseType.PLAY_RESPONSE, CreateJsonExecutable<PvpPlayResponseExecutable> },
                { PvpResponseType.REPOLL_FOR_MATCH, CreateJsonExecutable<WaitingForMatchResponseExecutable> },
                { PvpResponseType.PVP_MESSAGES, CreateJsonExecutable<PvpMessagesExecutable> },
                { PvpResponseType.JOIN_MATCH, CreateJsonExecutable<PvpImHereExecutable> },
                { PvpResponseType.MATCH_FAILED, CreateJsonExecutable<MatchFailedExecutable> },
                { PvpResponseType.PLAY, CreateJsonExecutable<PvpPlayExecutable> },
            };
        }

        static string GetReponseType(Dictionary<string, object> response)
        {
            // If "ty" holds a value that is not a string, the cast inside GetValue throws instead
            // of falling back to NullExecutable.
            return CreateJsonValueProvider(response).GetValue<string>("ty");
        }

        T CreateJsonExecutable<T>(Dictionary<string, object> response) where T : JsonExecutable
        {
            T executable = InstanceFactory.GetInstance<T>();
            executable.Data = response;
            return executable;
        }

        static JsonValueProvider CreateJsonValueProvider(Dictionary<string, object> response)
        {
            // A null response is treated like an empty object, so it leads to a null type and a
            // NullExecutable instead of throwing.
            if (response == null)
            {
                response = new Dictionary<string, object>();
            }
            return new JsonValueProvider(response);
        }
    }
}
