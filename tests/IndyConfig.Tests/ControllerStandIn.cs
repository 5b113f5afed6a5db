using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace IndyConfig.Tests
{
    /// <summary>
    /// Starts a socat pseudo-terminal pair and the controller stand-in (stubs/Controller) on one end, and
    /// points the program's port settings at the other end. The test run itself needs the modem-line shim
    /// (stubs/serial) in LD_PRELOAD, as tests/run.sh sets it.
    /// </summary>
    internal sealed class ControllerStandIn : IDisposable
    {
        private readonly Process socat;
        private readonly Process controller;
        private readonly string folder;
        private readonly List<string> lines = new List<string>();

        public ControllerStandIn(params string[] options)
        {
            string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ControllerStandIn).Assembly.Location), "../../../../.."));
            folder = Path.Combine(Path.GetTempPath(), "indyconfig-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string programSide = Path.Combine(folder, "tty0");
            string deviceSide = Path.Combine(folder, "tty1");

            socat = Process.Start(new ProcessStartInfo("socat",
                String.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", programSide, deviceSide)) { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(programSide) && File.Exists(deviceSide)); i++)
                Thread.Sleep(50);

            ProcessStartInfo info = new ProcessStartInfo("mono",
                String.Format("\"{0}\" --port {1} {2}", Path.Combine(root, "stubs/Controller/bin/Debug/net48/Controller.exe"), deviceSide, String.Join(" ", options)))
            { UseShellExecute = false, RedirectStandardOutput = true };
            info.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(root, "stubs/serial/bin/libptyshim.so");
            controller = Process.Start(info);
            string first = controller.StandardOutput.ReadLine();
            if (first == null || !first.StartsWith("ready"))
                throw new InvalidOperationException("the controller stand-in did not start: " + first);
            // The stand-in prints a line for every command: keep reading so that its output never blocks it,
            // and keep the lines for the tests.
            new Thread(() =>
            {
                string line;
                while ((line = controller.StandardOutput.ReadLine()) != null)
                    lock (lines) { lines.Add(line); Monitor.PulseAll(lines); }
            }) { IsBackground = true }.Start();

            IndyConfig_v4.Port.Port.PortName = programSide;
            IndyConfig_v4.Port.Port.PortID = 1;
            IndyConfig_v4.Port.Port.PortTimeout = 1000;
        }

        /// <summary>
        /// Whether the stand-in has printed this line, waiting up to two seconds for it.
        /// </summary>
        public bool Printed(string line)
        {
            DateTime end = DateTime.Now.AddSeconds(2);
            lock (lines)
            {
                while (!lines.Contains(line) && DateTime.Now < end)
                    Monitor.Wait(lines, 100);
                return lines.Contains(line);
            }
        }

        public void Dispose()
        {
            try { controller.Kill(); } catch { }
            try { socat.Kill(); } catch { }
            controller.WaitForExit();
            socat.WaitForExit();
            Directory.Delete(folder, true);
        }
    }
}
