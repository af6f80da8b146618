/*
 * Prepares the details tab of a film system: the minimum width, the maximum surface, and the
 * material's localised name and colour. All are computed once in the constructor and are not
 * refreshed afterwards.
 */
using Dial.Tgl.Data.Model.Article;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.Model;
using System.Windows.Media;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Product.DetailsTab
{
    public class TabFilmViewModel : ViewModelBaseScreen
    {
        #region Public Properties

        public string MinWidthLabel => Resource.MinWidth;
        public string MinWidthValue { get; set; }

        public string MaxSurfaceLabel => Resource.MaxSurface;
        public string MaxSurface { get; set; }

        public string MaterialLabel => Resource.Material;

        public SolidColorBrush MaterialColor { get; set; }
        public string MaterialName { get; set; }

        #endregion

        #region Constructor

        public TabFilmViewModel(FilmSystem filmSystem)
        {
            // Only the geometry's MinX is shown as a width. No maximum width or any height is
            // displayed for films.
            MinWidthValue = $"{filmSystem.Geometry.MinX}{Resource.RangeUnit}";
            MaxSurface = $"{filmSystem.Geometry.MaxSurface}{Resource.VolumetricUnit}";

            // The name lookup uses the current LCID. The brush comes from the same material object
            // as the name.
            MaterialName = filmSystem.Material.GetLdi(CultureSettings.CurrentLCID, before: true);
            MaterialColor = filmSystem.Material.ToSolidColorBrush();
        }

        #endregion
    }
}
