/*
 * Checks and changes whether folders can be written, using both the NTFS access rules on a folder
 * and the WMI security settings of Windows shares, and creates and shares folders.
 * CreateSharedFolderIfNo drives the usual sequence. It creates missing folder levels with
 * CreateFolderRecursively and grants Everyone full control through MakeFolderSecurityWritable when
 * IsFolderSecuritySetWritable says no. It then shares the folder through ShareManager, unless
 * IsParentFoldersSharedWritable finds the folder or an ancestor already shared with write access
 * for Everyone. The static scope field holds one WMI connection to the local root\cimv2 namespace;
 * GetManagementScope creates it on first use and IsShareFolderWritable reuses it. Errors are
 * mostly logged and read as "not writable".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using LogNut;
using CsLib;
using System.Security.AccessControl;
using System.Security.Principal;


namespace MMS_Master.CustomControls
{
    public class FolderSystemHelper
    {
        /// <summary>
        /// Access-right bits of a Windows access mask, named so that Enum.Format can turn a share's
        /// AccessMask into comma-separated names. Every write-type right here has "WRITE" in its
        /// name, which is what IsShareFolderWritable searches for. A mask of 0x1200A9 formats only
        /// to read, execute, READ_CONTROL and SYNCHRONIZE names, so it is not writable. A mask of
        /// 0x1F01FF includes FILE_WRITE_DATA, so it is writable.
        /// </summary>
        [Flags]
        enum Mask : uint
        {
            FILE_READ_DATA = 0x00000001, // or FILE_LIST_DIRECTORY
            FILE_WRITE_DATA = 0x00000002, // or FILE_ADD_FILE
            FILE_APPEND_DATA = 0x00000004, // or FILE_ADD_SUBDIRECTORY
            FILE_READ_EA = 0x00000008,
            FILE_WRITE_EA = 0x00000010,
            FILE_EXECUTE = 0x00000020, // or FILE_TRAVERSE
            FILE_DELETE_CHILD = 0x00000040,
            FILE_READ_ATTRIBUTES = 0x00000080,
            FILE_WRITE_ATTRIBUTES = 0x00000100,
            DELETE = 0x00010000,
            READ_CONTROL = 0x00020000,
            WRITE_DAC = 0x00040000,
            WRITE_OWNER = 0x00080000,
            SYNCHRONIZE = 0x00100000,
            ACCESS_SYSTEM_SECURITY = 0x01000000,
            MAXIMUM_ALLOWED = 0x02000000,
            GENERIC_ALL = 0x10000000,
            GENERIC_EXECUTE = 0x20000000,
            GENERIC_WRITE = 0x40000000,
            GENERIC_READ = 0x80000000
        }

        /// <summary>
        /// Determines is specified path is writable according checking architecture
        /// </summary>
        public static bool IsFolderSecuritySetWritable(string folderPath)
        {
            try
            {
                // Folders on mapped network drives are reported writable without reading any
                // rules. GetRootName returns an empty string for a path that does not exist, and
                // that matches no drive, so missing paths reach the existence check below and give
                // false.
                string drive = GetRootName(folderPath);
                if (IsNetworkDrive(drive))
                {
                    return true;
                }
                else if (folderPath == string.Empty || !Directory.Exists(folderPath))
                {
                    return false;
                }

                FileSecurity fileSecurity = File.GetAccessControl(folderPath);
                // Explicit and inherited rules are both read, with identities translated to
                // account names so they can be compared as text.
                AuthorizationRuleCollection rules = fileSecurity.GetAccessRules(true, true, typeof(NTAccount));

                // Only rules on the "Everyone" or "BUILTIN\Administrators" principal are checked, in order:
                // 1. A Deny rule on Write, Modify or ReadAndExecute makes the folder NOT writable
                // 2. An Allow rule with Write or FullControl makes the folder WRITABLE

                foreach (FileSystemAccessRule rule in rules)
                {
                    // Rules are visited in the order the collection returns them. The first rule
                    // for either principal that names a tested right decides the result. Rules for
                    // other accounts, and rules whose rights list none of the tested names, are
                    // skipped.
                    if (rule.IdentityReference.Value == "Everyone" || rule.IdentityReference.Value == @"BUILTIN\Administrators")
                    {
                        if (rule.AccessControlType == AccessControlType.Deny)
                        {
                            // FileSystemRights is a flags enum, so its text is a comma-separated
                            // list of names such as "Write, Synchronize". Splitting and trimming
                            // lets each name be compared whole.
                            string[] permissions = rule.FileSystemRights.ToString().Split(',');
                            foreach (string permission in permissions)
                            {
                                if (permission.Trim() == "Write" || permission.Trim() == "Modify" || permission.Trim() == "ReadAndExecute")
                                {
                                    return false;
                                }
                            }
                        }
                        else if (rule.AccessControlType == AccessControlType.Allow)
                        {
                            string[] permissions = rule.FileSystemRights.ToString().Split(',');
                            foreach (string permission in permissions)
                            {
                                if (permission.Trim() == "Write" || permission.Trim() == "FullControl")
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                // If no rule for Everyone or Administrators decides, the folder counts as not
                // writable.
                return false;
            }
            catch (Exception ex)
            {
                // Any failure while reading the rules is logged and answered with false.
                LogManager.LogException("folderPath=" + StringLib.AsNonNullString(folderPath), ex);
            }
            return false;
        }

        /// <summary>
        /// Gets or sets the ManagementScope object in order to get access permission. (System.Management.ManagementScope).
        /// </summary>
        static ManagementScope scope;

        /// <summary>
        /// Retrieves ManagementScope object to get access permission (System.Management.ManagementScope).
        /// </summary>
        /// <returns>ManagementScope.</returns>
        public static ManagementScope GetManagementScope()
        {
            // "." names the local computer in a WMI path, giving \\.\root\cimv2.
            string machineName = ".";

            ConnectionOptions connection = new ConnectionOptions();
            connection.Impersonation = ImpersonationLevel.Impersonate;
            connection.EnablePrivileges = true;

            // Connects only once. Later calls return the cached scope, so the connection options
            // built above take effect only on the first call.
            if (scope == null)
            {
                scope = new ManagementScope("\\\\" + machineName + "\\root\\cimv2", connection);
                scope.Connect();
            }

            return scope;
        }

        /// <summary>
        /// Determines if computer shared folder is writable.
        /// </summary>
        /// <param name="folderPath">A string containing folder path</param>
        /// <returns>True if folder is writable. Otherwise false</returns>
        public static bool IsShareFolderWritable(string folderPath)
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher();
            try
            {
                // Win32_LogicalShareSecuritySetting describes share-level permissions: its Name is
                // the share name, and its GetSecurityDescriptor method returns the share's own
                // access list, separate from the NTFS rules checked elsewhere.
                ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_LogicalShareSecuritySetting");

                searcher = new ManagementObjectSearcher(scope, query);
                // Locking on the type object serializes share queries across all threads that call
                // this method, including the on-demand creation of scope below.
                lock (typeof(FolderSystemHelper))
                {
                    string[] folders = folderPath.Split('\\');
                    string folderName = folders[folders.Length - 1];

                    if (scope == null)
                    {
                        GetManagementScope();
                    }
                    using (ManagementObjectCollection queryCollection = searcher.Get())
                    {
                        foreach (ManagementObject m in queryCollection)
                        {
                            using (ManagementObject managementObject = m)
                            {
                                string name = m["Name"].ToString(); //Brings back Logical Share Name
                                // The share name is mapped back to its local folder. The
                                // comparison below is exact and case-sensitive, so folderPath must
                                // match that local path character for character.
                                string path = ShareManager.GetShareLocalPath(name);

                                if (folderPath == path)
                                {
                                    InvokeMethodOptions inParam = new InvokeMethodOptions();
                                    // No input parameters are passed. The output's Descriptor
                                    // property holds a security descriptor whose DACL is an array
                                    // of access entries, each with a Trustee and an AccessMask.
                                    using (ManagementBaseObject outParams = m.InvokeMethod("GetSecurityDescriptor", null, inParam))
                                    {
                                        using (ManagementBaseObject win32SecurityDescriptor = outParams["Descriptor"] as ManagementBaseObject)
                                        {
                                            ManagementBaseObject[] discretionaryAcl = win32SecurityDescriptor["DACL"] as ManagementBaseObject[];
                                            foreach (ManagementBaseObject trustee in discretionaryAcl)
                                            {
                                                ManagementBaseObject accesser = trustee["Trustee"] as ManagementBaseObject;
                                                try
                                                {
                                                    string d = (string)accesser["Domain"];
                                                    string accessName = (string)accesser["Name"];
                                                    // Only entries whose trustee is named "Everyone"
                                                    // count, and the first such entry carrying a
                                                    // WRITE-named bit makes the share writable at once.
                                                    if (accessName == "Everyone")
                                                    {
                                                        uint m1 = (uint)trustee["AccessMask"];
                                                        // Formatting the mask as flag names lets one
                                                        // substring test find any of the write rights listed
                                                        // in Mask.
                                                        string access_mask_string = Enum.Format(typeof(Mask), m1, "g"); //enum to string
                                                        if (access_mask_string.Contains("WRITE"))
                                                        {
                                                            return true;
                                                        }
                                                    }
                                                }
                                                finally
                                                {
                                                    // Each access entry and its trustee are disposed
                                                    // once examined, including when the method returns
                                                    // early from inside the try.
                                                    trustee.Dispose();
                                                    accesser.Dispose();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException("folderPath=" + StringLib.AsNonNullString(folderPath), ex);
            }
            finally
            {
                // searcher is disposed on every exit, including the returns from inside the loops.
                searcher.Dispose();
            }
            // Reached when no share maps to folderPath, when Everyone has no write bit on the
            // matching share, or when an exception was logged.
            return false;
        }

        /// <summary>
        /// Only the first access rule whose account name equals the current Windows user, compared
        /// case-insensitively, decides the result. Rules granted through groups are not matched,
        /// and if no rule names the user the result is false. The rule must be Allow and contain
        /// every requested bit: asking for Read | Write against a rule granting Modify passes,
        /// because Modify includes both. Exceptions are not caught and reach the caller.
        /// </summary>
        public static bool CheckReadWriteAccess(string filePath, FileSystemRights fileSystemRights)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            string currentUserName = WindowsIdentity.GetCurrent().Name.ToUpper();

            foreach (FileSystemAccessRule rule in fileInfo.GetAccessControl().GetAccessRules(true, true, typeof(NTAccount)))
            {
                if (currentUserName == rule.IdentityReference.Value.ToUpper())
                {
                    return rule.AccessControlType == AccessControlType.Allow && (fileSystemRights == (rule.FileSystemRights & fileSystemRights));
                }
            }

            return false;
        }

        /// <summary>
        /// Makes folder security writable
        /// </summary>
        public static void MakeFolderSecurityWritable(string path)
        {
            try
            {
                // A new DirectorySecurity starts empty, so writing it replaces the folder's
                // explicit rules with the two below rather than adding to them.
                DirectoryInfo dInf = new DirectoryInfo(path);
                DirectorySecurity dSecurity = new DirectorySecurity();
                //User access to the folder
                dSecurity.SetAccessRule(new FileSystemAccessRule(new NTAccount("Everyone"), FileSystemRights.FullControl, InheritanceFlags.None, PropagationFlags.None, AccessControlType.Allow));
                //User access to the subfolders, 
                dSecurity.AddAccessRule(new FileSystemAccessRule(new NTAccount("Everyone"), FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow));
                // Protects the rules so that rules inherited from parent folders stop applying to
                // this folder. Preserving inheritance has nothing to copy in a fresh security
                // object.
                dSecurity.SetAccessRuleProtection(true, true);
                //apply the rights
                dInf.SetAccessControl(dSecurity);
            }
            catch (Exception ex)
            {
                // Failures are only logged, so callers get no sign that the permissions were left
                // unchanged.
                LogManager.LogException("path=" + StringLib.AsNonNullString(path), ex);
            }
        }

        /// <summary>
        /// Makes sure a folder exists, has Everyone full-control rules, and is reachable through a
        /// writable share. The folder must exist before its rules can be read or set. Sharing is
        /// skipped when the folder or any ancestor is already a share that Everyone can write.
        /// </summary>
        public static void CreateSharedFolderIfNo(string path)
        {
            try
            {
                string[] folders = path.Split('\\');
                // The last path segment serves as the share name.
                string folderName = folders[folders.Length - 1];
                if (!Directory.Exists(path))
                {
                    CreateFolderRecursively(path);
                }

                if (!IsFolderSecuritySetWritable(path))
                {
                    MakeFolderSecurityWritable(path);
                }

                if (!IsParentFoldersSharedWritable(path))
                {
                    if (!ShareManager.IsASharedFolder(path))
                    {
                        // A share name that is already taken gets the lowest free numeric suffix:
                        // if "Clips" and "Clips1" are in use, the folder is shared as "Clips2".
                        if (ShareManager.IsSharedNameUsed(folderName))
                        {
                            int number = 1;
                            string tempFolderName = folderName + number;
                            while (ShareManager.IsSharedNameUsed(tempFolderName))
                            {
                                number++;
                                tempFolderName = folderName + number;
                            }
                            folderName = tempFolderName;
                        }
                        ShareManager.ShareFolder(path, folderName, string.Empty);
                    }
                    else
                    {
                        // A folder that is already shared keeps its share and only has its
                        // permissions changed, using the last path segment as the name.
                        ShareManager.ChangeSharingPermission(path, folderName, string.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in any step, including one thrown by CreateFolderRecursively, is
                // logged, and the remaining steps are skipped.
                LogManager.LogException("path=" + StringLib.AsNonNullString(path), ex);
            }
        }

        /// <summary>
        /// Builds each prefix of the path from the drive down and asks IsShareFolderWritable about
        /// each one that exists, so the folder itself is checked too. For "D:\Media\Clips", the
        /// drive "D:" is skipped, then "D:\Media" and "D:\Media\Clips" are tested. The result is
        /// true if any of them is a share Everyone can write, and the loop keeps running after a
        /// match.
        /// </summary>
        public static bool IsParentFoldersSharedWritable(string path)
        {
            bool isWritable = false;

            string[] folders = path.Split('\\');
            string thisFolder = folders[folders.Length - 1];

            // Keeps everything up to and including the colon before ":\", for example "D:" from
            // "D:\Media", so the path is expected to start with a drive letter.
            string drive = path.Remove(path.IndexOf(@":\") + 1);
            string tempPath = "";
            foreach (string folderName in folders)
            {
                // The drive segment is appended without a separator, and every later segment is
                // prefixed with a backslash, rebuilding "D:\Media" one level at a time.
                if (folderName.Contains(@":"))
                {
                    tempPath += folderName;
                }
                else
                {
                    tempPath = tempPath + @"\" + folderName;
                }
                if (tempPath != drive)
                {
                    if (Directory.Exists(tempPath))
                    {
                        if (IsShareFolderWritable(tempPath))
                        {
                            isWritable = true;
                        }
                    }
                }
            }

            return isWritable;
        }

        /// <summary>
        /// Create folder recursively in specified path 
        /// </summary>
        public static void CreateFolderRecursively(string path)
        {
            // Walks the same prefixes as IsParentFoldersSharedWritable and creates each missing
            // level. Exceptions are not caught here and pass to the caller.
            string[] folders = path.Split('\\');
            string drive = path.Remove(path.IndexOf(@":\") + 1);
            string tempPath = "";
            foreach (string folderName in folders)
            {
                if (folderName.Contains(@":"))
                {
                    tempPath += folderName;
                }
                else
                {
                    tempPath = tempPath + @"\" + folderName;
                }
                if (tempPath != drive)
                {
                    if (!Directory.Exists(tempPath))
                    {
                        Directory.CreateDirectory(tempPath);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the root drive name
        /// </summary>
        /// <param name="path">Path of the current drive</param>
        /// <returns>Root drive name</returns>
        public static string GetRootName(string path)
        {
            // Returns the root, such as "C:\", for an existing folder or file, and an empty string
            // for anything else; IsRemovableDrive and IsNetworkDrive never match the empty string.
            string result = string.Empty;
            if (Directory.Exists(path))
            {
                DirectoryInfo Inf = new DirectoryInfo(path);
                result = Inf.Root.Name;
            }
            else if (File.Exists(path))
            {
                FileInfo info = new FileInfo(path);
                DirectoryInfo d = info.Directory;
                result = d.Root.Name;
            }
            return result;
        }

        /// <summary>
        /// Determines is drive is removable
        /// </summary>
        /// <param name="rootName">Drive path</param>
        /// <returns>True if drive is removable, otherwise false</returns>
        public static bool IsRemovableDrive(string rootName)
        {
            // DriveInfo.Name has the form "C:\", so rootName must include the trailing backslash,
            // as GetRootName returns it.
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo di in drives)
            {
                if (di.Name == rootName)
                {
                    if (di.DriveType == DriveType.Removable)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Determines is drive is a networ drive
        /// </summary>
        /// <param name="rootName">Drive path</param>
        /// <returns>True if drive is a network drive, otherwise false</returns>
        public static bool IsNetworkDrive(string rootName)
        {
            // Uses the same exact name match as IsRemovableDrive. IsFolderSecuritySetWritable
            // relies on this result to skip reading access rules on network drives.
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo di in drives)
            {
                if (di.Name == rootName)
                {
                    if (di.DriveType == DriveType.Network)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
