/*
 * Builds the display strings for the details tab of a curtain system. These are its width and
 * height limits, its maximum surface, its fix point, and the name and colour of both its inner and
 * outer material. All values are set once in the constructor and are not updated afterwards,
 * because the auto-properties raise no change notification. Numbers are written with the current
 * culture followed by the resource unit text.
 */
using Dial.Tgl.Data.Model.Article;
using Dial.Tgl.Data.Model.Body;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.Model;
using System.Windows.Media;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Product.DetailsTab
{
    public class TabCurtainViewModel : ViewModelBaseScreen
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

        public string FixPointLabel => Resource.FixPoint;
        public string FixPoint { get; set; }

        public string MaterialLabelInside => Resource.MaterialInside;
        public SolidColorBrush MaterialColorInside { get; set; }
        public string MaterialNameInside { get; set; }

        public string MaterialLabelOutside => Resource.MaterialOutside;
        public SolidColorBrush MaterialColorOutside { get; set; }
        public string MaterialNameOutside { get; set; }

        #endregion


        #region Constructor

        public TabCurtainViewModel(CurtainSystem curtainSystem)
        {
            // MinX and MaxX give the width range and MinY and MaxY give the height range. For
            // example, a MinX of 500 is shown as "500" followed by the RangeUnit text.
            MinWidthValue = $"{curtainSystem.Geometry.MinX}{Resource.RangeUnit}";
            MaxWidthValue = $"{curtainSystem.Geometry.MaxX}{Resource.RangeUnit}";
            MinHeightValue = $"{curtainSystem.Geometry.MinY}{Resource.RangeUnit}";
            MaxHeightValue = $"{curtainSystem.Geometry.MaxY}{Resource.RangeUnit}";
            MaxSurface = $"{curtainSystem.Geometry.MaxSurface}{Resource.VolumetricUnit}";
            // Only FixPoint.Top is shown as top. Every other value of the enum is shown as bottom.
            FixPoint = curtainSystem.FixPoint == Data.Model.Body.FixPoint.Top ? Resource.Top : Resource.Bottom;

            // The inner material fills the "inside" pair and the outer material fills the
            // "outside" pair. Each pair is a localised name for the current LCID plus a brush.
            MaterialNameInside = curtainSystem.InnerMaterial.GetLdi(CultureSettings.CurrentLCID, before: true);
            MaterialColorInside = curtainSystem.InnerMaterial.ToSolidColorBrush();

            MaterialNameOutside = curtainSystem.OuterMaterial.GetLdi(CultureSettings.CurrentLCID, before: true);
            MaterialColorOutside = curtainSystem.OuterMaterial.ToSolidColorBrush();
        }

        #endregion
    }
}
