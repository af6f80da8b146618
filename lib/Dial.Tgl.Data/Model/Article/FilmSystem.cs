using Dial.Tgl.Data.Model.Article.Base;
using Dial.Tgl.Data.Model.Base;

namespace Dial.Tgl.Data.Model.Article
{
    /// <summary>
    /// A film
    /// </summary>
    public class FilmSystem : DayLightSystem
    {
        /// <summary>
        /// The material
        /// </summary>
        public IMaterial Material { get; set; }
    }
}
