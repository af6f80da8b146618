// Stand-in for Caliburn.Micro: configures the container, routes instance lookups to it, and starts the
// application with its root view model.
using System;
using System.Collections.Generic;
using System.Windows;

namespace Caliburn.Micro
{
    public abstract class BootstrapperBase
    {
        private readonly bool _useApplication;

        protected BootstrapperBase(bool useApplication = true)
        {
            _useApplication = useApplication;
        }

        /// <summary>Calls Configure and routes every instance lookup to GetInstance / GetAllInstances</summary>
        protected void Initialize()
        {
            // Unlike Caliburn.Micro, this Initialize only wires IoC and the application events. It
            // does not start the runtime or set up view location.
            IoC.GetInstance = GetInstance;
            IoC.GetAllInstances = GetAllInstances;
            Configure();

            if (_useApplication && Application.Current != null)
            {
                Application.Current.Startup += OnStartup;
                Application.Current.Exit += OnExit;
            }
        }

        protected virtual void Configure()
        {
        }

        protected abstract object GetInstance(Type service, string key);

        protected abstract IEnumerable<object> GetAllInstances(Type service);

        protected virtual void OnStartup(object sender, StartupEventArgs e)
        {
        }

        protected virtual void OnExit(object sender, EventArgs e)
        {
        }

        /// <summary>Shows the view model in its window</summary>
        protected void DisplayRootViewFor<TViewModel>()
        {
            var windowManager = (IWindowManager)IoC.GetInstance(typeof(IWindowManager), null);
            windowManager.ShowWindow(IoC.GetInstance(typeof(TViewModel), null));
        }
    }

    /// <summary>Stand-in for Caliburn.Micro: the instance lookups that the bootstrapper routes</summary>
    public static class IoC
    {
        public static Func<Type, string, object> GetInstance;
        public static Func<Type, IEnumerable<object>> GetAllInstances;
    }
}
