using Dial.Tgl.Data.Model.Article.Base;
using Dial.Tgl.Data.Model.Base;

namespace Dial.Tgl.Data.Model.Article
{
    /// <summary>
    /// A roof material
    /// </summary>
    public class RoofMaterialSystem : DayLightSystem
    {
        /// <summary>
        /// The material
        /// </summary>
        public IMaterial Material { get; set; }
    }
}
