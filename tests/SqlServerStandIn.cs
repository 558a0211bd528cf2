using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Tests
{
    // Starts the SQL Server stand-in (stubs/SqlServer/sqlserver.py) once for the test run, on a free port of this machine.
    public static class SqlServerStandIn
    {
        static readonly Lazy<string> server = new Lazy<string>(Start);
        static Process process;

        // The Data Source of the stand-in: "127.0.0.1,PORT"
        public static string Server => server.Value;

        static string Start()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string script = Path.Combine(Host.RunDir, "..", "stubs", "SqlServer", "sqlserver.py");
            // it stops when its standard input closes, with the test run
            process = Process.Start(new ProcessStartInfo("python3", $"\"{script}\" {port}") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            process.StandardOutput.ReadLine();
            return "127.0.0.1," + port;
        }

        // Runs a batch (statements separated by ';') in a database, as a tool's setup does through SqlClient.
        public static void Execute(string database, string sql)
        {
            using (var connection = new SqlConnection($"Data Source={Server};Initial Catalog={database};User ID=sa;Password=x"))
            {
                connection.Open();
                using (var command = new SqlCommand(sql, connection))
                    command.ExecuteNonQuery();
            }
        }
    }
}
