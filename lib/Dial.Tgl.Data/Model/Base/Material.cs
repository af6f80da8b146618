using Dial.Tgl.Data.Model.Culture;

namespace Dial.Tgl.Data.Model.Base
{
    /// <summary>
    /// A material with its name texts
    /// </summary>
    public class Material : TranslatableObject, IMaterial
    {
        /// <inheritdoc />
        public MaterialType MaterialType { get; set; }

        /// <inheritdoc />
        public double Transmission { get; set; }

        /// <inheritdoc />
        public double ColorR { get; set; }

        /// <inheritdoc />
        public double ColorG { get; set; }

        /// <inheritdoc />
        public double ColorB { get; set; }
    }
}
