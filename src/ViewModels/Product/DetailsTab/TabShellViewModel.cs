/*
 * Builds the technical-data tab group for a daylight system from the system's runtime type. A
 * basic-data tab is always added first. Type checks then add one tab each for lamellar, curtain,
 * prismatic glass, film and roof material systems. Roof light systems get a cupola tab or a barrel
 * roof tab, chosen by geometry type. Each check runs on its own, so a system that passes several
 * checks gets every matching tab, in the order shown.
 */
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Dial.Tgl.Data.Model.Article;
using Dial.Tgl.Data.Model.Article.Base;
using Dial.Tgl.Data.Model.Body.Shape;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Product.DetailsTab
{
    public class TabShellViewModel : ViewModelBaseAllActive
    {
        public TabShellViewModel(DayLightSystem dayLightSystem)
        {
            DisplayName = Resource.TechnicalData;

            InitTabItems(dayLightSystem);
        }

        private void InitTabItems(DayLightSystem dayLightSystem)
        {
            Items.Add(new TabBasicDataViewModel(dayLightSystem));

            if (dayLightSystem is LamellarSystem)
            {
                Items.Add(new TabLamellarViewModel(dayLightSystem as LamellarSystem));
            }

            if (dayLightSystem is CurtainSystem)
            {
                Items.Add(new TabCurtainViewModel(dayLightSystem as CurtainSystem));
            }

            if (dayLightSystem is PrismaticGlassSystem)
            {
                Items.Add(new TabPrismGlassViewModel(dayLightSystem as PrismaticGlassSystem));
            }

            if (dayLightSystem is FilmSystem)
            {
                Items.Add(new TabFilmViewModel(dayLightSystem as FilmSystem));
            }

            if (dayLightSystem is RoofMaterialSystem)
            {
                Items.Add(new TabRoofMaterialViewModel(dayLightSystem as RoofMaterialSystem));
            }

            // A roof light with any other geometry type gets neither the cupola tab nor the barrel
            // roof tab.
            if (dayLightSystem is RoofLightSystem && dayLightSystem.Geometry.GeometryType == GeometryType.Cupola)
            {
                Items.Add(new TabCupolaViewModel(dayLightSystem as RoofLightSystem));
            }

            if (dayLightSystem is RoofLightSystem && dayLightSystem.Geometry.GeometryType == GeometryType.BarrelRoof)
            {
                Items.Add(new TabBarrelRoofViewModel(dayLightSystem as RoofLightSystem));
            }
        }
    }
}
