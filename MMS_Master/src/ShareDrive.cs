using System;
using System.Collections.Generic;
using System.Management;

namespace MMS_Master
{
    /// <summary>
    /// A folder this machine shares on the network.
    /// </summary>
    public class ShareDrive
    {
        public ShareDrive(string server, string shareName, string path, ShareType shareType, string remark)
        {
            this.Server = server;
            this.ShareName = shareName;
            this.Path = path;
            this.ShareType = shareType;
            this.Remark = remark;
        }

        /// <summary>
        /// The machine that shares the folder; null for this one.
        /// </summary>
        public string Server { get; private set; }

        public string ShareName { get; private set; }

        /// <summary>
        /// The local path of the shared folder.
        /// </summary>
        public string Path { get; private set; }

        public ShareType ShareType { get; private set; }

        public string Remark { get; private set; }
    }

    /// <summary>
    /// The shares of this machine, read afresh on each use.
    /// </summary>
    public static class UNCConverter
    {
        /// <summary>
        /// Every share this machine has now.
        /// </summary>
        public static List<ShareDrive> ShareDriveList
        {
            get
            {
                List<ShareDrive> shares = new List<ShareDrive>();
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Name, Path, Type, Description FROM Win32_Share"))
                {
                    foreach (ManagementObject share in searcher.Get())
                    {
                        shares.Add(new ShareDrive(null, Convert.ToString(share["Name"]), Convert.ToString(share["Path"]),
                            (ShareType)unchecked((int)Convert.ToUInt32(share["Type"])), Convert.ToString(share["Description"])));
                    }
                }
                return shares;
            }
        }
    }
}
