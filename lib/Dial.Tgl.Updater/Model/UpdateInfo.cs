using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Dial.Tgl.Updater.Model
{
    /// <summary>
    /// What the update server publishes about a plugin or database update (pluginupdate.json, databaseupdate.json)
    /// </summary>
    public class UpdateInfo
    {
        /// <summary>
        /// The version of the update, written as "1.2.0.0"
        /// </summary>
        [JsonConverter(typeof(VersionConverter))]
        public Version Version { get; set; }

        /// <summary>
        /// When the update was made
        /// </summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// The MD5 checksum of the package in lowercase hex
        /// </summary>
        public string CheckSumMd5 { get; set; }

        /// <summary>
        /// The size of the package
        /// </summary>
        public long SizeInBytes { get; set; }

        /// <summary>
        /// The address of the package
        /// </summary>
        public string DownloadUrl { get; set; }
    }
}
