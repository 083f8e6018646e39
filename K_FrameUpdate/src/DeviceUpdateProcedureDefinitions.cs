/*
 * DeviceUpdateProcedureDefinitions.cs specify all Devices and explains how to update them.
 */
using System;
using System.Collections.Generic;

using CsNetworkDeviceAgent;
using K_FrameUpdate.Jobs;
using K_FrameUpdate.Jobs.JobDescriptions;

namespace K_FrameUpdate 
{ 
    /// <summary>
    /// Builds the fixed table of update procedures, one per device class id, which
    /// DeviceUpdateProcedure turns into its lookup dictionary when that type is first used.
    /// </summary>
    public class DeviceUpdateProcedureDefinitions
    {
        // Update known models
        public static List<DeviceUpdateProcedure> KnownModels
        {
            // Each class id must appear here only once, because InitKnownModels adds them with
            // Dictionary.Add, and that throws on a duplicate key.
            get { return _knownModels; }
        }

        private static string FRAME_FILES_PATH = AppDomain.CurrentDomain.BaseDirectory + "../Frame Hardware";

        /// <summary>
        /// Frames pass a folder name under Frame Hardware and an executable code name, and panels
        /// pass the tar image to send. Each entry is a new procedure object, so no two class ids
        /// share a job list.
        /// </summary>
        private static List<DeviceUpdateProcedure> _knownModels = new List<DeviceUpdateProcedure>
            {
                K_Frame_Generic_UpdateProcedure(EClassId.Imagestore_1RU_8, "Imagestore", "IseApp"),

                K_Frame_Generic_UpdateProcedure(EClassId.K_Frame_Tornado_1RU_full, "K-Frame", "Enchilada"),
                K_Frame_Generic_UpdateProcedure(EClassId.K_Frame_Tornado_2RU_full, "K-Frame", "Enchilada"),
                K_Frame_Generic_UpdateProcedure(EClassId.K_Frame_Tornado_1RU_compact, "K-Frame", "Enchilada"),
                K_Frame_Generic_UpdateProcedure(EClassId.K_Frame_Tornado_2RU_compact, "K-Frame", "Enchilada"),

                K_Frame_GenericWithARM_UpdateProcedure(EClassId.GV_Frame_K_X, "CYLAREX K-Frame X", "Mustang"),
                K_Frame_GenericWithARM_UpdateProcedure(EClassId.GV_K_Frame_XP_Compact, "CYLAREX K-Frame XP Compact", "Salsa"),
                K_Frame_GenericWithARM_UpdateProcedure(EClassId.GV_K_Frame_XP_Standard, "CYLAREX K-Frame XP Standard", "Salsa"),

                K_Frame_Generic_UpdateProcedure(EClassId.K_Frame_S_TheRock, "K-Frame S-series", "Schooner"),
                K_Frame_Generic_UpdateProcedure(EClassId.K_Frame_S_TheRiddler, "K-Frame S-series", "Schooner"),

                K_Frame_GenericWithARM_UpdateProcedure(EClassId.K_Frame_V_TheFlash, "K-Frame V-series", "Slapshot"),

                Panel_UpdateProcedure(EClassId.TakoPanel, "TakoPanel.tar"),
                Panel_UpdateProcedure(EClassId.TakoPanelRev2, "TakoPanel_rev2.tar"),
                Panel_UpdateProcedure(EClassId.KayennePanel, "KayennePanel.tar"),
                Panel_UpdateProcedure(EClassId.KayennePanelRev2, "KayennePanel_rev2.tar"),
                Panel_UpdateProcedure(EClassId.KayennePanelRev3, "KayennePanel_rev3.tar")
        };

        /// <summary>
        /// Phase numbers set the run order. Reorder sorts all enumerated jobs by phase, then larger
        /// files first within a phase, whatever their position in the list. The gaps at 3, 5, 7 and
        /// 9 leave room for other procedures to slot jobs in.
        /// </summary>
        public static DeviceUpdateProcedure K_Frame_Generic_UpdateProcedure(EClassId classId, string frameName, string codeNameExecutable)
        {
            // With frameName "K-Frame", the executable and Version file come from BaseDirectory +
            // ..\Frame Hardware\K-Frame and the FPGA images come from its FPGA subfolder. HTML and
            // OS are shared by every frame.
            string enchiladaLocation = AppDomain.CurrentDomain.BaseDirectory + @"..\Frame Hardware\" + frameName;
            string fpgaLocation = AppDomain.CurrentDomain.BaseDirectory + @"..\Frame Hardware\" + frameName + @"\FPGA";
            string htmlLocation = AppDomain.CurrentDomain.BaseDirectory + @"..\Frame Hardware\HTML";
            string osLocation = AppDomain.CurrentDomain.BaseDirectory + @"..\Frame Hardware\OS";

            var desc = new DeviceUpdateProcedure(classId);
            // The console message and killFrame come first, so the application is stopped before
            // the OS image and its files are replaced. chmod comes last, so it covers the files
            // copied into /app. If any description enumerates no jobs, EnumerateJobs returns null
            // for the whole device.
            desc.JobDescriptions = new List<IEnumerateJobs>
                        {
                            new SshCommand(1, "echo \"K-Frame Installer has been invoked to update Frame. Stopping Application...\" > /dev/console",
                                null),
                            new SshCommand(2, "source /etc/cmds.sh && getControllerGlobalVars && killFrame > /dev/console",
                                String.Format("Stopping {0} application", frameName)),
                            new FrameOsUpdate(4, osLocation, "/app", "rootfs.tar"),
                            new SftpTransfer(6, enchiladaLocation, "/app", String.Format("{0}.out", codeNameExecutable)),
                            new SftpTransfer(8, enchiladaLocation, "/app", @"Version"),
                            new SftpTransfer(10, fpgaLocation, @"/app/FPGA", @"*"),
                            new SftpTransfer(11, htmlLocation, @"/app/HTML", @"*"),
                            new SshCommand(12, "chmod -R 777 /app",
                                "Setting application and all associated files in /app 776 access")
                        };
            return desc;
        }

