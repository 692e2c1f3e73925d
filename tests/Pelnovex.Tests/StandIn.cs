/*
 * Starts an external program for the tests and blocks until it prints a line beginning with
 * "listening on". The program is either a process under stubs/ run through dotnet or the built
 * host run through mono. Paths are resolved from the test assembly's output folder, so Root and
 * the build configuration follow wherever the tests were built. Dispose kills the process if it is
 * still running and waits for it to exit. FreePort supplies ports so the processes do not clash.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Pelnovex.Tests
{
    /// <summary>
    /// Un proceso de stubs/ (o el host) arrancado por las pruebas: espera su línea "listening on"
    /// y lo detiene al liberarse.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        // tests/Pelnovex.Tests/bin/<Configuration>/net48 (CodeBase: las pruebas corren de una copia)
        private static readonly DirectoryInfo Output = new FileInfo(new Uri(typeof(StandIn).Assembly.CodeBase).LocalPath).Directory;
        /// <summary>
        /// Five levels up from the net48 folder: Configuration, bin, Pelnovex.Tests, tests, then
        /// the repository root.
        /// </summary>
        public static readonly string Root = Output.Parent.Parent.Parent.Parent.Parent.FullName;
        /// <summary>
        /// The configuration folder name is reused to find the other projects built in the same
        /// configuration.
        /// </summary>
        private static readonly string Configuration = Output.Parent.Name;

        private readonly Process m_Process;

        public StandIn(string program, string arguments)
        {
            m_Process = Process.Start(new ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Root
            });
            // Lines before the ready line are discarded; a null line means the output closed
            // first, so the process ended without starting to listen.
            string line;
            while ((line = m_Process.StandardOutput.ReadLine()) != null && !line.StartsWith("listening on"))
            {
            }
            if (line == null)
                throw new InvalidOperationException(program + " " + arguments + " did not start");
        }

        public static string Built(string project, string framework, string file)
        {
            // For example, Built("stubs/LicenseServer", "net10.0", "LicenseServer.dll") gives
            // Root/stubs/LicenseServer/bin/Configuration/net10.0/LicenseServer.dll.
            return Path.Combine(Root, project, "bin", Configuration, framework, file);
        }

        public static StandIn LicenseServer(int port)
        {
            return new StandIn("dotnet", Built("stubs/LicenseServer", "net10.0", "LicenseServer.dll") + " " + port);
        }

        public static StandIn SqlServer(int port)
        {
            // The script path is relative, and it resolves because every process is started with
            // Root as its working directory.
            return new StandIn("dotnet", Built("stubs/SqlServer", "net10.0", "SqlServer.dll") + " " + port + " tests/data/testdata.sql");
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick an unused port; the listener is stopped at once so the
            // port can be handed to a process, though nothing holds it until that process binds.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // Kill on a process that has already ended would throw, hence the check. WaitForExit
            // then makes sure the process is gone before another one is started on the same port.
            if (!m_Process.HasExited)
                m_Process.Kill();
            m_Process.WaitForExit();
        }
    }
}
