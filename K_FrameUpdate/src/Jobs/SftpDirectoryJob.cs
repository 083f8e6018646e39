/*
 * Ensures a remote directory exists. If it already did, the files matching a pattern are removed
 * with rm -f through a nested SSH job. BaseJob.Run retries CleanDir while Result stays false.
 */
using System;

using LogNut;

namespace K_FrameUpdate.Jobs
{
    public class SftpDirectoryJob : SftpJob
    {
        string _dir;
        string _filePattern;

        public override long Size
        {
            // A fixed size of 1 gives this job a high OrderValue in its phase, so it runs after
            // larger jobs of that phase.
            get { return 1; }
        }

        public SftpDirectoryJob(string hostname, int phase, string dir, string filePattern, Action<BaseJob> enqueueResult) :
            base(hostname, phase, enqueueResult) {
            InitAction(CleanDir);
            this._dir = dir;
            this._filePattern = filePattern;
        }

        public void CleanDir(object _state)
        {
            LogManager.Log(ToString());
            try
            {
                Connect();

                if (Client.Exists(_dir))
                {
                    // Listing the directory throws if its contents can't be read,
                    // the exception is caught below
                    var list = Client.ListDirectory(_dir);

                    LogManager.Log(String.Format(@"Removing file(s) {0}/{1}", _dir, _filePattern));

                    // The nested job's callback does nothing, so it is not counted among the
                    // updater's results. Its outcome becomes this job's Result.
                    SshJob sshJob = new SshJob(Hostname, Phase, String.Format(@"rm -f {0}/{1}", _dir, _filePattern), null, (BaseJob _) => { });
                    sshJob.Run(null);
                    Result = sshJob.Result;
                }
                else
                {
                    LogManager.Log(String.Format(@"Creating directory {0}", _dir));
                    
                    Client.CreateDirectory(_dir);
                    Result = true;
                }

                Disconnect();
            }
            catch (Renci.SshNet.Common.SshException exception)
            {
                // An SSH error whose message is exactly "Failure" counts as success. Any other
                // SshException sets Result false.
                Result = exception.Message == "Failure";

                LogManager.LogError(String.Format(@"{0}:\n\t{1}", ToString(), exception.ToString()));
                Disconnect();
            }
        }

        public override string ResultString()
        {
            return String.Format(@"Cleaned file(s): {0}/{1}", _dir, _filePattern);
        }
        
    }
}
