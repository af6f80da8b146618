namespace Dial.Tgl.Data.Model.Body.Shape
{
    /// <summary>
    /// The shape and size of a product
    /// </summary>
    public class Geometry
    {
        /// <summary>
        /// The shape
        /// </summary>
        public GeometryType GeometryType { get; set; }

        /// <summary>
        /// The minimum width
        /// </summary>
        public double MinX { get; set; }

        /// <summary>
        /// The maximum width
        /// </summary>
        public double MaxX { get; set; }

        /// <summary>
        /// The minimum height or length
        /// </summary>
        public double MinY { get; set; }

        /// <summary>
        /// The maximum height or length
        /// </summary>
        public double MaxY { get; set; }

        /// <summary>
        /// The maximum surface
        /// </summary>
        public double MaxSurface { get; set; }

        /// <summary>
        /// The rise of a roof light
        /// </summary>
        public double Rise { get; set; }
    }
}
