// Stand-in for Caliburn.Micro: an observable collection that adds a range with one notification.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Caliburn.Micro
{
    public class BindableCollection<T> : ObservableCollection<T>
    {
        public BindableCollection()
        {
        }

        public BindableCollection(IEnumerable<T> collection) : base(collection)
        {
        }

        /// <summary>
        /// This runs on the calling thread; Caliburn.Micro's AddRange dispatches the work to the UI
        /// thread.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Items.Add(item);
            }
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
