using Dial.Tgl.Data.Model.Article.Base;
using Dial.Tgl.Data.Model.Base;

namespace Dial.Tgl.Data.Model.Article
{
    /// <summary>
    /// A roof light, as cupola or barrel roof
    /// </summary>
    public class RoofLightSystem : DayLightSystem
    {
        /// <summary>
        /// The mean sprout factor in percent
        /// </summary>
        public double MeanSproutFactor { get; set; }

        /// <summary>
        /// The curb's attachment height
        /// </summary>
        public double CurbAttachHeight { get; set; }

        /// <summary>
        /// The curb's tilt angle in degrees
        /// </summary>
        public double CurbTiltAngle { get; set; }

        /// <summary>
        /// The curb's material
        /// </summary>
        public IMaterial CurbMaterial { get; set; }
    }
}
