/*
 * Base for plain screens that receive injected services and subscribe to the event aggregator when
 * constructed.
 */
using System;
using Caliburn.Micro;
using Dial.Infrastructure.Logging;
using Dial.Tgl.Data.Repository.Abstract;
using Dial.Tgl.Plugin.Gui.Configuration;
using Ninject;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Abstract
{
    public abstract class ViewModelBaseScreen : Screen
    {
        [Inject]
        public IEventAggregator EventAggregator { get; set; }
        [Inject]
        public IPersistenceService PersistenceService { get; set; }
        [Inject]
        public ILogger Logger { get; set; }

        public ViewModelBaseScreen()
        {
            AppBootstrapper.Instance.BuildUp(this);
            EventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Screen is not declared IDisposable here, so this unsubscription runs only when called
        /// directly.
        /// </summary>
        public virtual void Dispose()
        {
            EventAggregator.Unsubscribe(this);
        }
    }
}
