using System.Collections.Generic;
using Dial.Tgl.Data.Model.Body;
using Dial.Tgl.Data.Model.Body.Shape;
using Dial.Tgl.Data.Model.Marketing;

namespace Dial.Tgl.Data.Model.Article.Base
{
    /// <summary>
    /// A product of the catalogue, one of its six kinds
    /// </summary>
    public abstract class DayLightSystem
    {
        /// <summary>
        /// The id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The texts and files
        /// </summary>
        public MarketingInfo MarketingInfo { get; set; } = new MarketingInfo();

        /// <summary>
        /// The shape and size
        /// </summary>
        public Geometry Geometry { get; set; } = new Geometry();

        /// <summary>
        /// The measurement data
        /// </summary>
        public List<Layer> Layers { get; set; } = new List<Layer>();

        /// <summary>
        /// Where the product is mounted
        /// </summary>
        public MountingPlace MountingPlace { get; set; }
    }
}
