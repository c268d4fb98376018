/*
 * Finds a free loopback port by binding port 0 and releasing it, then runs the named program with
 * dotnet on that port. Start returns once a TCP connection succeeds, trying every 100 ms. It gives
 * up when the process exits or after 300 failed tries, about 30 seconds. Stop kills the process,
 * and Start can then run it again on the same port.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Comfort.Tests
{
    /// <summary>
    /// Runs one of the HTTP stand-ins of stubs/ (copied beside the tests by their project
    /// references) as its own process on a free port of 127.0.0.1.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private readonly string program;
        private Process process;

        public StandIn(string program)
        {
            this.program = program;
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Start();
        }

        public int Port { get; }

        public string Url => $"http://127.0.0.1:{Port}/";

        public void Start()
        {
            var start = new ProcessStartInfo("dotnet", $"{program}.dll --urls http://127.0.0.1:{Port}")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true,
            };
            process = Process.Start(start);
            // Standard output is redirected and read so that a full pipe cannot block the child
            // process.
            process.OutputDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            for (var tries = 0; ; tries++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port)) return;
                }
                catch (SocketException) when (tries < 300 && !process.HasExited)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Stop()
        {
            process.Kill();
            // Waiting for exit frees the port before Start may run again.
            process.WaitForExit();
        }

        public void Dispose() => Stop();
    }
}
