/*
 * Tests the updater against a LocalHttpServer that serves a 300,000-byte package as setup.exe and
 * a pluginupdate.json that gives its version, timestamp, MD5, size and a relative download URL.
 * ReadUpdateInfo reads that JSON and turns the relative URL into a full one before any download.
 * xUnit builds a new instance for each test, so each test gets its own server and temp folder, and
 * Dispose removes both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Dial.Tgl.Updater.Impl;
using Dial.Tgl.Updater.Model;
using Dial.Tgl.Updater.Util;
using Xunit;

namespace Jaldetia.Tests
{
    public class AppUpdaterTests : IDisposable
    {
        /// <summary>
        /// The byte cast wraps, so the content repeats 0 to 255; for example, i = 256 gives 0
        /// again.
        /// </summary>
        private static readonly byte[] Package = Enumerable.Range(0, 300000).Select(i => (byte)i).ToArray();
        private readonly string _folder = Directory.CreateTempSubdirectory("jaldetia").FullName;
        private readonly LocalHttpServer _server;

        public AppUpdaterTests()
        {
            // The Replace below strips "@/", so the served DownloadUrl is just "setup.exe", a path
            // relative to the server.
            var json = "{\"Version\":\"1.2.0.0\",\"TimeStamp\":\"2026-11-30T10:00:00\",\"CheckSumMd5\":\"" + Md5(Package) +
                       "\",\"SizeInBytes\":" + Package.Length + ",\"DownloadUrl\":\"@/setup.exe\"}";
            _server = new LocalHttpServer(new Dictionary<string, byte[]>
            {
                ["setup.exe"] = Package,
                ["pluginupdate.json"] = Encoding.UTF8.GetBytes(json.Replace("@/", "")),
            });
        }

        public void Dispose()
        {
            _server.Dispose();
            Directory.Delete(_folder, true);
        }

        private static string Md5(byte[] bytes)
        {
            return Convert.ToHexString(MD5.HashData(bytes)).ToLowerInvariant();
        }

        private async Task<UpdateInfo> ReadUpdateInfo()
        {
            var info = await new AppUpdater().GetUpdateInfo(_server.BaseUrl + "pluginupdate.json");
            info.DownloadUrl = _server.BaseUrl + info.DownloadUrl;
            return info;
        }

        [Fact]
        public async Task UpdateInfoIsReadFromTheServer()
        {
            var info = await ReadUpdateInfo();

            Assert.Equal(new Version(1, 2, 0, 0), info.Version);
            Assert.Equal(new DateTime(2026, 11, 30, 10, 0, 0), info.TimeStamp);
            Assert.Equal(Package.Length, info.SizeInBytes);
            // No file is mapped to databaseupdate.json, so the server answers 404, and
            // GetUpdateInfo is expected to throw.
            await Assert.ThrowsAsync<HttpRequestException>(() => new AppUpdater().GetUpdateInfo(_server.BaseUrl + "databaseupdate.json"));
        }

        [Fact]
        public async Task ADownloadWithTheRightChecksumIsValidAndReportsItsProgress()
        {
            long lastReported = 0;
            // The progress callback may run on another thread, so the last value is stored and
            // read with Interlocked.
            var options = new DownloadOptions(_folder, CancellationToken.None, args => Interlocked.Exchange(ref lastReported, args.BytesTransferred));

            var result = await new AppUpdater().DownloadUpdate(await ReadUpdateInfo(), options);

            Assert.True(result.IsValid);
            Assert.Equal(Path.Combine(_folder, "setup.exe"), result.LocalFilePath);
            Assert.Equal(Package, File.ReadAllBytes(result.LocalFilePath));
            // The last progress report may come after the awaited download returns, so this waits
            // up to 5000 ms for the full size before asserting it.
            SpinWait.SpinUntil(() => Interlocked.Read(ref lastReported) == Package.Length, 5000);
            Assert.Equal(Package.Length, Interlocked.Read(ref lastReported));
        }

        [Fact]
        public async Task ADownloadWithAnotherChecksumIsNotValid()
        {
            var info = await ReadUpdateInfo();
            // The MD5 of a single byte can't match the package's MD5, so the download completes
            // but must fail validation.
            info.CheckSumMd5 = Md5(new byte[] { 1 });

            var result = await new AppUpdater().DownloadUpdate(info, new DownloadOptions(_folder, CancellationToken.None, null));

            Assert.False(result.IsValid);
        }

        [Fact]
        public async Task HashCalcGivesTheLowercaseMd5OfTheFile()
        {
            var path = Path.Combine(_folder, "abc.txt");
            File.WriteAllText(path, "abc");

            // File.WriteAllText writes no byte order mark here, so the hash is that of the three
            // bytes "abc".
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", await new HashCalc().GetCheckSumMd5(path));
        }
    }
}
