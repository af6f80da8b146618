using Dial.Tgl.Data.Model.Culture;

namespace Dial.Tgl.Data.Model.Base
{
    /// <summary>
    /// A material of a product
    /// </summary>
    public interface IMaterial
    {
        /// <summary>
        /// The kind of material
        /// </summary>
        MaterialType MaterialType { get; }

        /// <summary>
        /// The transmission from 0 to 1
        /// </summary>
        double Transmission { get; }

        /// <summary>
        /// The red part of the colour from 0 to 1
        /// </summary>
        double ColorR { get; }

        /// <summary>
        /// The green part of the colour from 0 to 1
        /// </summary>
        double ColorG { get; }

        /// <summary>
        /// The blue part of the colour from 0 to 1
        /// </summary>
        double ColorB { get; }

        /// <summary>
        /// Gets the language dependent text of the given type
        /// </summary>
        string GetLdi(int lcid, TranslationType translationType = TranslationType.Name, bool before = false);
    }
}
