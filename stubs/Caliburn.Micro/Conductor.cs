// Stand-in for Caliburn.Micro: conductors of a collection of screens, with one active item or all active.
// Every item that enters Items gets the conductor as its Parent.
using System;

namespace Caliburn.Micro
{
    public class Conductor<T> where T : class
    {
        public static class Collection
        {
            public abstract class ConductorBase : Screen, IConductor
            {
                public BindableCollection<T> Items { get; } = new BindableCollection<T>();

                protected ConductorBase()
                {
                    // In this stub, removed items keep their Parent; Caliburn.Micro sets the
                    // Parent of removed items back to null.
                    Items.CollectionChanged += (sender, e) =>
                    {
                        foreach (var item in Items)
                        {
                            if (item is IScreen screen)
                            {
                                screen.Parent = this;
                            }
                        }
                    };
                }

                public abstract void ActivateItem(T item);

                public abstract void DeactivateItem(T item, bool close);

                void IConductor.DeactivateItem(object item, bool close)
                {
                    DeactivateItem((T)item, close);
                }
            }

            public class OneActive : ConductorBase
            {
                private T _activeItem;

                public T ActiveItem
                {
                    get { return _activeItem; }
                    set { ActivateItem(value); }
                }

                /// <summary>Adds the item when it is new and makes it the active one; the previous one stays in Items</summary>
                public override void ActivateItem(T item)
                {
                    if (item == null)
                    {
                        return;
                    }
                    if (!Items.Contains(item))
                    {
                        Items.Add(item);
                    }
                    // This stub never activates the item; Caliburn.Micro activates the new active
                    // item when the conductor itself is active.
                    ChangeActiveItem(item, false);
                }

                /// <summary>With close, removes the item; when it was the active one, the next remaining item or none becomes active</summary>
                public override void DeactivateItem(T item, bool close)
                {
                    // In this stub, nothing happens without close, and with close the item is
                    // removed at once. Caliburn.Micro deactivates the item, and on close asks its
                    // close strategy first.
                    if (item == null || !close)
                    {
                        return;
                    }
                    var index = Items.IndexOf(item);
                    Items.Remove(item);
                    if (Equals(item, _activeItem))
                    {
                        ChangeActiveItem(Items.Count == 0 ? null : Items[Math.Min(Math.Max(index, 0), Items.Count - 1)], false);
                    }
                }

                protected virtual void ChangeActiveItem(T newItem, bool closePrevious)
                {
                    var previous = _activeItem;
                    if (closePrevious && previous != null && !Equals(previous, newItem))
                    {
                        Items.Remove(previous);
                    }
                    _activeItem = newItem;
                    NotifyOfPropertyChange(() => ActiveItem);
                }
            }

            public class AllActive : ConductorBase
            {
                public override void ActivateItem(T item)
                {
                    if (item != null && !Items.Contains(item))
                    {
                        Items.Add(item);
                    }
                }

                public override void DeactivateItem(T item, bool close)
                {
                    if (close)
                    {
                        Items.Remove(item);
                    }
                }
            }
        }
    }
}
