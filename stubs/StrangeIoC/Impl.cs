// Stand-in for the StrangeIoC dependency-injection library's injector, binder and reflector, written from
// this project's callers; replaces strange.extensions.injector.impl and strange.extensions.reflector.impl.
using System;
using System.Collections.Generic;
using System.Reflection;
using strange.extensions.injector.api;
using strange.extensions.reflector.impl;

namespace strange.extensions.injector.impl
{
    public class InjectionBinding : IInjectionBinding
    {
        private readonly CrossContextInjectionBinder Binder;

        public InjectionBinding(CrossContextInjectionBinder binder, Type key)
        {
            Binder = binder;
            this.key = key;
            concrete = key;
        }

        public Type key { get; private set; }
        public object name { get; private set; }
        public Type concrete { get; private set; }
        public bool isValue { get; private set; }
        public bool isSingleton { get; private set; }
        public object value { get; set; }
        internal InjectionBinding displaced;

        public IInjectionBinding To<T>()
        {
            concrete = typeof(T);
            return this;
        }

        public IInjectionBinding To(object instance)
        {
            return ToValue(instance);
        }

        public IInjectionBinding ToValue(object value)
        {
            this.value = value;
            isValue = true;
            return this;
        }

        public IInjectionBinding ToSingleton()
        {
            isSingleton = true;
            return this;
        }

        public IInjectionBinding ToName(object name)
        {
            object oldName = this.name;
            this.name = name;
            Binder.Rekey(this, oldName);
            return this;
        }
    }

    public class CrossContextInjectionBinder : ICrossContextInjectionBinder
    {
        private readonly Dictionary<(Type, object), InjectionBinding> Bindings = new Dictionary<(Type, object), InjectionBinding>();

        public CrossContextInjectionBinder()
        {
            injector = new Injector { binder = this };
        }

        public IInjector injector { get; set; }
        public IInjectionBinder CrossContextBinder { get; set; }

        public IInjectionBinding Bind<T>()
        {
            var binding = new InjectionBinding(this, typeof(T));
            Register(binding);
            return binding;
        }

        private void Register(InjectionBinding binding)
        {
            var key = (binding.key, binding.name);
            Bindings.TryGetValue(key, out binding.displaced);
            Bindings[key] = binding;
        }

        internal void Rekey(InjectionBinding binding, object oldName)
        {
            var oldKey = (binding.key, oldName);
            if (Bindings.TryGetValue(oldKey, out InjectionBinding current) && current == binding)
            {
                if (binding.displaced != null)
                {
                    Bindings[oldKey] = binding.displaced;
                }
                else
                {
                    Bindings.Remove(oldKey);
                }
            }
            Register(binding);
        }

        public IInjectionBinding GetBinding<T>()
        {
            return GetBinding(typeof(T), null);
        }

        public IInjectionBinding GetBinding(Type type, object name)
        {
            if (Bindings.TryGetValue((type, name), out InjectionBinding binding))
            {
                return binding;
            }
            return CrossContextBinder != null && CrossContextBinder != this ? CrossContextBinder.GetBinding(type, name) : null;
        }

        public T GetInstance<T>()
        {
            return (T)GetInstance(typeof(T), null);
        }

        public T GetInstance<T>(object name)
        {
            return (T)GetInstance(typeof(T), name);
        }

        public object GetInstance(Type type, object name)
        {
            if (Bindings.TryGetValue((type, name), out InjectionBinding binding))
            {
                return ((Injector)injector).Instantiate(binding);
            }
            if (CrossContextBinder != null && CrossContextBinder != this && CrossContextBinder.GetBinding(type, name) != null)
            {
                return CrossContextBinder.GetInstance(type, name);
            }
            throw new InjectionException("No binding for " + type.FullName + (name != null ? " named " + name : ""));
        }
    }

    public class InjectorFactory
    {
        public object Create(ConstructorInfo constructor, object[] args)
        {
            return constructor.Invoke(args);
        }
    }

