/*
 * Builds the Ninject container that serves Caliburn.Micro's view model lookup and also fills
 * properties of objects made elsewhere. The single instance is created on first access, and its
 * constructor runs Initialize, which calls Configure to fill the container. OnStartup sets culture
 * before showing the shell. OnExit disposes the singleton shell that was shown. Loggers are named
 * after the type that receives them. Persistence services get one instance per thread, pointed at
 * a database file under the common application data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using static System.Environment;
using Caliburn.Micro;
using Dial.Infrastructure.Logging;
using Dial.Infrastructure.Logging.Log4Net;
using Dial.Tgl.Data.Repository.Abstract;
using Dial.Tgl.Data.Repository.SqlCompact;
using Dial.Tgl.Plugin.Gui.ViewModels.Basic;
using Dial.Tgl.Updater.Abstract;
using Dial.Tgl.Updater.Impl;
using Ninject;
using Ninject.Parameters;

namespace Dial.Tgl.Plugin.Gui.Configuration
{
    public sealed class AppBootstrapper : BootstrapperBase
    {
        private static AppBootstrapper _instance;
        private IKernel _container;

        public static AppBootstrapper Instance
        {
            // The first access builds and initializes the bootstrapper. App's constructor relies
            // on this before calling BuildUp.
            get { return _instance ?? (_instance = new AppBootstrapper()); }
        }

        /// <summary>
        /// Passing true ties the bootstrapper to the WPF Application's startup and exit events,
        /// which is what makes OnStartup and OnExit run.
        /// </summary>
        private AppBootstrapper() : base(true)
        {
            Initialize();
        }

        #region Method override
        protected override void Configure()
        {
            // The kernel exists only after Configure has run, so every lookup method depends on
            // Initialize having completed.
            _container = new StandardKernel();

            // ViewModels
            _container.Bind<IWindowManager>().To<WindowManager>().InSingletonScope();
            _container.Bind<IEventAggregator>().To<EventAggregator>().InSingletonScope();
            // Singleton scope makes OnExit receive the same shell that was displayed, so the one
            // disposed is the live one.
            _container.Bind<ShellViewModel>().To<ShellViewModel>().InSingletonScope();

            // Startup
            _container.Bind<IAppUpdater>().To<AppUpdater>().InSingletonScope();

            // Logging
            _container.Bind<ILoggerFactory>().To<Log4NetLoggerFactory>().InSingletonScope();
            // The logger takes its name from the type it is injected into. This reads the parent
            // context, so ILogger is meant to be requested as a dependency of another type.
            _container.Bind<ILogger>().ToMethod(context => GetInstance<ILoggerFactory>().Create(context.Request.ParentContext.Plan.Type.Name));

            // Thread scope gives each thread its own service. The path argument is computed each
            // time a new instance is created.
            _container
                .Bind<IPersistenceService>()
                .To<SqlCompactPersistenceService>()
                .InThreadScope()
                .WithParameter(new ConstructorArgument("dbFilePath", context => GetDbFilePath()))
                .WithParameter(new ConstructorArgument("updateModel", false));
        }

        protected override object GetInstance(Type service, string key)
        {
            var instance = _container.Get(service, key);
            if (instance != null)
            {
                return instance;
            }

            throw new InvalidOperationException("Couldn't locate any instance");
        }

        protected override IEnumerable<object> GetAllInstances(Type service)
        {
            return _container.GetAll(service);
        }

        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            CaliburnExtensions.Register();
            CultureSettings.InitCurrentCulture();
            // Culture is set before the root view is created, so the view's resources load in the
            // chosen language.
            DisplayRootViewFor<ShellViewModel>();
        }

        protected override void OnExit(object sender, EventArgs e)
        {
            base.OnExit(sender, e);

            var shellViewModel = _container.Get<ShellViewModel>();
            // Dispose logging and persistence service
            shellViewModel.Dispose();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// These typed lookups are used inside bindings, such as the logger factory call above.
        /// </summary>
        internal T GetInstance<T>()
        {
            return _container.Get<T>();
        }

        internal IEnumerable<T> GetAllInstances<T>()
        {
            return _container.GetAll<T>();
        }

        /// <summary>
        /// Fills injectable properties of an object the container did not create; App uses this to
        /// receive its Logger.
        /// </summary>
        internal void BuildUp(object instance)
        {
            _container.Inject(instance);
        }

        private string GetDbFilePath()
        {
            var commonAppDataPath = GetFolderPath(SpecialFolder.CommonApplicationData);
            var userPath = Path.Combine(commonAppDataPath, "RalneRen Plugins");
            var manufPath = Path.Combine(userPath, Resource.ManufName);
            // This is the folder that App.GetDbFolder returns, with the database file name
            // appended.
            var resultPath = Path.Combine(manufPath, "Catalogue.talisys");
            return resultPath;
        }
        #endregion
    }
}
