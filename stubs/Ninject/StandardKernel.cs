// Stand-in for Ninject: resolves bindings, makes instances through their public constructor and fills their
// [Inject] properties. A concrete class with no binding resolves to itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Ninject
{
    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, List<Binding>> _bindings = new Dictionary<Type, List<Binding>>();
        private readonly object _lock = new object();

        public BindingSyntax<T> Bind<T>()
        {
            var binding = new Binding { ImplementationType = typeof(T) };
            if (!_bindings.TryGetValue(typeof(T), out var bindings))
            {
                _bindings[typeof(T)] = bindings = new List<Binding>();
            }
            bindings.Add(binding);
            return new BindingSyntax<T>(binding);
        }

        public object Get(Type service, string name)
        {
            // A named request gives null here, where Ninject resolves the binding with that name
            // or throws ActivationException.
            return name == null ? Resolve(service, null) : null;
        }

        public IEnumerable<object> GetAll(Type service)
        {
            return _bindings.TryGetValue(service, out var bindings)
                ? bindings.Select(binding => Activate(binding, service, null)).ToList()
                : new List<object>();
        }

        public T Get<T>()
        {
            return (T)Get(typeof(T), null);
        }

        public IEnumerable<T> GetAll<T>()
        {
            return GetAll(typeof(T)).Cast<T>();
        }

        public void Inject(object instance)
        {
            InjectProperties(instance, new Context(instance.GetType(), instance.GetType(), null));
        }

        private object Resolve(Type service, IContext parentContext)
        {
            if (_bindings.TryGetValue(service, out var bindings))
            {
                // The last of several bindings wins here; Ninject throws ActivationException when
                // more than one binding matches.
                return Activate(bindings.Last(), service, parentContext);
            }
            if (service.IsClass && !service.IsAbstract)
            {
                return Activate(new Binding { ImplementationType = service }, service, parentContext);
            }
            // An unresolvable type throws InvalidOperationException here, where Ninject throws
            // ActivationException.
            throw new InvalidOperationException($"No binding for {service.FullName}");
        }

        private object Activate(Binding binding, Type service, IContext parentContext)
        {
            switch (binding.Scope)
            {
                case BindingScope.Singleton:
                    lock (_lock)
                    {
                        return binding.SingletonInstance ?? (binding.SingletonInstance = Create(binding, service, parentContext));
                    }
                case BindingScope.Thread:
                    return binding.ThreadInstance.Value ?? (binding.ThreadInstance.Value = Create(binding, service, parentContext));
                default:
                    return Create(binding, service, parentContext);
            }
        }

        private object Create(Binding binding, Type service, IContext parentContext)
        {
            var context = new Context(service, binding.ImplementationType, parentContext);
            if (binding.Method != null)
            {
                return binding.Method(context);
            }

            // The constructor with most parameters is taken even when some of them can't be
            // resolved; Ninject scores constructors and prefers one marked [Inject].
            var constructor = binding.ImplementationType.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .First();
            var arguments = constructor.GetParameters()
                .Select(parameter =>
                {
                    var argument = binding.Parameters.FirstOrDefault(p => p.Name == parameter.Name);
                    return argument != null ? argument.GetValue(context) : Resolve(parameter.ParameterType, context);
                })
                .ToArray();
            var instance = constructor.Invoke(arguments);
            InjectProperties(instance, context);
            return instance;
        }

        private void InjectProperties(object instance, IContext context)
        {
            var properties = instance.GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(property => property.CanWrite && property.IsDefined(typeof(InjectAttribute), true));
            foreach (var property in properties)
            {
                property.SetValue(instance, Resolve(property.PropertyType, context));
            }
        }
    }
}
