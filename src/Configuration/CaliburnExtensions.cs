/*
 * Adds two special values that Caliburn.Micro action messages can pass as arguments. One is the
 * pressed key of a key event. The other is the first newly selected item of a selection change.
 * Register has to run before views with such messages are bound.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;

namespace Dial.Tgl.Plugin.Gui.Configuration
{
    public static class CaliburnExtensions
    {
        public static void Register()
        {
            RegisterSpecialBindingValues();
        }

        private static void RegisterSpecialBindingValues()
        {
            MessageBinder.SpecialValues.Add("$pressedkey", context => {
                // Any other event args give null instead of throwing.
                var keyEventArgs = context.EventArgs as KeyEventArgs;
                if (keyEventArgs != null)
                {
                    return keyEventArgs.Key;
                }

                return null;
            });
            MessageBinder.SpecialValues.Add("$selection", context => {
                // A direct cast, so "$selection" assumes a selection-changed event; any other
                // event args throw InvalidCastException.
                var e = (SelectionChangedEventArgs)context.EventArgs;
                // Null when the change only removed items.
                var selectedItem = e.AddedItems.OfType<object>().FirstOrDefault();

                return selectedItem;
            });
        }
    }
}
