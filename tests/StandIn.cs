using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace NodeGatewayUtil.Tests
{
    /// <summary>
    /// One more stand-in device of stubs/ for a test, beside the two that test.sh starts.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        readonly Process process;
        readonly StringBuilder log = new StringBuilder();
        public readonly string Port;

        public StandIn(string port, string model, string sernum, string lowestUI = "", string solarRaw = "")
        {
            Port = port;
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../stubs/DeviceStandIn/bin/Debug/net48/DeviceStandIn.exe"));
            process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} {model} {sernum} {lowestUI} {solarRaw}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Output lines arrive on another thread, so appends and Log both take the same lock.
            process.OutputDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            if (!FormHost.WaitFor(() => File.Exists(port))) throw new TimeoutException("no " + port);
        }

        public string Log
        {
            get { lock (log) return log.ToString(); }
        }

        /// <summary>Ends the stand-in as a device is unplugged: its port goes away.</summary>
        public void Dispose()
        {
            if (process.HasExited) return;
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit(10000);
        }
    }
}
