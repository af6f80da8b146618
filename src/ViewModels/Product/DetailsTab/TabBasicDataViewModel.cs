/*
 * Shows the basic data of a daylight system: its article number, its name and where it may be
 * mounted. Unlike the other tabs, the values are computed each time the getter runs, from the
 * DayLightSystem property. Assigning a new system therefore changes what the getters return, but
 * no change notification is raised.
 */
using Dial.Tgl.Data.Model.Article.Base;
using Dial.Tgl.Data.Model.Body;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Product.DetailsTab
{
    public class TabBasicDataViewModel : ViewModelBaseScreen
    {
        #region Public Properties

        public DayLightSystem DayLightSystem { get; set; }

        public string ArticleNoLabel => Resource.ArticleNo;

        public string ArticleNo
        {
            get
            {
                // Asks for the article-number kind of localised text for the current LCID. If none
                // is found (null), the fallback below is used.
                string articleNo = DayLightSystem.MarketingInfo.GetLdi(
                    CultureSettings.CurrentLCID,
                    before: true,
                    translationType: Data.Model.Culture.TranslationType.ArticleNumber);

                // Falls back to the marketing info's default article number only when the lookup
                // returned null, not when it returned an empty string.
                return articleNo ?? DayLightSystem.MarketingInfo.DefaultArticleNumber;
            }
        }

        public string ArticleNameLabel => Resource.ArticleName;

        public string ArticleName
        {
            get
            {
                // Without a translation type, this lookup yields the localised article name, with
                // the same null fallback to the default name.
                string name = DayLightSystem.MarketingInfo.GetLdi(
                    CultureSettings.CurrentLCID,
                    before: true);

                return name ?? DayLightSystem.MarketingInfo.DefaultArticleName;
            }
        }

        public string ArticleMountingPlaceLabel => Resource.MountingPlace;

        public string ArticleMountingPlace
        {
            get
            {
                // Checked first so that a value carrying both flags shows both texts joined by " +
                // ", instead of matching only the indoor branch.
                if (DayLightSystem.MountingPlace.HasFlag(MountingPlace.Indoor) && DayLightSystem.MountingPlace.HasFlag(MountingPlace.Outdoor))
                    return Resource.MountPlaceIndoor + " + " + Resource.MountPlaceOutdoor;
                if (DayLightSystem.MountingPlace.HasFlag(MountingPlace.Indoor))
                    return Resource.MountPlaceIndoor;
                if (DayLightSystem.MountingPlace.HasFlag(MountingPlace.Outdoor))
                    return Resource.MountPlaceOutdoor;

                // Shown when neither the indoor nor the outdoor flag is set.
                return "-";
            }
        }


        #endregion


        #region Constructor

        public TabBasicDataViewModel(DayLightSystem dayLightSystem)
        {
            DayLightSystem = dayLightSystem;
        }

        #endregion
    }
}
