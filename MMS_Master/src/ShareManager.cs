using System;
using System.IO;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Management;
using SharedEnums;

namespace MMS_Master
{
    public class ShareManager
    {
        [Flags]
        public enum AccessMasks : uint //check microsoft ADS_RIGHTS_ENUM enumeration
        {
            ADS_RIGHT_DELETE = (uint)0x10000,
            // MessageId: ADS_RIGHT_READ_CONTROL
            // MessageText:
            //  The right to read the information in the object's security descriptor, not including the information in the SACL.
            ADS_RIGHT_READ_CONTROL = (uint)0x20000,
            // MessageId: ADS_RIGHT_WRITE_DAC
            // MessageText:
            //  The right to modify the DACL in the object's security descriptor.
            ADS_RIGHT_WRITE_DAC = (uint)0x40000,
            // MessageId: ADS_RIGHT_WRITE_OWNER
            // MessageText:
            //  The right to change the owner in the object's security descriptor.
            ADS_RIGHT_WRITE_OWNER = (uint)0x80000,
            // MessageId: ADS_RIGHT_SYNCHRONIZE
            // MessageText:
            //  The right to use the object for synchronization. This enables a thread
            //  to try to acquire a lock on the object until it succeeds. Only a thread
            //  waiting for a mutex object can acquire a lock. This access is
            //  intended for components that must be synchronized often during execution.

            ADS_RIGHT_SYNCHRONIZE = (uint)0x100000,
            // MessageId: ADS_RIGHT_ACCESS_SYSTEM_SECURITY
            // MessageText:
            //  The right to get or set the SACL in an object's security descriptor.

            ADS_RIGHT_ACCESS_SYSTEM_SECURITY = (uint)0x1000000,
            // MessageId: ADS_RIGHT_GENERIC_READ
            // MessageText:
            //  Generic read access.  This maps onto ADS_RIGHT_READ_PROP_BINARY |
            //  ADS_RIGHT_LIST | ADS_RIGHT_READ_CONTROL

            ADS_RIGHT_GENERIC_READ = (uint)0x80000000,
            // MessageId: ADS_RIGHT_GENERIC_WRITE
            // MessageText:
            //  Generic write access.  This maps onto ADS_RIGHT_WRITE_PROP_BINARY |
            //  ADS_RIGHT_READ_CONTROL | ADS_RIGHT_SELF

            ADS_RIGHT_GENERIC_WRITE = (uint)0x40000000,
            // MessageId: ADS_RIGHT_GENERIC_EXECUTE
            // MessageText:
            //  Generic execute access.  This maps onto ADS_RIGHT_LIST |
            //  ADS_RIGHT_READ_CONTROL

            ADS_RIGHT_GENERIC_EXECUTE = (uint)0x20000000,
            // MessageId: ADS_RIGHT_GENERIC_ALL
            // MessageText:
            //  Generic all access for DS object.  This maps onto ADS_RIGHT_CREATE_CHILD |
            //  ADS_RIGHT_DELETE_CHILD | ADS_RIGHT_DELETE_TREE |
            //  ADS_RIGHT_LIST_OBJECT | ADS_RIGHT_READ_PROPERTY |
            //  ADS_RIGHT_WRITE_PROPERTY | ADS_RIGHT_CONTROL_ACCESS |
            //  ADS_RIGHT_SELF | DELETE | READ_CONTROL | WRITE_DAC |
            //  WRITE_OWNER

            ADS_RIGHT_GENERIC_ALL = (uint)0x10000000,
            //  DS-specific rights
            // MessageId: ADS_RIGHT_DS_CREATE_CHILD
            // MessageText:
            //  The right to create children of the object.

            ADS_RIGHT_DS_CREATE_CHILD = (uint)0x1,
            // MessageId: ADS_RIGHT_DS_DELETE_CHILD
            // MessageText:
            //  The right to delete children of the object.

            ADS_RIGHT_DS_DELETE_CHILD = (uint)0x2,
            // MessageId: ADS_RIGHT_ACTRL_DS_LIST
            // MessageText:
            //  The right to list children of this object.

