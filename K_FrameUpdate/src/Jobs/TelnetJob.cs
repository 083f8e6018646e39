using System;
using System.Net.Sockets;
using System.Text;
using LogNut;

namespace K_FrameUpdate.Jobs
{
    /// <summary>
    /// Runs one shell command on the device over Telnet. The command is followed by "exit", and
    /// the output is read until the shell closes the connection. With an expected text the job
    /// succeeds only when the output holds it (e.g. a checksum line "hash  path").
    /// </summary>
    public class TelnetJob : BaseJob
    {
        private const int READ_TIMEOUT_MS = 60000;

        // The device's Telnet port; a test run points it at a server on this machine.
        public static int Port { get; set; } = 23;

        private string _command;
        private string _resultString;
        private string _expected;

        public TelnetJob(string hostName, int phase, string command, string resultString, string expected, Action<BaseJob> enqueueResult)
            : base(hostName, phase, enqueueResult)
        {
            InitAction(RunCommand);
            _command = command;
            _resultString = resultString;
            _expected = expected;
        }

        private void RunCommand(object _state)
        {
            LogManager.Log(ToString());

            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(Hostname, Port);
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = READ_TIMEOUT_MS;

                    byte[] command = Encoding.ASCII.GetBytes(_command + "\nexit\n");
                    stream.Write(command, 0, command.Length);

                    StringBuilder output = new StringBuilder();
                    byte[] buffer = new byte[4096];
                    int count;
                    while (!Found(output) && (count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Append(Encoding.ASCII.GetString(buffer, 0, count));
                    }

                    LogManager.Log($"({Hostname}) {_command}: {output}");
                    Result = String.IsNullOrEmpty(_expected) || Found(output);
                }
            }
            catch (Exception e)
            {
                LogManager.LogException($"({Hostname}){ToString()}:\n\t{e.ToString()}", e);
            }
        }

        private bool Found(StringBuilder output)
        {
            return !String.IsNullOrEmpty(_expected) && output.ToString().Contains(_expected);
        }

        public override string ToString()
        {
            if (AttemptsRemaining == 2)
            {
                return $"Telnet command on {Hostname}: {_command}";
            }
            else
            {
                return $"Telnet command on {Hostname}, attempt {MAX_RETRY_ATTEMPTS - AttemptsRemaining}: {_command}";
            }
        }

        public override string ResultString()
        {
            return _resultString;
        }
    }
}
