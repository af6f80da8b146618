// Stand-in for Ninject: the kernel that the program binds its services in and resolves them from.
using System;
using System.Collections.Generic;

namespace Ninject
{
    public interface IKernel
    {
        BindingSyntax<T> Bind<T>();

        /// <summary>Gets an instance of the service; name null means the unnamed binding (the only kind kept here)</summary>
        object Get(Type service, string name);

        IEnumerable<object> GetAll(Type service);

        T Get<T>();

        IEnumerable<T> GetAll<T>();

        /// <summary>Fills the [Inject] properties of an object that exists</summary>
        void Inject(object instance);
    }
}
