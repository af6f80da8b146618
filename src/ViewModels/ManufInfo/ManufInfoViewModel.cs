/*
 * Shows the manufacturer page that matches the current culture: LCID 1031 (German, Germany)
 * activates the German page and 2057 (English, United Kingdom) the English one. For any other LCID
 * no page is activated, so the conductor stays empty.
 */
using Caliburn.Micro;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;

namespace Dial.Tgl.Plugin.Gui.ViewModels.ManufInfo
{
    public class ManufPageEnViewModel : Screen
    {
        public ManufPageEnViewModel()
        {

        }
    }

    public class ManufPageDeViewModel : Screen
    {
        public ManufPageDeViewModel()
        {

        }
    }

    public class ManufInfoViewModel : ViewModelBaseOneActive
    {
        public ManufInfoViewModel()
        {
            switch (CultureSettings.CurrentLCID)
            {
                case 1031:
                    ActivateItem(new ManufPageDeViewModel());
                    break;
                case 2057:
                    ActivateItem(new ManufPageEnViewModel());
                    break;
            }
        }
    }
}
