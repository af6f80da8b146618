// Stand-in for Ninject: what a binding's method and a parameter's callback are given.
using System;

namespace Ninject
{
    public interface IContext
    {
        /// <summary>What is asked for, and by whom</summary>
        IRequest Request { get; }

        /// <summary>The type that is made</summary>
        IPlan Plan { get; }
    }

    public interface IRequest
    {
        Type Service { get; }

        /// <summary>The context of the object that the requested instance goes into; null for a request of the caller's</summary>
        IContext ParentContext { get; }
    }

    public interface IPlan
    {
        Type Type { get; }
    }

    internal class Context : IContext, IRequest, IPlan
    {
        public Context(Type service, Type type, IContext parentContext)
        {
            Service = service;
            Type = type;
            ParentContext = parentContext;
        }

        public IRequest Request => this;
        public IPlan Plan => this;
        public Type Service { get; }
        public IContext ParentContext { get; }
        public Type Type { get; }
    }
}
