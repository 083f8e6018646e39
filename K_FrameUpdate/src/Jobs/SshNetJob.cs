using System;
using Renci.SshNet;

namespace K_FrameUpdate.Jobs
{
    /// <summary>
    /// Base of the jobs that reach the device over SSH (commands and SFTP): the connection data,
    /// built once from the host name and the device's root password.
    /// </summary>
    public class SshNetJob : BaseJob
    {
        const string SSH_USERNAME = "root";
        const string SSH_PASSWORD = "<ssh-password>";

        // The device's SSH port; a test run points it at a server on this machine.
        public static int Port { get; set; } = 22;

        protected ConnectionInfo ClientInfo { get; private set; }

        public SshNetJob(string hostName, int phase, Action<BaseJob> enqueueResult)
            : base(hostName, phase, enqueueResult)
        {
            ClientInfo = new ConnectionInfo(hostName, Port, SSH_USERNAME,
                new PasswordAuthenticationMethod(SSH_USERNAME, SSH_PASSWORD));
        }
    }
}
