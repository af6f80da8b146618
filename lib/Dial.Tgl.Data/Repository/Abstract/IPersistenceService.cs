using System;

namespace Dial.Tgl.Data.Repository.Abstract
{
    /// <summary>
    /// The catalogue file and its repositories
    /// </summary>
    public interface IPersistenceService : IDisposable
    {
        /// <summary>
        /// The path of the catalogue file
        /// </summary>
        string DbFilePath { get; }

        /// <summary>
        /// The categories
        /// </summary>
        IHierarchyRepository Hierarchy { get; }

        /// <summary>
        /// The products
        /// </summary>
        IDayLightSystemRepository DayLights { get; }

        /// <summary>
        /// Opens another catalogue file and reads from it from then on
        /// </summary>
        /// <param name="dbFilePath">The path of the catalogue file.</param>
        /// <param name="updateModel">Whether missing tables are created.</param>
        void ChangeDb(string dbFilePath, bool updateModel);
    }
}
