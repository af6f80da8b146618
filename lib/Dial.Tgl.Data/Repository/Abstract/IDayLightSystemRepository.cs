using System.Collections.Generic;
using Dial.Tgl.Data.Model.Article.Base;

namespace Dial.Tgl.Data.Repository.Abstract
{
    /// <summary>
    /// The products of the catalogue
    /// </summary>
    public interface IDayLightSystemRepository
    {
        /// <summary>
        /// Gets all products
        /// </summary>
        IEnumerable<DayLightSystem> GetAll();

        /// <summary>
        /// Gets the product with the id; null when there is none
        /// </summary>
        DayLightSystem FindById(int id);
    }
}