            ADS_RIGHT_ACTRL_DS_LIST = (uint)0x4,
            // MessageId: ADS_RIGHT_DS_SELF
            // MessageText:
            //  The right to perform an operation controlled by a validated write
            //  access right.

            ADS_RIGHT_DS_SELF = (uint)0x8,
            // MessageId: ADS_RIGHT_DS_READ_PROP
            // MessageText:
            //  The right to read properties of the object.

            ADS_RIGHT_DS_READ_PROP = (uint)0x10,
            // MessageId: ADS_RIGHT_DS_WRITE_PROP
            // MessageText:
            //  The right to write properties of the object.

            ADS_RIGHT_DS_WRITE_PROP = (uint)0x20,
            // MessageId: ADS_RIGHT_DS_DELETE_TREE
            // MessageText:
            //  The right to delete a tree of an object.

            ADS_RIGHT_DS_DELETE_TREE = (uint)0x40,
            // MessageId: ADS_RIGHT_DS_LIST_OBJECT
            // MessageText:
            //  The right to list a particular object.

            ADS_RIGHT_DS_LIST_OBJECT = (uint)0x80,
            // MessageId: ADS_RIGHT_DS_CONTROL_ACCESS
            // MessageText:
            //  The right to perform an operation controlled by an extended access right.

            ADS_RIGHT_DS_CONTROL_ACCESS = (uint)0x100,
        }

        [Flags]
        public enum AceType : int
        {
            ADS_ACETYPE_ACCESS_ALLOWED = 0,
            ADS_ACETYPE_ACCESS_DENIED = 0x1,
            ADS_ACETYPE_SYSTEM_AUDIT = 0x2,
            ADS_ACETYPE_ACCESS_ALLOWED_OBJECT = 0x5,
            ADS_ACETYPE_ACCESS_DENIED_OBJECT = 0x6,
            ADS_ACETYPE_SYSTEM_AUDIT_OBJECT = 0x7,
            ADS_ACETYPE_SYSTEM_ALARM_OBJECT = 0x8,
            ADS_ACETYPE_ACCESS_ALLOWED_CALLBACK = 0x9,
            ADS_ACETYPE_ACCESS_DENIED_CALLBACK = 0xA,
            ADS_ACETYPE_ACCESS_ALLOWED_CALLBACK_OBJECT = 0xB,
            ADS_ACETYPE_ACCESS_DENIED_CALLBACK_OBJECT = 0xC,
            ADS_ACETYPE_SYSTEM_AUDIT_CALLBACK = 0xD,
            ADS_ACETYPE_SYSTEM_ALARM_CALLBACK = 0xE,
            ADS_ACETYPE_SYSTEM_AUDIT_CALLBACK_OBJECT = 0xF,
            ADS_ACETYPE_SYSTEM_ALARM_CALLBACK_OBJECT = 0x10
        }

        [Flags]
        public enum AceFlags : int
        {
            ADS_ACEFLAG_INHERIT_ACE = 0x2,
            ADS_ACEFLAG_NO_PROPAGATE_INHERIT_ACE = 0x4,
            ADS_ACEFLAG_INHERIT_ONLY_ACE = 0x8,
            ADS_ACEFLAG_INHERITED_ACE = 0x10,
            ADS_ACEFLAG_VALID_INHERIT_FLAGS = 0x1F,
            ADS_ACEFLAG_SUCCESSFUL_ACCESS = 0x40,
            ADS_ACEFLAG_FAILED_ACCESS = 0x80
        }

        [DllImport("Netapi32.dll")]
        public extern static
        int NetShareAdd([MarshalAs(UnmanagedType.LPWStr)] String servername,
            int level, ref byte buf, ref int parm_err);

        [DllImport("Netapi32.dll", SetLastError = true)]
        public static extern int NetShareDel([MarshalAs(UnmanagedType.LPWStr)] string servername,
        [MarshalAs(UnmanagedType.LPWStr)] string sharename,
        int reserved);

        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        protected struct SHARE_INFO_2
        {

            [MarshalAs(UnmanagedType.LPWStr)]
            public string NetName;

            public ShareType ShareType;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string Remark;

            public SharePermission Permissions;

            public int MaxUsers;

            public int CurrentUsers;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string Path;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string Password;

        }

