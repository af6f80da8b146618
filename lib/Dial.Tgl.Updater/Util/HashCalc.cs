using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Dial.Tgl.Updater.Util
{
    /// <summary>
    /// Checksums of files
    /// </summary>
    public class HashCalc
    {
        /// <summary>
        /// Gets the MD5 checksum of the file in lowercase hex
        /// </summary>
        public Task<string> GetCheckSumMd5(string filePath)
        {
            return Task.Run(() =>
            {
                using (var md5 = MD5.Create())
                using (var stream = File.OpenRead(filePath))
                {
                    return string.Concat(md5.ComputeHash(stream).Select(b => b.ToString("x2")));
                }
            });
        }
    }
}
