using System.Threading.Tasks;
using Dial.Tgl.Updater.Model;

namespace Dial.Tgl.Updater.Abstract
{
    /// <summary>
    /// Reads update infos and downloads update packages
    /// </summary>
    public interface IAppUpdater
    {
        /// <summary>
        /// Reads the update info published at the url; fails when it can't be read
        /// </summary>
        Task<UpdateInfo> GetUpdateInfo(string url);

        /// <summary>
        /// Downloads the update's package and checks its MD5 checksum
        /// </summary>
        Task<DownloadResult> DownloadUpdate(UpdateInfo updateInfo, DownloadOptions options);
    }
}
