/*
 * Prepares the details tab of a prismatic glass system. It shows the width and height limits and
 * the maximum surface, each number followed by a resource unit, plus the material's localised name
 * and colour. All values are computed once in the constructor, so later changes to the system are
 * not shown.
 */
using Dial.Tgl.Data.Model.Article;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.Model;
using System.Windows.Media;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Product.DetailsTab
{
    public class TabPrismGlassViewModel : ViewModelBaseScreen
    {
        #region Public Properties

        public string MinWidthLabel => Resource.MinWidth;
        public string MinWidthValue { get; set; }

        public string MaxWidthLabel => Resource.MaxWidth;
        public string MaxWidthValue { get; set; }

        public string MinHeightLabel => Resource.MinHeight;
        public string MinHeightValue { get; set; }

        public string MaxHeightLabel => Resource.MaxHeight;
        public string MaxHeightValue { get; set; }

        public string MaxSurfaceLabel => Resource.MaxSurface;
        public string MaxSurface { get; set; }

        public string MaterialLabel => Resource.Material;

        public SolidColorBrush MaterialColor { get; set; }
        public string MaterialName { get; set; }

        #endregion


        #region Constructor

        public TabPrismGlassViewModel(PrismaticGlassSystem prismaticGlassSystem)
        {
            // MinX and MaxX give the width range, and MinY and MaxY give the height range. For
            // example, MaxY 2000 is shown as "2000" plus the RangeUnit text.
            MinWidthValue = $"{prismaticGlassSystem.Geometry.MinX}{Resource.RangeUnit}";
            MaxWidthValue = $"{prismaticGlassSystem.Geometry.MaxX}{Resource.RangeUnit}";
            MinHeightValue = $"{prismaticGlassSystem.Geometry.MinY}{Resource.RangeUnit}";
            MaxHeightValue = $"{prismaticGlassSystem.Geometry.MaxY}{Resource.RangeUnit}";
            // The maximum surface uses VolumetricUnit, not RangeUnit.
            MaxSurface = $"{prismaticGlassSystem.Geometry.MaxSurface}{Resource.VolumetricUnit}";

            // The name comes from the localised text for the current LCID, and the brush from the
            // same material.
            MaterialName = prismaticGlassSystem.Material.GetLdi(CultureSettings.CurrentLCID, before: true);
            MaterialColor = prismaticGlassSystem.Material.ToSolidColorBrush();
        }

        #endregion
    }
}
