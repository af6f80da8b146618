// Stand-in for RalneRen's DCF link, which sends DDLS archives to running RalneRen clients. A folder stands for
// DCF (filePath when it isn't empty, else the folder DCF in the temp folder); each of its sub-folders is a
// running RalneRen client of that name, and a sent archive is written into each client's folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Dial.Tgl.Data.Ddls
{
    public class DcfConnectionInfo
    {
        public string ApplicationName { get; set; }
        public string FolderPath { get; set; }
    }

    public class DdlsToDcfSender : IDisposable
    {
        private readonly string _applicationName;
        private readonly string _folderPath;
        private readonly string _targetId;

        public Action OnMessageReceived { get; set; }
        public Action OnRejected { get; set; }
        public Action<DcfConnectionInfo> OnConnected { get; set; }
        public Action OnDisconnected { get; set; }

        public DdlsToDcfSender(string applicationName, string filePath, string targetId)
        {
            _applicationName = applicationName;
            _folderPath = string.IsNullOrEmpty(filePath) ? Path.Combine(Path.GetTempPath(), "DCF") : filePath;
            _targetId = targetId;
        }

        public void Connect()
        {
            Directory.CreateDirectory(_folderPath);
            OnConnected?.Invoke(new DcfConnectionInfo { ApplicationName = _applicationName, FolderPath = _folderPath });
        }

        /// <summary>The names of the running RalneRen clients</summary>
        public IEnumerable<string> GetClientNames()
        {
            return Directory.Exists(_folderPath)
                ? Directory.GetDirectories(_folderPath).Select(Path.GetFileName).ToList()
                : new List<string>();
        }

        public void SendDdls(byte[] ddlsArchive)
        {
            var clients = GetClientNames().ToList();
            if (!clients.Any())
            {
                OnRejected?.Invoke();
                return;
            }
            foreach (var client in clients)
            {
                File.WriteAllBytes(Path.Combine(_folderPath, client, _targetId + ".ddls"), ddlsArchive);
            }
            OnMessageReceived?.Invoke();
        }

        public void Dispose()
        {
            OnDisconnected?.Invoke();
        }
    }
}
