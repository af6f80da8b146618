/*
 * Reads a product's description text once, in the current language, for the details tab, and takes
 * the tab's title from the resource texts.
 */
using Dial.Tgl.Data.Model.Article.Base;
using Dial.Tgl.Data.Model.Culture;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Product.DetailsTab
{
    public class TabDescriptionViewModel : ViewModelBaseScreen
    {
        #region Public Properties

        public string Description { get; }

        #endregion


        #region Constructor

        public TabDescriptionViewModel(DayLightSystem dayLightSystem)
        {
            DisplayName = Resource.DescriptionText;
            // Passing true falls back to the untranslated description when the translation is
            // missing or blank. The result is null when the product has no description text.
            Description = dayLightSystem.MarketingInfo.GetLdi(CultureSettings.CurrentLCID, TranslationType.Description, true);
        }

        #endregion
    }
}
