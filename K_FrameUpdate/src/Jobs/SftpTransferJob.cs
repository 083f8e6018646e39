/*
 * Uploads a single file to the device. The constructor builds the local path with "\\" and the
 * device path with "/", and records the local size for the log texts. Transfer then connects
 * through the base class's Connect and Client, streams the file up with overwrite on, and
 * disconnects. Result is set only when the upload returns without an exception.
 */
using System;
using System.IO;
using LogNut;

namespace K_FrameUpdate.Jobs
{
    /// <summary>
    /// Uploads one local file over SFTP, replacing the device's copy.
    /// </summary>
    public class SftpTransferJob : SftpJob
    {
        public string FilePath { get; private set; }
        public string DestFilePath { get; private set; }

        public SftpTransferJob(string hostname, int phase, string originPath, string fileName, string destPath, Action<BaseJob> enqueueResult)
            : base(hostname, phase, enqueueResult)
        {
            InitAction(Transfer);
            FilePath = $"{originPath}\\{fileName}";
            DestFilePath = $"{destPath}/{fileName}";
            // The size is read when the job is built, not when it runs.
            Size = FileSize.Get(FilePath);
        }

        public void Transfer(object _state)
        {
            LogManager.Log(ToString());

            try
            {
                Connect();
                using (FileStream stream = File.OpenRead(FilePath))
                {
                    Client.UploadFile(stream, DestFilePath, true);
                }
                // Set only after UploadFile returns, so an exception leaves Result as it was.
                Result = true;
                LogManager.Log($"Finished uploading {DestFilePath} to {Hostname}");
                Disconnect();
            }
            catch (Exception e)
            {
                LogManager.LogException($"({Hostname}){ToString()}:\n\t{e.ToString()}", e);
                // Disconnect is called on failure as well as on success.
                Disconnect();
            }
        }

        public override string ToString()
        {
            // An AttemptsRemaining of 2 gives the plain text; any other value adds the attempt
            // number MAX_RETRY_ATTEMPTS - AttemptsRemaining.
            if (AttemptsRemaining == 2)
            {
                return $"Transfer file ({Hostname})({FileSize.Format(Size)}): {FilePath} -> {DestFilePath}";
            }
            else
            {
                return $"Transfer file ({Hostname})({FileSize.Format(Size)}, attempt {MAX_RETRY_ATTEMPTS - AttemptsRemaining}): {FilePath} -> {DestFilePath}";
            }
        }

        public override string ResultString()
        {
            return $"Transferred {FileSize.Format(Size)} file: {DestFilePath} to {Hostname}";
        }
    }
}
