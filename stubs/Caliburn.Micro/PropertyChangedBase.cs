// Stand-in for Caliburn.Micro: change notification for view models.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Caliburn.Micro
{
    public class PropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised on the calling thread here; Caliburn.Micro marshals it to the UI thread.
        /// </summary>
        public virtual void NotifyOfPropertyChange(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
        {
            NotifyOfPropertyChange(((MemberExpression)property.Body).Member.Name);
        }
    }
}