    public class Injector : IInjector
    {
        public Injector()
        {
            reflector = new ReflectionBinder();
            factory = new InjectorFactory();
        }

        public IInjectionBinder binder { get; set; }
        public ReflectionBinder reflector { get; set; }
        public InjectorFactory factory { get; set; }

        internal object Instantiate(InjectionBinding binding)
        {
            if (binding.isValue || (binding.isSingleton && binding.value != null))
            {
                return binding.value;
            }
            ReflectedClass reflected = reflector.Get(binding.concrete);
            if (reflected.Constructor == null)
            {
                throw new InjectionException("Cannot create " + binding.concrete.FullName + " bound to " + binding.key.FullName);
            }
            var args = new object[reflected.ConstructorParameters.Length];
            for (int i = 0; i < args.Length; i++)
            {
                args[i] = binder.GetInstance(reflected.ConstructorParameters[i], null);
            }
            object instance = factory.Create(reflected.Constructor, args);
            if (binding.isSingleton)
            {
                binding.value = instance;
            }
            return Inject(instance);
        }

        public object Inject(object target)
        {
            ReflectedClass reflected = reflector.Get(target.GetType());
            foreach (ReflectedSetter setter in reflected.Setters)
            {
                setter.Property.SetValue(target, binder.GetInstance(setter.Property.PropertyType, setter.Name));
            }
            foreach (MethodInfo method in reflected.PostConstructors)
            {
                method.Invoke(target, null);
            }
            return target;
        }
    }
}

namespace strange.extensions.reflector.impl
{
    public class ReflectedSetter
    {
        public PropertyInfo Property;
        public object Name;
    }

    public class ReflectedClass
    {
        public ConstructorInfo Constructor;
        public Type[] ConstructorParameters;
        public List<ReflectedSetter> Setters = new List<ReflectedSetter>();
        public List<MethodInfo> PostConstructors = new List<MethodInfo>();
    }

    public class ReflectionBinder
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private readonly Dictionary<Type, ReflectedClass> Cache = new Dictionary<Type, ReflectedClass>();

        public ReflectedClass Get(Type type)
        {
            if (!Cache.TryGetValue(type, out ReflectedClass reflected))
            {
                reflected = Reflect(type);
                Cache[type] = reflected;
            }
            return reflected;
        }

        private static ReflectedClass Reflect(Type type)
        {
            var reflected = new ReflectedClass();
            if (!type.IsAbstract && !type.IsInterface)
            {
                ConstructorInfo[] constructors = type.GetConstructors();
                // Without a [Construct] constructor, this stub picks only a public parameterless
                // one, so a type whose constructors all take parameters cannot be created.
                // StrangeIoC instead falls back to the constructor with the fewest parameters.
                reflected.Constructor = Array.Find(constructors, c => c.IsDefined(typeof(Construct), false))
                    ?? Array.Find(constructors, c => c.GetParameters().Length == 0);
                reflected.ConstructorParameters = reflected.Constructor == null ? null
                    : Array.ConvertAll(reflected.Constructor.GetParameters(), p => p.ParameterType);
            }
            var seen = new HashSet<MethodInfo>();
            var baseFirst = new List<Type>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                baseFirst.Insert(0, t);
            }
            foreach (Type t in baseFirst)
            {
                foreach (PropertyInfo property in t.GetProperties(Members))
                {
                    var inject = (Inject)Attribute.GetCustomAttribute(property, typeof(Inject), true);
                    MethodInfo setter = property.GetSetMethod(true);
                    if (inject != null && setter != null && seen.Add(setter.GetBaseDefinition()))
                    {
                        reflected.Setters.Add(new ReflectedSetter { Property = property, Name = inject.name });
                    }
                }
                foreach (MethodInfo method in t.GetMethods(Members))
                {
                    if (method.IsDefined(typeof(PostConstruct), true) && method.GetParameters().Length == 0 && seen.Add(method.GetBaseDefinition()))
                    {
                        reflected.PostConstructors.Add(method);
                    }
                }
            }
            return reflected;
        }
    }
}
