// Stand-in for Ninject: a binding and the chain that sets it up.
using System;
using System.Collections.Generic;
using System.Threading;
using Ninject.Parameters;

namespace Ninject
{
    /// <summary>
    /// Each method returns this same builder, so the steps can come in any order, unlike Ninject,
    /// whose returned syntax interfaces fix the order.
    /// </summary>
    public class BindingSyntax<T>
    {
        internal Binding Binding { get; }

        internal BindingSyntax(Binding binding)
        {
            Binding = binding;
        }

        public BindingSyntax<T> To<TImplementation>() where TImplementation : T
        {
            Binding.ImplementationType = typeof(TImplementation);
            return this;
        }

        public BindingSyntax<T> ToMethod(Func<IContext, T> method)
        {
            Binding.Method = context => method(context);
            return this;
        }

        public BindingSyntax<T> InSingletonScope()
        {
            Binding.Scope = BindingScope.Singleton;
            return this;
        }

        /// <summary>One instance per thread</summary>
        public BindingSyntax<T> InThreadScope()
        {
            Binding.Scope = BindingScope.Thread;
            return this;
        }

        public BindingSyntax<T> WithParameter(IParameter parameter)
        {
            Binding.Parameters.Add(parameter);
            return this;
        }
    }

    internal enum BindingScope
    {
        Transient,
        Singleton,
        Thread
    }

    internal class Binding
    {
        public Type ImplementationType { get; set; }
        public Func<IContext, object> Method { get; set; }
        public BindingScope Scope { get; set; }
        public List<IParameter> Parameters { get; } = new List<IParameter>();
        public object SingletonInstance { get; set; }
        public ThreadLocal<object> ThreadInstance { get; } = new ThreadLocal<object>();
    }
}
