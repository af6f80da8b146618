namespace Dial.Tgl.Data.Model.Body.Shape
{
    /// <summary>
    /// The shapes of products
    /// </summary>
    public enum GeometryType
    {
        Rectangle,
        Cupola,
        BarrelRoof
    }
}
