/*
 * Makes a temp folder holding the reboot and shell scripts, starts the SSH/SFTP/FTP script and
 * busybox telnetd on free loopback ports, and waits until both answer. Only then are the jobs'
 * static Port settings pointed at them. Dispose stops both processes and deletes the folder with
 * everything the tests wrote there.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using K_FrameUpdate.Jobs;
using Xunit;

namespace K_FrameUpdate.Tests
{
    /// <summary>
    /// The device on this machine: SSH/SFTP and FTP (servers/devserver.py, over Debian's
    /// python3-asyncssh and python3-pyftpdlib) and Telnet (busybox telnetd, from busybox-static),
    /// on 127.0.0.1 at free ports that the jobs' port settings are pointed at. The device's files
    /// live in a temp folder; "reboot" there is a script that notes the call in RebootLog.
    /// </summary>
    public sealed class DeviceServers : IDisposable
    {
        // The root passwords the jobs log in with.
        const string SshPassword = "<ssh-password>";
        const string FtpPassword = "<ftp-password>";

        public string Dir { get; }
        public string RebootLog => Path.Combine(Dir, "reboots");
        readonly Process _servers;
        readonly Process _telnetd;

        public DeviceServers()
        {
            Dir = Path.Combine(Path.GetTempPath(), "kfu-" + Guid.NewGuid().ToString("N"));
            string bin = Path.Combine(Dir, "bin");
            Directory.CreateDirectory(bin);
            // Each call appends one line to RebootLog, so tests check that the file exists and
            // delete it afterwards.
            Script(Path.Combine(bin, "reboot"), $"echo reboot >> {RebootLog}");
            // The telnet login shell puts bin first on PATH, so a reboot command run through it
            // finds the script above.
            string shell = Script(Path.Combine(Dir, "shell"), $"PATH={bin}:$PATH exec /bin/sh");

            // Each port is one the OS just gave a listener that is then stopped, leaving it free
            // for a server to bind.
            int ssh = FreePort(), ftp = FreePort(), telnet = FreePort();
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "servers", "devserver.py");
            _servers = Start("/usr/bin/python3", $"-W ignore \"{script}\" {ssh} \"{SshPassword}\" {ftp} \"{FtpPassword}\" {bin}");
            var ready = new ManualResetEventSlim();
            // The Python script signals startup by printing the line ready; the handler only fires
            // once BeginOutputReadLine starts reading.
            _servers.OutputDataReceived += (s, e) => { if (e.Data == "ready") ready.Set(); };
            _servers.BeginOutputReadLine();
            _telnetd = Start("busybox", $"telnetd -F -K -p {telnet} -b 127.0.0.1 -l {shell} -f /dev/null");

            // Allows up to 30 s for the ready line, then up to 10 s of connection attempts on the
            // telnet port. On failure the processes are stopped before throwing.
            if (!ready.Wait(30000) || !SpinWait.SpinUntil(() => Listening(telnet), 10000))
            {
                Dispose();
                throw new InvalidOperationException("The device servers did not start (python3-asyncssh, python3-pyftpdlib, busybox-static)");
            }
            // These are set only after both servers answer; being static, they hold for every job
            // run in the process.
            SshNetJob.Port = ssh;
            FtpJob.Port = ftp;
            TelnetJob.Port = telnet;
        }

        static string Script(string path, string body)
        {
            File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
            Process.Start("chmod", $"755 {path}").WaitForExit();
            return path;
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static bool Listening(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { Thread.Sleep(100); return false; }
        }

        static Process Start(string file, string args) => Process.Start(new ProcessStartInfo(file, args)
        {
            UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
        });

        public void Dispose()
        {
            if (_telnetd != null && !_telnetd.HasExited) _telnetd.Kill();
            // The script is asked to end by closing its standard input, and it is killed if still
            // running after 5 s.
            _servers.StandardInput.Close();
            if (!_servers.WaitForExit(5000)) _servers.Kill();
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// xUnit makes one DeviceServers for all classes in the device collection and runs those
    /// classes one after another.
    /// </summary>
    [CollectionDefinition("device")]
    public class DeviceCollection : ICollectionFixture<DeviceServers> { }
}
