using Dial.Tgl.Data.Model.Marketing;

namespace Dial.Tgl.Data.Repository.Abstract
{
    /// <summary>
    /// The categories of the catalogue
    /// </summary>
    public interface IHierarchyRepository
    {
        /// <summary>
        /// Gets the category with its parent, sub-categories and products linked; null when there is none
        /// </summary>
        HierarchyElement FindById(int id);
    }
}
