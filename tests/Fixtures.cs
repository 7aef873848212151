/*
 * Fixtures for the browse and setup tests. WorkingFolder moves the process into a new temporary
 * directory for one test; on Dispose it moves back and deletes that directory with all its
 * contents. Shop serves the files of the shop folder beside the test assembly over HTTP on a
 * loopback port, from a background thread, until it is disposed.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// The plug-in keeps its state in static fields, and the sites file lands in the working directory.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OnlineShopping.Tests
{
    /// <summary>
    /// A fresh temporary working directory, where the sites file lands under Mono.
    /// </summary>
    public sealed class WorkingFolder : IDisposable
    {
        public const string SitesFile = @"C:\ProgramData\Team MediaPortal\MediaPortal\OnlineShoppingSites.XML";

        /// <summary>
        /// Read by the field initializer, before the constructor changes the current directory, so
        /// that Dispose can restore it.
        /// </summary>
        private readonly string previous = Directory.GetCurrentDirectory();
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public WorkingFolder()
        {
            Directory.CreateDirectory(path);
            Directory.SetCurrentDirectory(path);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            Directory.Delete(path, true);
        }
    }

    /// <summary>
    /// The tiny shop of shop/, served over http on a free port of localhost.
    /// </summary>
    public sealed class Shop : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public Shop()
        {
            // Port 0 makes the system pick a free port; the probe is stopped at once so
            // HttpListener can bind that same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url { get; private set; }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    // GetContext throws once Dispose closes the listener, and returning here ends
                    // the serving thread.
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string name = context.Request.Url.AbsolutePath.Trim('/');
                // The request path with its slashes trimmed names a file under shop: / gives
                // index.html and /radio.html gives shop/radio.html; a file that is not there gets
                // a 404 with an empty body.
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "shop", name == "" ? "index.html" : name);
                if (File.Exists(file))
                {
                    byte[] page = File.ReadAllBytes(file);
                    context.Response.OutputStream.Write(page, 0, page.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
