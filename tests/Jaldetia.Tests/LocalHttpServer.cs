/*
 * Serves a fixed set of byte arrays over HTTP for tests. The constructor picks a free port, starts
 * an HttpListener on it and runs Serve on the thread pool. Serve answers one request at a time,
 * with the mapped bytes or 404, until Dispose closes the listener.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Jaldetia.Tests
{
    /// <summary>
    /// An HTTP server on 127.0.0.1, on a port it picks, that serves the given files until it is disposed
    /// </summary>
    public sealed class LocalHttpServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, byte[]> _files;

        public string BaseUrl { get; }

        public LocalHttpServer(Dictionary<string, byte[]> files)
        {
            _files = files;
            // Port 0 lets the OS choose a free port. The probe is stopped again so that the
            // HttpListener can bind the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    // Closing the listener in Dispose makes the pending GetContextAsync throw,
                    // which ends the loop.
                    return;
                }
                // The key is the URL path without its leading slash, so "/setup.exe" looks up
                // "setup.exe". Any query string is not part of the key.
                if (_files.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out var content))
                {
                    context.Response.ContentLength64 = content.Length;
                    await context.Response.OutputStream.WriteAsync(content);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                // Closing sends the response, including a 404 with an empty body.
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
