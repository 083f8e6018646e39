/*
 * Runs one command through SSH.NET's SshClient, using the connection data that SshNetJob builds.
 * It logs the exit status together with the standard output and error. A connection or command
 * exception is logged and leaves Result as it was. ResultString returns the caller's text, which
 * FrameOsUpdate, for one, passes as RESULT_TEXT.
 */
using System;
using LogNut;
using Renci.SshNet;

namespace K_FrameUpdate.Jobs
{
    /// <summary>
    /// Runs one shell command on the device over SSH; the job succeeds when the command exits 0.
    /// </summary>
    public class SshJob : SshNetJob
    {
        private string _command;
        private string _resultString;

        public SshJob(string hostName, int phase, string command, string resultString, Action<BaseJob> enqueueResult)
            : base(hostName, phase, enqueueResult)
        {
            InitAction(RunCommand);
            _command = command;
            _resultString = resultString;
        }

        private void RunCommand(object _state)
        {
            LogManager.Log(ToString());

            try
            {
                // The using block disposes the client even when Connect or the command throws.
                using (SshClient client = new SshClient(ClientInfo))
                {
                    client.Connect();
                    // SSH.NET's RunCommand blocks until the command ends on the device.
                    var command = client.RunCommand(_command);
                    LogManager.Log($"({Hostname}) {_command}: exit {command.ExitStatus} {command.Result}{command.Error}");
                    // Any nonzero status counts as failure: exit 1 gives false, even when the
                    // output looks fine.
                    Result = command.ExitStatus == 0;
                    client.Disconnect();
                }
            }
            catch (Exception e)
            {
                LogManager.LogException($"({Hostname}){ToString()}:\n\t{e.ToString()}", e);
            }
        }

        public override string ToString()
        {
            if (AttemptsRemaining == 2)
            {
                return $"Run command on {Hostname}: {_command}";
            }
            else
            {
                return $"Run command on {Hostname}, attempt {MAX_RETRY_ATTEMPTS - AttemptsRemaining}: {_command}";
            }
        }

        public override string ResultString()
        {
            return _resultString;
        }
    }
}
