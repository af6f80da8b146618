namespace Dial.Tgl.Data.Model.Base
{
    /// <summary>
    /// The kinds of files of a product; the images are ordered as listed
    /// </summary>
    public enum FileType
    {
        PngFileLinked,
        PngFileEmbedded,
        Jpeg,
        PictureFile,
        Pdf
    }
}
