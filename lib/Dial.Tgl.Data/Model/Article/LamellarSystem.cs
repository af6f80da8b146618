using Dial.Tgl.Data.Model.Article.Base;
using Dial.Tgl.Data.Model.Base;

namespace Dial.Tgl.Data.Model.Article
{
    /// <summary>
    /// A lamellar blind
    /// </summary>
    public class LamellarSystem : DayLightSystem
    {
        /// <summary>
        /// The maximum height of the open package
        /// </summary>
        public double MaxHeightOpenPackage { get; set; }

        /// <summary>
        /// The width of a lamella
        /// </summary>
        public double LamellarWidth { get; set; }

        /// <summary>
        /// The distance between the lamellas' axes
        /// </summary>
        public double AxialDistance { get; set; }

        /// <summary>
        /// The height of the housing
        /// </summary>
        public double HousingElementHeight { get; set; }

        /// <summary>
        /// The material of the lamellas' top side
        /// </summary>
        public IMaterial TopMaterial { get; set; }

        /// <summary>
        /// The material of the lamellas' bottom side
        /// </summary>
        public IMaterial BottomMaterial { get; set; }
    }
}
