/*
 * Builds the details tab of a roof material system: its maximum width, maximum length, maximum
 * surface, and the material's localised name and colour. All values are read once in the
 * constructor and stored without change notification.
 */
using Dial.Tgl.Data.Model.Article;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.Model;
using System.Windows.Media;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Product.DetailsTab
{
    public class TabRoofMaterialViewModel : ViewModelBaseScreen
    {
        #region Public Properties

        public string MaxWidthLabel => Resource.MaxWidth;
        public string MaxWidthValue { get; set; }

        public string MaxLengthLabel => Resource.MaxLength;
        public string MaxLengthValue { get; set; }

        public string MaxSurfaceLabel => Resource.MaxSurface;
        public string MaxSurface { get; set; }

        public string MaterialLabel => Resource.Material;

        public SolidColorBrush MaterialColor { get; set; }
        public string MaterialName { get; set; }

        #endregion


        #region Constructor

        public TabRoofMaterialViewModel(RoofMaterialSystem roofMaterialSystem)
        {
            // The geometry's MaxX is shown as the maximum width and its MaxY as the maximum
            // length. Both are written with the current culture and followed by RangeUnit.
            MaxWidthValue = $"{roofMaterialSystem.Geometry.MaxX}{Resource.RangeUnit}";
            MaxLengthValue = $"{roofMaterialSystem.Geometry.MaxY}{Resource.RangeUnit}";
            // The maximum surface takes the VolumetricUnit suffix instead.
            MaxSurface = $"{roofMaterialSystem.Geometry.MaxSurface}{Resource.VolumetricUnit}";

            // The material name is looked up for the current LCID, and the colour comes from the
            // same material's brush conversion.
            MaterialName = roofMaterialSystem.Material.GetLdi(CultureSettings.CurrentLCID, before: true);
            MaterialColor = roofMaterialSystem.Material.ToSolidColorBrush();
        }

        #endregion
    }
}
