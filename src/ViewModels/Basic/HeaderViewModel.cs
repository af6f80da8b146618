/*
 * Opens the manufacturer website by handing the resource string to Process.Start for the shell.
 */
using System.Diagnostics;
using Dial.Tgl.Plugin.Gui.Configuration;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Basic
{
    public class HeaderViewModel
    {
        public void OnShowManufWebsite()
        {
            var website = Resource.ManufWebsite;
            Process.Start(website);
        }
    }
}
