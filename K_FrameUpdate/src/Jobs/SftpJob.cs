/*
 * Serves as the base for SSH.NET jobs that need an SFTP session. It creates one SftpClient per job
 * from the inherited ClientInfo and gives subclasses Connect and Disconnect.
 */
using CsNetworkDeviceAgent;
using LogNut;
using Renci.SshNet;
using System;

namespace K_FrameUpdate.Jobs
{
    public class SftpJob : SshNetJob
    {
        protected const string ROOT_DIRECTORY = "/";
        protected SftpClient Client;

        public SftpJob(
            string hostName,
            int phase,
            Action<BaseJob> enqueueResult
        ) : base(hostName, phase, enqueueResult)
        {
            Client = new SftpClient(ClientInfo);
        }

        protected void Connect()
        {
            // A second Connect call only logs an error and returns, and the working directory
            // stays as it is.
            if (Client != null && Client.IsConnected)
            {
                LogManager.LogError($"Client {Client.ConnectionInfo.ToString()} already connected.");
                return;
            }
            Client.Connect();
            Client.ChangeDirectory(ROOT_DIRECTORY);

        }

        protected void Disconnect()
        {
            // Because it skips the call when the client is not connected, error paths can call
            // Disconnect without checking first.
            if (Client.IsConnected)
            {
                Client.Disconnect();
            }
        }
    }
}
