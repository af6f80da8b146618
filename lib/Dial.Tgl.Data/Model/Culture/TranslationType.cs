namespace Dial.Tgl.Data.Model.Culture
{
    /// <summary>
    /// The kinds of language dependent texts; the name comes first, so that default(TranslationType) is the name
    /// </summary>
    public enum TranslationType
    {
        Name,
        Description,
        ArticleNumber
    }
}
