// Stand-in for Microsoft SQL Server (test and development only): command line.
// Usage: dotnet SqlServer.dll <port> [data.sql ...]
// Loads schema.sql (next to the program) and each data script, then serves TDS on 127.0.0.1:<port>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out int port) || port < 0 || port > 65535)
            {
                Console.Error.WriteLine("usage: dotnet SqlServer.dll <port> [data.sql ...]");
                return 2;
            }
            SqliteEngine engine;
            TcpListener listener;
            string script = "";
            try
            {
                engine = new SqliteEngine();
                var scripts = new List<string> { Path.Combine(AppContext.BaseDirectory, "schema.sql") };
                for (int i = 1; i < args.Length; i++) scripts.Add(args[i]);
                foreach (var path in scripts)
                {
                    script = path;
                    engine.LoadScript(ReadScript(path));
                }
                script = $"127.0.0.1:{port}";
                // Only the loopback address is bound, so clients on other machines cannot connect,
                // unlike a SQL Server instance with TCP enabled, which listens on the addresses it
                // is configured for.
                listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
            }
            catch (SqlError e)
            {
                Console.Error.WriteLine($"{script}: error {e.Number}, line {e.Line}: {e.Message}");
                return 1;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(script.Length > 0 ? $"{script}: {e.Message}" : e.Message);
                return 1;
            }
            Console.Out.WriteLine($"listening on 127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}");
            Console.Out.Flush();
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => TdsConnection.Serve(client, engine)) { IsBackground = true }.Start();
            }
        }

        /// <summary>Reads a script as UTF-8, or as Windows-1252 when it is not valid UTF-8.</summary>
        static string ReadScript(string path)
        {
            byte[] b = File.ReadAllBytes(path);
            try { return new UTF8Encoding(false, true).GetString(b).TrimStart('\uFEFF'); }
            catch (DecoderFallbackException) { return TdsTokens.VarCharEncoding.GetString(b); }
        }
    }
}