        /// <summary>
        /// Reuses the generic frame procedure and adds one transfer of the ARMSW folder to
        /// /app/ARMSW.
        /// </summary>
        public static DeviceUpdateProcedure K_Frame_GenericWithARM_UpdateProcedure(EClassId classId, string specificpath, string codeNameExecutable)
        {
            string armSQuadron = AppDomain.CurrentDomain.BaseDirectory + @"..\Frame Hardware\ARMSW";
            var models = K_Frame_Generic_UpdateProcedure(classId, specificpath, codeNameExecutable);
            // Add appends to the end of the list, but Reorder places phase 9 after the Version
            // file (8) and before the FPGA copy (10).
            models.Add(new SftpTransfer(9, armSQuadron, @"/app/ARMSW", @"*"));
            return models;
        }

        /// <summary>
        /// Panel images come from BaseDirectory + ..\Panel. Only KayennePanelRev3 is updated over
        /// SFTP and SSH, and every other panel class id is updated over FTP and Telnet.
        /// </summary>
        public static DeviceUpdateProcedure Panel_UpdateProcedure(EClassId classId, string tarFileName)
        {
            string fileLocation = AppDomain.CurrentDomain.BaseDirectory + @"..\Panel";

            string panelDestination, systemupdate_filename;
            DeviceUpdateProcedure desc = new DeviceUpdateProcedure(classId);
            // These steps only upload the script and tar file and chmod them. Updater's reboot
            // step later restarts this class id over SSH, once all its jobs succeeded.
            if (classId == EClassId.KayennePanelRev3) {
                // Kayenne Panel SSH SftpTransfer
                panelDestination = @"/app";
                systemupdate_filename = "systemupdate.sh";
                desc.JobDescriptions = new List<IEnumerateJobs>
                    {
                        new SftpTransfer                (1, fileLocation, panelDestination, systemupdate_filename),
                        new SftpTransfer                (2, fileLocation, panelDestination, tarFileName),
                        new SshCommand                  (3, String.Format(@"chmod 777 {0}/{1}", panelDestination, systemupdate_filename), "Prepared Panel Update Script"),
                        // some earlier versions of systemupdate.sh do not make an attempt to chmod the rootfs tar file
                        // need to do it here just in case then... otherwise tar file install will fail
                        new SshCommand                  (4, String.Format(@"chmod 777 {0}/{1}", panelDestination, tarFileName), "Prepared Panel Update Tar File")
                    };
            } else 
            {
                //Non-Kayenne Panel Telent/FTP procedure
                panelDestination = @"/tmp/NetconfigUpd";
                systemupdate_filename = "UpdatePanel.sh";
                // The update directory is emptied first, so stale files are not picked up. The
                // script is started with nohup in the background, so the Telnet command can
                // return. FtpPoll gets the same directory and the name updatecomplete as the last
                // phase.
                desc.JobDescriptions = new List<IEnumerateJobs>
                    {
                        new TelnetCommand               (1, String.Format(@"rm -f {0}/*", panelDestination), "Cleaning update directory", ""),
                        new FtpTransfer                 (2, fileLocation, systemupdate_filename, panelDestination),
                        new FtpTransfer                 (3, fileLocation, tarFileName, panelDestination),
                        new TelnetCommand               (4, String.Format(@"chmod +x {0}/{1}", panelDestination, systemupdate_filename), "Prepared Panel update script"),
                        new TelnetCommand               (5, String.Format(@"nohup {0}/{1} &", panelDestination, systemupdate_filename), "Started Panel update script.."),
                        new FtpPoll                     (6, panelDestination, "updatecomplete", "Waiting for update to install...", "Update finished installing.")
                    };
            }

            return desc;
        }
    }
}
