using System;
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
    /* ======================================================================== */

    public class ExternalIF : DeviceBase
    {
        public ExternalIF(string Name, E_DID DID)
            : base(Name, DID)
        {
        }

        //_extIf Name=device.RemAuxPanelType DID=4726 PID=4712 Target=SOURCE Instance=0
        public IProperty RemAuxPanelType { get { return State[(E_PID)4712]; } }
        //_extIf Name=device.RemAuxPanelNam DID=4726 PID=4713 Target=SOURCE Instance=0
        public IProperty RemAuxPanelNam { get { return State[(E_PID)4713]; } }
        //_extIf Name=device.RemAuxPanelID DID=4726 PID=4714 Target=SOURCE Instance=0
        public IProperty RemAuxPanelID { get { return State[(E_PID)4714]; } }
        //_extIf Name=device.RemAuxIPAddr DID=4726 PID=4717 Target=SOURCE Instance=0
        public IProperty RemAuxIPAddr { get { return State[(E_PID)4717]; } }
        //_extIf Name=device.RemDestinationType DID=4726 PID=4715 Target=SOURCE Instance=0
        public IProperty RemDestinationType { get { return State[(E_PID)4715]; } }
        //_extIf Name=device.RemAuxPanelOnline DID=4726 PID=4716 Target=SOURCE Instance=0
        public IProperty RemAuxPanelOnline { get { return State[(E_PID)4716]; } }
        //_extIf Name=device.CtrlSurfaceNumber DID=4352 PID=4512 Target=SOURCE Instance=0
        public IProperty CtrlSurfaceNumber { get { return State[(E_PID)4512]; } }
        //_extIf Name=device.RemAuxConfigured DID=4726 PID=4718 Target=SOURCE Instance=0
        public IProperty RemAuxConfigured { get { return State[(E_PID)4718]; } }
        //_extIf Name=device.VtrIfProtocol DID=4720 PID=4680 Target=SOURCE Instance=0
        public IProperty VtrIfProtocol { get { return State[(E_PID)4680]; } }
        //_extIf Name=device.DveType DID=4666 PID=4626 Target=SOURCE Instance=0
        public IProperty DveType { get { return State[(E_PID)4626]; } }
        //_extIf Name=device.MachineControl DID=4958 PID=4918 Target=SOURCE Instance=0
        public IProperty MachineControl { get { return State[(E_PID)4918]; } }
        //_extIf Name=device.DeviceName DID=4665 PID=4625 Target=SOURCE Instance=0
        public IProperty DeviceName { get { return State[(E_PID)4625]; } }
    }


    /* ======================================================================== */

    public class ExtDevSrcMachine : DeviceBase
    {
        public ExtDevSrcMachine(string Name, E_DID DID)
            : base(Name, DID)
        {
        }
        //_extdev Name=device.ClipStoreOutputLineRate DID=6993 PID=7053 Target=SOURCE Instance=0
        public IProperty ClipStoreOutputLineRate { get { return State[(E_PID)7053]; } }
        //_extdev Name=device.ClipStoreAspectRatioConversion DID=6993 PID=7054 Target=SOURCE Instance=0
        public IProperty ClipStoreAspectRatioConversion { get { return State[(E_PID)7054]; } }
        //_extdev Name=device.ClipStoreStillMode DID=6993 PID=7055 Target=SOURCE Instance=0
        public IProperty ClipStoreStillMode { get { return State[(E_PID)7055]; } }
        //_extdev Name=device.ClipStoreBarsToneEnable DID=6993 PID=7056 Target=SOURCE Instance=0
        public IProperty ClipStoreBarsToneEnable { get { return State[(E_PID)7056]; } }
        //_extdev Name=device.ClipStoreLineOffset DID=6993 PID=7057 Target=SOURCE Instance=0
        public IProperty ClipStoreLineOffset { get { return State[(E_PID)7057]; } }
        //_extdev Name=device.ClipStoreSampleOffset DID=6993 PID=7058 Target=SOURCE Instance=0
        public IProperty ClipStoreSampleOffset { get { return State[(E_PID)7058]; } }
        //_extdev Name=device.ClipStoreVITCLine1 DID=6993 PID=7059 Target=SOURCE Instance=0
        public IProperty ClipStoreVITCLine1 { get { return State[(E_PID)7059]; } }
        //_extdev Name=device.ClipStoreVITCLine2 DID=6993 PID=7060 Target=SOURCE Instance=0
        public IProperty ClipStoreVITCLine2 { get { return State[(E_PID)7060]; } }
    }

    /* ======================================================================== */

    public class FileIO : DeviceBase
    {
        public FileIO(string Name, E_DID DID)
            : base(Name, DID)
        {
            try
            {
                (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnWhatSuiteAmIChanged);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Cached file and disk status belongs to one suite, so every suite change clears the state
        /// so that values are read again.
        /// </summary>
        void OnWhatSuiteAmIChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                this.State.Reset();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        //_fileio Name=device.SystemConfigDiskStatus DID=4607 PID=4539 Target=SOURCE Instance=0

        public IProperty SystemConfigDiskStatus { get { return State[(E_PID)4539]; } }
        //_fileio Name=device.UserConfigDiskStatus DID=4607 PID=4540 Target=SOURCE Instance=0
        public IProperty UserConfigDiskStatus { get { return State[(E_PID)4540]; } }
        //_fileio Name=device.SuiteConfigDiskStatus DID=4607 PID=4541 Target=SOURCE Instance=0
        public IProperty SuiteConfigDiskStatus { get { return State[(E_PID)4541]; } }
        //_fileio Name=device.EMemDiskStatus DID=4607 PID=4542 Target=SOURCE Instance=0
        public IProperty EMemDiskStatus { get { return State[(E_PID)4542]; } }
        //_fileio Name=device.RemoteIPAddress DID=4607 PID=4590 Target=SOURCE Instance=0
        public IProperty RemoteIPAddress { get { return State[(E_PID)4590]; } }
        //_fileio Name=device.EdpmDiskStatus DID=4607 PID=4534 Target=SOURCE Instance=0
        public IProperty EdpmDiskStatus { get { return State[(E_PID)4534]; } }
        //_fileio Name=device.SourceMemDiskStatus DID=4607 PID=4543 Target=SOURCE Instance=0
        public IProperty SourceMemDiskStatus { get { return State[(E_PID)4543]; } }
        //_fileio Name=device.RMemDiskStatus DID=4607 PID=4544 Target=SOURCE Instance=0
        public IProperty RMemDiskStatus { get { return State[(E_PID)4544]; } }
        //_fileio Name=device.EventListDiskStatus DID=4607 PID=4545 Target=SOURCE Instance=0
        public IProperty EventListDiskStatus { get { return State[(E_PID)4545]; } }
        //_fileio Name=device.UserTransitionsDiskStatus DID=4607 PID=4540 Target=SOURCE Instance=0
        public IProperty UserTransitionsDiskStatus { get { return State[(E_PID)4540]; } }
        //_fileio Name=device.UserRemoteAusDiskStatus DID=4607 PID=6070 Target=SOURCE Instance=0
        public IProperty UserRemoteAusDiskStatus { get { return State[(E_PID)6070]; } }
        //_fileio Name=device.MacroDiskStatus DID=4607 PID=6072 Target=SOURCE Instance=0
        public IProperty MacroDiskStatus { get { return State[(E_PID)6072]; } } 
        //_fileio Name=device.PanelConfigDiskStatus DID=4607 PID=6076 Target=SOURCE Instance=0
        public IProperty PanelConfigDiskStatus { get { return State[(E_PID)6076]; } }
        //_fileio Name=device.CMemDiskStatus DID=4607 PID=6078 Target=SOURCE Instance=0
        public IProperty CMemDiskStatus { get { return State[(E_PID)6078]; } }
        //_fileio Name=device.SourceRulesDiskStatus DID=4607 PID=6079 Target=SOURCE Instance=0
        public IProperty SourceRulesDiskStatus { get { return State[(E_PID)6079]; } }
        //_fileio Name=device.SourceTableDiskStatus DID=4607 PID=6092 Target=SOURCE Instance=0
        public IProperty SourceTableDiskStatus { get { return State[(E_PID)6092]; } }
        //_fileio Name=device.DiskStatusMessage DID=4607 PID=4538 Target=SOURCE Instance=0
        public IProperty DiskStatusMessage { get { return State[(E_PID)4538]; } }
        
      


        //_fileio Name=device.SwitchedPreview DID=4143 PID=4182 Target=SOURCE Instance=0
        public IProperty SwitchedPreview { get { return State[(E_PID)4182]; } }
        //_fileio Name=device.PreviewPrimary DID=4143 PID=4183 Target=SOURCE Instance=0
        public IProperty PreviewPrimary { get { return State[(E_PID)4183]; } }
        //_fileio Name=device.IsBusHeld DID=4143 PID=4159 Target=SOURCE Instance=0
        // Yes, this is actually part of THIS device, not the Bus Hold device.
        public IProperty IsBusHeld { get { return State[(E_PID)4159]; } }
        //_fileio Name=device.IsPreviewPrimaryActive DID=4143 PID=4184 Target=SOURCE Instance=0
        public IProperty IsPreviewPrimaryActive { get { return State[(E_PID)4184]; } }

        /******************************* MESSAGE SENDING *******************************/
        //	Message Name=cpl.save.int.int DID=4607 PID=8192
        public void Save(eFileTypes fileType, string fileName)
        {
            try
            {
                // The fixed 0x20 and device value 1 are sent with the file type. Transport
                // failures are only logged, so the caller gets no error.
                CplClient.CPLProvider.Instance.Save(System.Convert.ToInt16(fileType), 0x20, 0x00000001, 0x00000000, fileName, 0);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        //	Message Name=cpl.save.int.uint DID=4607 PID=8193
        public void Save(eFileTypes fileType, uint device, string fileName)
        {
            try
            {
                // Same as the plain save, except the caller supplies the device value instead of
                // the fixed 1.
                CplClient.CPLProvider.Instance.Save(System.Convert.ToInt16(fileType), 0x20, device, 0x00000000, fileName, 0);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        //	Message Name=cpl.saveReg.byte3.ushort DID=4607 PID=8210
        public void SaveReg(eFileTypes fileType, ushort regFileFlag, string fileName, ushort beginReg, ushort endReg)
        {
            try
            {
                // The register range beginReg to endReg is passed as given; no check is made here
                // that begin is not after end.
                CplClient.CPLProvider.Instance.SaveReg(System.Convert.ToInt16(fileType), regFileFlag, 0x00000000, 0x00000000, fileName, 0x00000001, beginReg, endReg, 0);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        //	Message Name=cpl.load.int.int DID=4607 PID=8208
        public void Load(eFileTypes fileType, string fileName)
        {
            try
            {
                // This load sends 0 in the place where the device-based overloads send 0x20.
                CplClient.CPLProvider.Instance.Load(System.Convert.ToInt16(fileType), 0, 0x00000001, 0x00000000, fileName, 0);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        //	Message Name=cpl.load.int.ushortuint DID=4607 PID=8196
        public void Load(eFileTypes fileType, ushort fileSections, string fileName)
        {
            try
            {
                // The caller's fileSections value goes in the place the plain load sets to 0.
                CplClient.CPLProvider.Instance.Load(System.Convert.ToInt16(fileType), fileSections, 0x00000001, 0x00000000, fileName, 0);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        //	Message Name=cpl.load.int.uint DID=4607 PID=8194
        public void Load(eFileTypes fileType, uint device, string fileName)
        {
            try
            {
                // Uses the same 0x20 and device layout as the device-based save.
                CplClient.CPLProvider.Instance.Load(System.Convert.ToInt16(fileType), 0x20, device, 0x00000000, fileName, 0);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        //	Message Name=cpl.loadReg.byte3.shortushortushort DID=4607 PID=8209
        public void LoadReg(eFileTypes fileType, ushort regFileFlag, string fileName, ushort beginReg, ushort endReg, short offsetReg)
        {
            try
            {
                // offsetReg is signed, so loaded registers can be shifted in either direction from
                // where they were saved.
                CplClient.CPLProvider.Instance.LoadReg(System.Convert.ToInt16(fileType), regFileFlag, 0x00000000, 0x00000000, fileName, 0x00000001, beginReg, endReg, offsetReg, 0);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
    }
}
