/*
 * Uploads a local file to a host over FTP, then checks the copy by running a hash command on the
 * host through a TelnetJob. The constructor builds the local path, records the file size, computes
 * the origin hash up front and registers Transfer as the job's action. Transfer connects, uploads
 * with overwrite and disconnects. It then compares the host's hash output with the origin hash,
 * and the final Result comes from that comparison.
 */
using System;
using FluentFTP;
using LogNut;
using System.Security.Cryptography;

namespace K_FrameUpdate.Jobs
{
    class FtpTransferJob : FtpJob
    {
        const bool VERIFY_RESULT_HASH = true;
        public string FilePath { get; private set; }
        public string DestFilePath { get; private set; }
        public override long Size { get { return _size; } protected set { _size = value; } }
        private long _size;
        /// <summary>
        /// This field is static, so each new instance replaces the hash strategy that every
        /// FtpTransferJob uses.
        /// </summary>
        private static Hash.IFileHash _hash;
        private string _fileHash;

        public FtpTransferJob(
            string hostname,
            int phase,
            string originPath,
            string fileName,
            string destFilePath,
            Hash.IFileHash hash,
            Action<BaseJob> enqueueResult
        ) : base(hostname, phase, enqueueResult)
        {
            InitAction(Transfer);
            // Joins the parts with a backslash; for example, "out" and "a.bin" give "out\a.bin".
            FilePath = $"{originPath}\\{fileName}";
            DestFilePath = destFilePath;
            _hash = hash;
            Size = FileSize.Get(FilePath);
            _fileHash = _hash.OriginHash(FilePath);
        }

        public void Transfer(object _state)
        {
            LogManager.Log(ToString());

            try
            {
                Connect();
                // The final true asks FluentFTP to create any missing remote directories, and
                // Result is true only when the status is Success.
                Result = Client.UploadFile(FilePath, DestFilePath, FtpRemoteExists.Overwrite, true) == FtpStatus.Success;
                LogManager.Log($"Finished uploading {DestFilePath} to {Hostname}");
                Disconnect();
            } catch (Exception e)
            {
                LogManager.LogException($"({Hostname}){ToString()}:\n\t{e.ToString()}", e);
                Disconnect();
            }

            // Compare hashes
            string hashCmd = _hash.PanelHashCommand(DestFilePath);
            // The expected output is the origin hash, two spaces, then the destination path. The
            // enqueue callback does nothing, so this inner job reports only through its Result.
            TelnetJob job = new TelnetJob(Hostname, Phase, hashCmd, "", $"{_fileHash}  {DestFilePath}", (BaseJob loopBreaker) => { return; });
            job.Run(null);
            // Replaces the upload status with the outcome of the hash check, and this step runs
            // even when the upload threw.
            Result = job.Result;
        }

        public override string ToString()
        {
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
