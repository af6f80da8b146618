namespace Dial.Tgl.Data.Model.Base
{
    /// <summary>
    /// The kinds of materials
    /// </summary>
    public enum MaterialType
    {
        Glass,
        Opaque
    }
}
