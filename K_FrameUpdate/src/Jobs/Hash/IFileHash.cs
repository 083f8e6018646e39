using System;
using System.IO;
using System.Security.Cryptography;

namespace K_FrameUpdate.Jobs.Hash
{
    /// <summary>
    /// Checksum of a file here and the command that prints the device copy's checksum in the form
    /// "hash  path", as md5sum prints it.
    /// </summary>
    public interface IFileHash
    {
        string OriginHash(string filePath);
        string PanelHashCommand(string destFilePath);
    }

    public class Md5FileHash : IFileHash
    {
        public string OriginHash(string filePath)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(filePath))
            {
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
            }
        }

        public string PanelHashCommand(string destFilePath)
        {
            return $"md5sum {destFilePath}";
        }
    }
}