        [DllImport("Netapi32", CharSet = CharSet.Auto)]
        static extern int NetShareGetInfo([MarshalAs(UnmanagedType.LPWStr)] string servername,
            [MarshalAs(UnmanagedType.LPWStr)] string netname,
            int level,
            ref IntPtr bufptr);

        public static bool IsWinXP()
        {
            return (PlatformID.Win32NT == Environment.OSVersion.Platform) && (Environment.OSVersion.Version.Major < 6);
        }

        public static bool IsAudioSupported()
        {
            eFrameVideoMode videoMode = eFrameVideoMode.NonRecord;
            bool result = true;
            object property = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;

            if (property != null)
                videoMode = (eFrameVideoMode)Enum.Parse(typeof(eFrameVideoMode), property.ToString());
    
            switch (videoMode)
            {
                case eFrameVideoMode.NonRecord:
                case eFrameVideoMode.AirMix_OSD:
                    result = true;
                    break;

                case eFrameVideoMode.PixelFive_16_9_720_SDI:
                case eFrameVideoMode.PixelFive_16_9_720_Component:
                    result = true;
                    break;

                case eFrameVideoMode.PixelFive_16_9_1080_SDI:
                case eFrameVideoMode.PixelFive_16_9_1080_Wrap_SDI:

                case eFrameVideoMode.PixelFive_16_9_1080_Component:
                case eFrameVideoMode.PixelFive_16_9_1080_Wrap_Component:

                case eFrameVideoMode.PixelFive_4_3_720PT3_SDI:
                case eFrameVideoMode.PixelFive_4_3_720PT3V2_SDI:
                case eFrameVideoMode.PixelFive_4_3_720PT3_Component:
                case eFrameVideoMode.PixelFive_4_3_720PT3V2_Component:
                    result = true;
                    break;

                case eFrameVideoMode.PixelFive_16_9_720_Analog:
                case eFrameVideoMode.PixelFive_4_3_720PT3_Analog:
                case eFrameVideoMode.SD_CX_Component: 
                    result = true;
                    break;

                case eFrameVideoMode.IRT_16_9_720_lb_SDI:
                case eFrameVideoMode.IRT_16_9_720_SD_SDI:
                case eFrameVideoMode.IRT_16_9_1080_lb_SDI:
                    result = true;
                    break;
            }

            return result;
        }

        #region Share Settings
        public static ShareDrive CreateShare(string server, string path, string shareName, string shareDesc)
        {
            SHARE_INFO_2 info = new SHARE_INFO_2();
            info.NetName = shareName;
            info.ShareType = ShareType.Disk;
            info.Remark = shareDesc;
            info.Permissions = 0; //type mask for:  FILE_READ_DATA(1), FILE_WRITE_DATA(2), FILE_CREATE_PIPE_INSTANCE(4), FILE_READ_ATTRIBUTES(8), FILE_WRITE_ATTRIBUTES(0x100)
            info.MaxUsers = -1;
            info.CurrentUsers = 0;
            info.Path = path;
            info.Password = null;

            byte[] buf = new byte[Marshal.SizeOf(info)];
            GCHandle h = GCHandle.Alloc(buf, GCHandleType.Pinned);
            Marshal.StructureToPtr(info, h.AddrOfPinnedObject(), false);
            int i = 0;
            int res = NetShareAdd(server, 2, ref buf[0], ref i);
            h.Free();
            switch (res)
            {
                case 0:
                    return new ShareDrive(server,info.NetName, info.Path, info.ShareType, info.Remark);

                case 5:
                    throw new Exception("CreateShare() Failed: Access denied");
                case 124:
                    throw new Exception("CreateShare() Failed: Invalid level");
                case 123:
                    throw new Exception("CreateShare() Failed: Invalid name");
                case 87:
                    throw new Exception("CreateShare() Failed: Invalid parameter");
                case 2118:
                    throw new Exception("CreateShare() Failed: This Share Name is already used");
                case 2117:
                    throw new Exception("CreateShare() Failed: This Path has already been shared");

                default: throw new Exception("CreateShare() Failed: A System error has occurred, Error Code: " + res.ToString());
            }

        }

