using System;

namespace Dial.Tgl.Data.Model.Body
{
    /// <summary>
    /// Where a product is mounted
    /// </summary>
    [Flags]
    public enum MountingPlace
    {
        None = 0,
        Indoor = 1,
        Outdoor = 2
    }
}
