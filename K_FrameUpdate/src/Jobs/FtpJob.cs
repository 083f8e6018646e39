/*
 * Base for FTP jobs. Each job builds its own FluentFTP client for its host, and subclasses open
 * and close it with Connect and Disconnect.
 */
using System;
using FluentFTP;
using LogNut;

namespace K_FrameUpdate.Jobs
{
    public class FtpJob : BaseJob
    {
        const string FTP_USERNAME = "root";
        const string FTP_PASSWORD = "<ftp-password>";
        protected FtpClient Client;

        // The device's FTP port; a test run points it at a server on this machine.
        public static int Port { get; set; } = 21;

        public FtpJob(string hostName, int phase, Action<BaseJob> enqueueResult)
            : base(hostName, phase, enqueueResult)
        {
            // Port is read here, so it must be set before jobs are created. Turning off tracing is
            // a static setting, so it affects every client.
            Client = new FtpClient(hostName, Port, FTP_USERNAME, FTP_PASSWORD);
            Client.EnableThreadSafeDataConnections = true;

            FtpTrace.EnableTracing = false;
        }
        protected void Connect()
        {
            if (Client != null && Client.IsConnected)
            {
                LogManager.LogError(String.Format(@"Client {0} already connected.", Client.Host));
                return;
            }

            Client.Connect();
        }

        protected void Disconnect()
        {
            if (Client.IsConnected)
            {
                Client.Disconnect();
            }
        }
    }
}