        public static void DeleteShare(string server, string shareName)
        {
            int res = NetShareDel(server, shareName, 0); //Note reserved must be 0
            switch (res)
            {
                case 0:
                    MMS_Window_Model.GetInstance().StaticMessage = "Share is deleted successfuly";
                    return;

                case 87:
                    throw new Exception("CreateShare() Failed: Invalid parameter");
                case 8:
                    throw new Exception("CreateShare() Failed: Not enough memory");
                case 2310:
                    throw new Exception("CreateShare() Failed: Net Name not found");

                default: throw new Exception("CreateShare() Failed: A System error has occurred, Error Code: " + res.ToString());
            }
        }

        public static string GetShareLocalPath(string shareName)
        {
            string local = null;
            IntPtr pBuf = IntPtr.Zero;
            const int lvl = 2;
            int res = NetShareGetInfo(null, shareName, lvl, ref pBuf);
            if (res == 0)
                local = ((SHARE_INFO_2)Marshal.PtrToStructure(pBuf, typeof(SHARE_INFO_2))).Path.ToString();

            return local;


        }

        public static bool IsSharedNameUsed(string shareName)
        {
            IntPtr pBuf = IntPtr.Zero;
            const int lvl = 2;
            int res = NetShareGetInfo(null, shareName, lvl, ref pBuf);
            if (res == 2310)
                return false;

            if (res == 0)
                return true;

            throw new Exception("IsSharedNameUsed() Failed. Error type: " + res.ToString());

        }

        #endregion

        #region Folder sharing

        public static bool IsASharedFolder(string path)
        {
            bool isASharedFolder = false;
            foreach (var item in ShareManagerModel.Instance.ShareDriveList)
            {
                if (item.Path == path)
                    isASharedFolder = true;
            }
            return isASharedFolder;
        }

        public static void ShareFolder(string path, string name, string description)
        {
            //Find SID first
            NTAccount f = new NTAccount("Everyone");
            SecurityIdentifier s = (SecurityIdentifier)f.Translate(typeof(SecurityIdentifier));
            byte[] someByteArray = new byte[s.BinaryLength];
            s.GetBinaryForm(someByteArray, 0);

            //Now create a Win32_Trustee for helpdesks
            ManagementObject help_trustee = new ManagementClass(new ManagementPath("Win32_Trustee"), null);
            help_trustee["Domain"] = "CORP";
            help_trustee["Name"] = "HelpDesks";
            help_trustee["SID"] = someByteArray;

            //Now create a Win32_Trustee for Domain Admins
            ManagementObject admin_trustee = new ManagementClass(new ManagementPath("Win32_Trustee"), null);
            admin_trustee["Domain"] = "CORP";
            admin_trustee["Name"] = "Domain Admins";
            admin_trustee["SID"] = someByteArray;

            //Create an ACE for the help_trustee
            ManagementObject help_trustee_ace = new ManagementClass(new ManagementPath("Win32_Ace"), null);
            help_trustee_ace["AccessMask"] = AccessMasks.ADS_RIGHT_GENERIC_ALL;
            help_trustee_ace["AceFlags"] = AceFlags.ADS_ACEFLAG_INHERIT_ACE;
            help_trustee_ace["AceType"] = AceType.ADS_ACETYPE_ACCESS_ALLOWED;
            help_trustee_ace["Trustee"] = admin_trustee;

            //Create an ACE for the admin_trustee
            ManagementObject admin_trustee_ace = new ManagementClass(new ManagementPath("Win32_Ace"), null);
            admin_trustee_ace["AccessMask"] = AccessMasks.ADS_RIGHT_GENERIC_ALL;
            admin_trustee_ace["AceFlags"] = AceFlags.ADS_ACEFLAG_INHERIT_ACE;
            admin_trustee_ace["AceType"] = AceType.ADS_ACETYPE_ACCESS_ALLOWED;
            admin_trustee_ace["Trustee"] = help_trustee;

            //Creat a security descriptor
            ManagementObject descriptor = new ManagementClass(new ManagementPath("Win32_SecurityDescriptor"), null);
            descriptor["ControlFlags"] = 0x4; //SE_DACL_PRESENT
            descriptor["DACL"] = new object[] { admin_trustee_ace, help_trustee_ace };

            //Share path with security descriptor
            ManagementClass Win32Share = new ManagementClass("Win32_Share");
            ManagementBaseObject InParams = Win32Share.GetMethodParameters("Create");
            InParams["Access"] = descriptor;
            InParams["Description"] = description;
            InParams["Name"] = name;
            InParams["Path"] = path;
            InParams["Type"] = 0x0; // Disk Drive

            ManagementBaseObject OutParams = Win32Share.InvokeMethod("Create", InParams, null);

            if ((uint)OutParams.Properties["ReturnValue"].Value != 0)
            {
                throw new Exception("Unable to share directory.");
            }
        }

