// Stand-in for Caliburn.Micro: a screen knows its conductor (Parent) and closes through it, or through the
// window that shows it when it has none.
using System;
using System.ComponentModel;

namespace Caliburn.Micro
{
    public interface IScreen : INotifyPropertyChanged
    {
        string DisplayName { get; set; }

        object Parent { get; set; }

        void TryClose(bool? dialogResult = null);

        void CanClose(Action<bool> callback);
    }

    internal interface IConductor
    {
        void DeactivateItem(object item, bool close);
    }

    public class Screen : PropertyChangedBase, IScreen
    {
        private string _displayName;

        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                _displayName = value;
                NotifyOfPropertyChange(() => DisplayName);
            }
        }

        public object Parent { get; set; }

        /// <summary>Closes the window that shows the screen; set by the WindowManager</summary>
        internal Action CloseView { get; set; }

        public virtual void TryClose(bool? dialogResult = null)
        {
            if (Parent is IConductor conductor)
            {
                conductor.DeactivateItem(this, true);
            }
            else
            {
                CloseView?.Invoke();
            }
        }

        public virtual void CanClose(Action<bool> callback)
        {
            callback(true);
        }
    }
}
