/*
 * Waits on an FTP server until a named file appears in a directory, and reports success through
 * the inherited Result flag. The constructor registers PollForFile as the job's action through
 * InitAction and stores the path, file name and text strings. PollForFile connects through the
 * FtpJob base, lists the directory again and again until it finds a match, then disconnects.
 * ToString supplies the log text, and ResultString returns the result text the caller passed in.
 */
using System;
using FluentFTP;
using System.Threading;
using LogNut;

namespace K_FrameUpdate.Jobs
{
    class FtpPollJob : FtpJob
    {
        /// <summary>
        /// PollForFile sleeps this long before every directory listing, so even a file that is
        /// already present is first seen after half a second.
        /// </summary>
        private const int POLLING_TIME_MS = 500;

        private string _path;
        private string _filename;
        private string _progressString;
        private string _resultString;

        public FtpPollJob(
            string hostname,
            int phase,
            string path,
            string filename,
            string progressString,
            string resultString,
            Action<BaseJob> enqueueResult
        ) : base(hostname, phase, enqueueResult)
        {
            InitAction(PollForFile);
            _path = path;
            _filename = filename;
            _progressString = progressString;
            _resultString = resultString;
        }

        private void PollForFile(object _state)
        {
            LogManager.Log(ToString());

            try
            {
                Connect();
                while (!Result)
                {
                    Thread.Sleep(POLLING_TIME_MS);
                    foreach(FtpListItem item in Client.GetListing(_path))
                    {
                        // Compares each listing entry against the full remote path built from
                        // _path and _filename; for example, "/data" and "ready.txt" give
                        // "/data/ready.txt".
                        if(item.FullName == $"{_path}/{_filename}")
                        {
                            Result = true;
                            break;
                        }
                    }
                    LogNut.LogManager.Log($"Checked for {_path}/{_filename} again: {Result}");
                }
                LogNut.LogManager.Log($"{_path}/{_filename} found!");
                Disconnect();
                Result = true;
            }
            catch (Exception e)
            {
                // Any failure while connecting or listing is logged and the client is
                // disconnected, and Result keeps the value it had before the failure.
                LogNut.LogManager.LogException($"{ToString()}:\n\t{e.ToString()}", e);
                Disconnect();
            }
        }

        public override string ToString()
        {
            // When AttemptsRemaining is 2, the text leaves out the attempt number; otherwise it
            // shows MAX_RETRY_ATTEMPTS minus AttemptsRemaining.
            if (AttemptsRemaining == 2)
            {
                return $"Checking for file on {Hostname}: {_path}/{_filename}";
            }
            else
            {
                return $"Checking for file on {Hostname}, attempt {MAX_RETRY_ATTEMPTS - AttemptsRemaining}): {_path}/{_filename}";
            }
        }

        public override string ResultString()
        {
            return _resultString;
        }
    }
}
