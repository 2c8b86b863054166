// Stand-in for the StrangeIoC dependency-injection library's injector API, written from this project's
// callers; replaces strange.extensions.injector.api (IInjector, IInjectionBinder, IInjectionBinding ...).
using System;

namespace strange.extensions.injector.api
{
    public interface IInjector
    {
        IInjectionBinder binder { get; set; }

        object Inject(object target);
    }

    public interface IInjectionBinder
    {
        IInjector injector { get; set; }

        IInjectionBinding Bind<T>();

        IInjectionBinding GetBinding<T>();

        IInjectionBinding GetBinding(Type type, object name);

        T GetInstance<T>();

        T GetInstance<T>(object name);

        object GetInstance(Type type, object name);
    }

    public interface ICrossContextInjectionBinder : IInjectionBinder
    {
        IInjectionBinder CrossContextBinder { get; set; }
    }

    public interface IInjectionBinding
    {
        IInjectionBinding To<T>();

        IInjectionBinding To(object instance);

        IInjectionBinding ToValue(object value);

        IInjectionBinding ToSingleton();

        IInjectionBinding ToName(object name);
    }

    public class InjectionException : Exception
    {
        /// <summary>
        /// Takes only a message. StrangeIoC's InjectionException also takes an
        /// InjectionExceptionType and exposes it as its type field.
        /// </summary>
        public InjectionException(string message) : base(message)
        {
        }
    }
}

// Namespaces that some first-commit files import without using anything from them.
namespace StrangeIoC.scripts.strange.extensions.injector.api
{
    public static class ScriptsInjectorApiPlaceholder
    {
    }
}

namespace StrangeIoC.scripts.strange.extensions.mediation.api
{
    public static class ScriptsMediationApiPlaceholder
    {
    }
}
