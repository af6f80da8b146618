/*
 * Fetches a JSON update description, then streams the package it names into a local folder and
 * checks the file's MD5 against the value in the description. One shared HttpClient serves every
 * call. The download reports its running byte count and can be cancelled through the options; a
 * checksum mismatch comes back as IsValid false instead of an exception.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Dial.Tgl.Updater.Abstract;
using Dial.Tgl.Updater.Model;
using Dial.Tgl.Updater.Util;
using Newtonsoft.Json;

namespace Dial.Tgl.Updater.Impl
{
    /// <summary>
    /// Reads update infos and downloads update packages over HTTP(S)
    /// </summary>
    public class AppUpdater : IAppUpdater
    {
        private static readonly HttpClient HttpClient = new HttpClient();

        /// <inheritdoc />
        public async Task<UpdateInfo> GetUpdateInfo(string url)
        {
            var json = await HttpClient.GetStringAsync(url);
            return JsonConvert.DeserializeObject<UpdateInfo>(json);
        }

        /// <inheritdoc />
        public async Task<DownloadResult> DownloadUpdate(UpdateInfo updateInfo, DownloadOptions options)
        {
            // made here, so that the progress is reported on the caller's thread
            var progress = new Progress<DownloadProgressArgs>(args => options.OnProgress?.Invoke(args));
            // The local name is the last segment of the URL path, e.g. /a/Setup.exe?x=1 gives
            // Setup.exe. File.Create overwrites an existing file of that name.
            var localFilePath = Path.Combine(options.DownloadPath, Path.GetFileName(new Uri(updateInfo.DownloadUrl).LocalPath));

            // ResponseHeadersRead returns as soon as the headers arrive, so the body is streamed
            // to disk instead of being buffered whole in memory.
            using (var response = await HttpClient.GetAsync(updateInfo.DownloadUrl, HttpCompletionOption.ResponseHeadersRead, options.CancellationToken))
            {
                response.EnsureSuccessStatusCode();
                using (var source = await response.Content.ReadAsStreamAsync())
                using (var target = File.Create(localFilePath))
                {
                    var buffer = new byte[81920];
                    long bytesTransferred = 0;
                    int count;
                    while ((count = await source.ReadAsync(buffer, 0, buffer.Length, options.CancellationToken)) > 0)
                    {
                        await target.WriteAsync(buffer, 0, count, options.CancellationToken);
                        bytesTransferred += count;
                        ((IProgress<DownloadProgressArgs>)progress).Report(new DownloadProgressArgs { BytesTransferred = bytesTransferred });
                    }
                }
            }

            // The hash is taken after the file is closed. HashCalc gives lowercase hex, and the
            // comparison ignores case.
            var checkSumMd5 = await new HashCalc().GetCheckSumMd5(localFilePath);
            return new DownloadResult
            {
                LocalFilePath = localFilePath,
                IsValid = string.Equals(checkSumMd5, updateInfo.CheckSumMd5, StringComparison.OrdinalIgnoreCase)
            };
        }
    }
}