        public static void ChangeSharingPermission(string path, string name, string description)
        {
            //Find SID first
            NTAccount f = new NTAccount("Everyone");
            SecurityIdentifier s = (SecurityIdentifier)f.Translate(typeof(SecurityIdentifier));
            byte[] someByteArray = new byte[s.BinaryLength];
            s.GetBinaryForm(someByteArray, 0);

            //Now create a Win32_Trustee for helpdesks
            ManagementObject help_trustee = new ManagementClass(new ManagementPath("Win32_Trustee"), null);
            help_trustee["Domain"] = "CORP";
            help_trustee["Name"] = "HelpDesks";
            help_trustee["SID"] = someByteArray;

            //Now create a Win32_Trustee for Domain Admins
            ManagementObject admin_trustee = new ManagementClass(new ManagementPath("Win32_Trustee"), null);
            admin_trustee["Domain"] = "CORP";
            admin_trustee["Name"] = "Domain Admins";
            admin_trustee["SID"] = someByteArray;

            //Create an ACE for the help_trustee
            ManagementObject help_trustee_ace = new ManagementClass(new ManagementPath("Win32_Ace"), null);
            help_trustee_ace["AccessMask"] = AccessMasks.ADS_RIGHT_GENERIC_ALL;
            help_trustee_ace["AceFlags"] = AceFlags.ADS_ACEFLAG_INHERIT_ACE;
            help_trustee_ace["AceType"] = AceType.ADS_ACETYPE_ACCESS_ALLOWED;
            help_trustee_ace["Trustee"] = admin_trustee;

            //Create an ACE for the admin_trustee
            ManagementObject admin_trustee_ace = new ManagementClass(new ManagementPath("Win32_Ace"), null);
            admin_trustee_ace["AccessMask"] = AccessMasks.ADS_RIGHT_GENERIC_ALL;
            admin_trustee_ace["AceFlags"] = AceFlags.ADS_ACEFLAG_INHERIT_ACE;
            admin_trustee_ace["AceType"] = AceType.ADS_ACETYPE_ACCESS_ALLOWED;
            admin_trustee_ace["Trustee"] = help_trustee;

            //Creat a security descriptor
            ManagementObject descriptor = new ManagementClass(new ManagementPath("Win32_SecurityDescriptor"), null);
            descriptor["ControlFlags"] = 0x4; //SE_DACL_PRESENT
            descriptor["DACL"] = new object[] { help_trustee_ace, admin_trustee_ace };

            //Share path with security descriptor
            string escapedName = (name ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
            ManagementObject Win32Share = new ManagementObject("root\\CIMV2", "Win32_Share.Name='" + escapedName + "'", null);
            object error = Win32Share.InvokeMethod("SetShareInfo", new object[] { int.MaxValue, description, descriptor });

            if ((uint)error != 0)
            {
                throw new Exception("Unable to change sharing permission.");
            }
        }

        #endregion
    }
}
