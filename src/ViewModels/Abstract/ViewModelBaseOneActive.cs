/*
 * Base for conductors with a single active child screen, injecting persistence, updater, logging
 * and event-aggregator services and subscribing to aggregated messages on construction.
 */
using System;
using Caliburn.Micro;
using Dial.Infrastructure.Logging;
using Dial.Tgl.Data.Repository.Abstract;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Updater.Abstract;
using Ninject;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Abstract
{
    public abstract class ViewModelBaseOneActive : Conductor<IScreen>.Collection.OneActive, IDisposable
    {
        [Inject]
        public IEventAggregator EventAggregator { get; set; }
        [Inject]
        public IPersistenceService PersistenceService { get; set; }
        [Inject]
        public IAppUpdater AppUpdater { get; set; }
        [Inject]
        public ILogger Logger { get; set; }


        protected ViewModelBaseOneActive()
        {
            AppBootstrapper.Instance.BuildUp(this);
            // Subscribe relies on EventAggregator having been set by BuildUp just above.
            EventAggregator.Subscribe(this);
        }
        
        /// <summary>
        /// Overrides should call this base so the instance stops receiving messages.
        /// </summary>
        public virtual void Dispose()
        {
            EventAggregator.Unsubscribe(this);
        }
    }
}
