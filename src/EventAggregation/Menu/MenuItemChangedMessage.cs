/*
 * Message wrapping a MenuItem selection, handed over at construction and carried through event
 * aggregation.
 */
using Dial.Tgl.Plugin.Gui.ViewModels.Basic;

namespace Dial.Tgl.Plugin.Gui.EventAggregation.Menu
{
    public class MenuItemChangedMessage
    {
        public MenuItem MenuSelection { get; set; }

        public MenuItemChangedMessage(MenuItem menuSelection)
        {
            MenuSelection = menuSelection;
        }
    }
}
