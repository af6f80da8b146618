/*
 * Builds the display strings for the details tab of a lamellar system. From the geometry it shows
 * the width range and the maximum surface. From the system itself it shows the lamella dimensions.
 * It also shows a top and a bottom material, each as a localised name and a colour brush. Every
 * value is set once in the constructor, in auto-properties without change notification, so the tab
 * shows a snapshot of the system.
 */
using Dial.Tgl.Data.Model.Article;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.Model;
using System.Windows.Media;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Product.DetailsTab
{
    public class TabLamellarViewModel : ViewModelBaseScreen
    {
        #region Public Properties

        public string MinWidthLabel => Resource.MinWidth;
        public string MinWidthValue { get; set; }

        public string MaxWidthLabel => Resource.MaxWidth;
        public string MaxWidthValue { get; set; }

        public string MaxSurfaceLabel => Resource.MaxSurface;
        public string MaxSurface { get; set; }

        public string MaxHeightOpenPackageLabel => Resource.MaxHeightOpenPackage;
        public string MaxHeightOpenPackage { get; set; }

        public string LamellarWidthLabel => Resource.LamellarWidth;
        public string LamellarWidth { get; set; }

        public string AxialDistanceLabel => Resource.AxialDistance;
        public string AxialDistance { get; set; }

        public string HousingElementHeightLabel => Resource.HousingElementHeight;
        public string HousingElementHeight { get; set; }

        public string MaterialLabelTop => Resource.MaterialTop;

        public SolidColorBrush MaterialColorTop { get; set; }
        public string MaterialNameTop { get; set; }

        public string MaterialLabelBottom => Resource.MaterialBottom;

        public SolidColorBrush MaterialColorBottom { get; set; }
        public string MaterialNameBottom { get; set; }

        #endregion


        #region Constructor

        public TabLamellarViewModel(LamellarSystem lamellarSystem)
        {
            // The geometry's MinX and MaxX become the width range. Each number is formatted with
            // the current culture and followed directly by the RangeUnit text.
            MinWidthValue = $"{lamellarSystem.Geometry.MinX}{Resource.RangeUnit}";
            MaxWidthValue = $"{lamellarSystem.Geometry.MaxX}{Resource.RangeUnit}";
            // The maximum surface is the only value here that uses the VolumetricUnit resource.
            MaxSurface = $"{lamellarSystem.Geometry.MaxSurface}{Resource.VolumetricUnit}";

            // These four lamella measurements are read from the system itself, not from its
            // geometry, and all use the range unit.
            MaxHeightOpenPackage = $"{lamellarSystem.MaxHeightOpenPackage}{Resource.RangeUnit}";
            LamellarWidth = $"{lamellarSystem.LamellarWidth}{Resource.RangeUnit}";
            AxialDistance = $"{lamellarSystem.AxialDistance}{Resource.RangeUnit}";
            HousingElementHeight = $"{lamellarSystem.HousingElementHeight}{Resource.RangeUnit}";

            // TopMaterial feeds the "top" name and brush pair, and BottomMaterial feeds the
            // "bottom" pair. Swapping them would swap the labels shown in the view.
            MaterialNameTop = lamellarSystem.TopMaterial.GetLdi(CultureSettings.CurrentLCID, before: true);
            MaterialColorTop = lamellarSystem.TopMaterial.ToSolidColorBrush();

            MaterialNameBottom = lamellarSystem.BottomMaterial.GetLdi(CultureSettings.CurrentLCID, before: true);
            MaterialColorBottom = lamellarSystem.BottomMaterial.ToSolidColorBrush();
        }

        #endregion
    }
}
