namespace Dial.Tgl.Data.Model.Body
{
    /// <summary>
    /// Where a curtain is fixed
    /// </summary>
    public enum FixPoint
    {
        Top,
        Bottom
    }
}
