/*
 * An xUnit collection fixture that starts the Python stub server once for the server collection
 * and kills it when the collection ends. The constructor points GALTENO_COOKIES into a new temp
 * folder, copies version.txt, launches python3 and then waits until the port accepts connections.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace GalteNo.Tests
{
    /// <summary>
    /// Starts stubs/server/server.py on port 8092 with a fresh data file, once for all tests.
    /// </summary>
    public sealed class LocalServer : IDisposable
    {
        public const int Port = 8092;
        private readonly Process process;

        public LocalServer()
        {
            // Five levels above the test output folder is taken as the root that holds
            // stubs/server.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            // A new Guid folder gives each run its own data and cookie paths.
            string data = Path.Combine(Path.GetTempPath(), "galteno-test-" + Guid.NewGuid().ToString("N"), "data.json");
            Environment.SetEnvironmentVariable("GALTENO_COOKIES", Path.Combine(Path.GetDirectoryName(data), "cookies"));
            // frmFrame_Load reads version.txt beside the program, which here is the test host.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "version.txt"),
                Path.Combine(System.Windows.Forms.Application.StartupPath, "version.txt"), true);
            process = Process.Start(new ProcessStartInfo("python3",
                "\"" + Path.Combine(root, "stubs/server/server.py") + "\" --port " + Port + " --data \"" + data + "\"")
            { UseShellExecute = false });
            // Up to 100 attempts, 100 ms apart (about ten seconds), returning at the first
            // successful connection. If none succeeds, the fixture fails with an exception.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException("local server did not start");
        }

        public void Dispose()
        {
            // Only a server that is still running is killed.
            if (!process.HasExited) process.Kill();
        }
    }

    [Xunit.CollectionDefinition("server")]
    public class ServerCollection : Xunit.ICollectionFixture<LocalServer> { }
}
