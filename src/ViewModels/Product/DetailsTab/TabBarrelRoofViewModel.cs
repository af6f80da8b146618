/*
 * Builds ready-to-show label and value strings for the details tab of a barrel-roof light system.
 * All values are read once in the constructor and written to plain auto-properties, which raise no
 * change notification. Later changes to the source system, or reassignments, are not shown by a
 * bound view. The label properties read the resource text on every access, so they follow the
 * current resource culture.
 */
using Dial.Tgl.Data.Model.Article;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.Model;
using System.Windows.Media;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Product.DetailsTab
{
    public class TabBarrelRoofViewModel : ViewModelBaseScreen
    {
        #region Public Properties

        public string WidthLabel => Resource.Width;
        public string WidthValue { get; set; }

        public string LengthLabel => Resource.Length;
        public string LengthValue { get; set; }

        public string MaxSurfaceLabel => Resource.MaxSurface;
        public string MaxSurface { get; set; }

        public string RiseLabel => Resource.Rise;
        public string Rise { get; set; }

        public string MeanSproutFactorLabel => Resource.MeanSproutFactor;
        public string MeanSproutFactor { get; set; }

        public string CurbAttachHeightLabel => Resource.CurbAttachHeight;
        public string CurbAttachHeight { get; set; }

        public string TiltAngleLabel => Resource.TiltAngle;
        public string TiltAngle { get; set; }

        public string CurbMaterialLabel => Resource.Material;

        public SolidColorBrush CurbMaterialColor { get; set; }
        public string CurbMaterialName { get; set; }

        #endregion


        #region Constructor

        public TabBarrelRoofViewModel(RoofLightSystem barrelRoofSystem)
        {
            // Interpolation formats each number with the current culture and appends the unit text
            // directly. For example, a MaxX of 1200 becomes "1200" followed by whatever RangeUnit
            // holds.
            WidthValue = $"{barrelRoofSystem.Geometry.MaxX}{Resource.RangeUnit}";
            LengthValue = $"{barrelRoofSystem.Geometry.MaxY}{Resource.RangeUnit}";
            MaxSurface = $"{barrelRoofSystem.Geometry.MaxSurface}{Resource.VolumetricUnit}";
            Rise = $"{barrelRoofSystem.Geometry.Rise}{Resource.RangeUnit}";
            // The percent and degree suffixes are fixed here, with a space before them, unlike the
            // resource units above.
            MeanSproutFactor = $"{barrelRoofSystem.MeanSproutFactor} %";
            CurbAttachHeight = $"{barrelRoofSystem.CurbAttachHeight}{Resource.RangeUnit}";
            TiltAngle = $"{barrelRoofSystem.CurbTiltAngle} °";

            // The name comes from the material's localised text for the current LCID. The colour
            // comes from the material's brush conversion.
            CurbMaterialName = barrelRoofSystem.CurbMaterial.GetLdi(CultureSettings.CurrentLCID, before: true);
            CurbMaterialColor = barrelRoofSystem.CurbMaterial.ToSolidColorBrush();
        }

        #endregion
    }
}
