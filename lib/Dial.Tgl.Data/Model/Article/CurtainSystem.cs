using Dial.Tgl.Data.Model.Article.Base;
using Dial.Tgl.Data.Model.Base;
using Dial.Tgl.Data.Model.Body;

namespace Dial.Tgl.Data.Model.Article
{
    /// <summary>
    /// A curtain
    /// </summary>
    public class CurtainSystem : DayLightSystem
    {
        /// <summary>
        /// Where the curtain is fixed
        /// </summary>
        public FixPoint FixPoint { get; set; }

        /// <summary>
        /// The material of the inner side
        /// </summary>
        public IMaterial InnerMaterial { get; set; }

        /// <summary>
        /// The material of the outer side
        /// </summary>
        public IMaterial OuterMaterial { get; set; }
    }
}
