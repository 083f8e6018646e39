/*
 * Builds one ObservableCollection of EMemHolder device entries per E-Mem device kind and exposes
 * each collection through a getter. Subscribe runs one builder method per kind in a fixed
 * sequence. Most builders clear their collection, compute each device ID by adding a kind-specific
 * offset and an index-based spacing to baseDID, and add a named holder. Loop counts come from
 * Frame.Instance.ResourceModel or Frame.Instance.ImageStore, so those must be populated before the
 * constructor runs. Some kinds take their offset from CPLDeviceIdEncoder or CPLHelper instead of a
 * fixed constant, and EMemHolder wraps a DeviceBase and exposes two of its state entries.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using LogNut;
using SharedEnums;
using Devices;
using Devices.CplParameters;
using Devices.CPLClientDotNet;

namespace Devices
{
    /// <summary>
    /// Model of the E-Mem devices
    /// </summary>
    public class EMemPrefs : INotifyPropertyChanged
    {
        /// <summary>
        /// Common base for every generated device ID. Builders add an offset to it, so the result
        /// keeps 0x64 as its top byte as long as the added offset stays below 0x1000000.
        /// </summary>
        E_DID baseDID = (E_DID)0x64000000;
        
        /// <summary>
        /// One collection per device kind. Each is filled only by its own builder method and
        /// returned as the same instance by its getter, so anything bound to a getter sees later
        /// changes.
        /// </summary>
        ObservableCollection<EMemHolder> me = new ObservableCollection<EMemHolder>();
        ObservableCollection<EMemHolder> auxVVK = new ObservableCollection<EMemHolder>();
        ObservableCollection<EMemHolder> bkgdGen = new ObservableCollection<EMemHolder>();
        ObservableCollection<EMemHolder> macroMgr = new ObservableCollection<EMemHolder>();
        ObservableCollection<EMemHolder> machine = new ObservableCollection<EMemHolder>();
        ObservableCollection<EMemHolder> pBus = new ObservableCollection<EMemHolder>();
        ObservableCollection<EMemHolder> cue = new ObservableCollection<EMemHolder>();
        ObservableCollection<EMemHolder> gpiOutput = new ObservableCollection<EMemHolder>();
        ObservableCollection<EMemHolder> stillStoreOutput = new ObservableCollection<EMemHolder>();
        ObservableCollection<EMemHolder> matchDef = new ObservableCollection<EMemHolder>();
        ObservableCollection<EMemHolder> setDef = new ObservableCollection<EMemHolder>();
        ObservableCollection<EMemHolder> dve = new ObservableCollection<EMemHolder>();
        ObservableCollection<EMemHolder> routerSuite = new ObservableCollection<EMemHolder>();
        ObservableCollection<EMemHolder> eDPMExtLevelProxy = new ObservableCollection<EMemHolder>();
        ObservableCollection<EMemHolder> busLink = new ObservableCollection<EMemHolder>();
        ObservableCollection<EMemHolder> cameraSource = new ObservableCollection<EMemHolder>();

        /// <summary>
        /// Builds every collection at construction. An exception from any builder is logged and
        /// swallowed, so the object still exists, but every builder after the failing one in
        /// Subscribe's sequence leaves its collection empty.
        /// </summary>
        internal EMemPrefs(string Name)
        {
            try
            {
                Subscribe();
            }
            catch (Exception ex)
            {
            	LogManager.LogException(ex);
            }         
        }

        /// <summary>
        /// For subscribing to the E-Mem devices.
        /// </summary>
        public void Subscribe()
        {
            
          // The order only matters when a builder fails, because a throwing builder stops all the
          // ones after it. Builders that clear their collection first rebuild it from the current
          // counts when Subscribe is called again.
          subscribeToAuxVVK();
          subscribeToBkgdGen();
          subscribeToDVE();
          subscribeToGPIOutput();
          subscribeToMachine();
          subscribeToMacroMgr();
          subscribeToMatchDef();
          subscribeToME();
          subscribeToRouterSuite();
          subscribeToSetDef();
          InitializeToImageStoreOutput();
          subscribeToPBus();
          subscribeToCue();
          subscribeToEDPMExtLevelProxy();
          subscribeToBusLink();
          subscribeToCameraSource();
        }
       
        private void subscribeToGPIOutput()
        {
            gpiOutput.Clear();
            // GPI outputs are spaced one ID apart after an offset of 256. For index 2 the ID is
            // 0x64000000 + 0x3D0000 + 0x100 + 2 = 0x643D0102.
            int baseOffset = 0x3D0000;
            int multiDeviceOffset = 256;
            for (int index = 0; index < Frame.Instance.ResourceModel.NumberOfGPIOutput; index++)
            {
                E_DID did = (E_DID)((int)baseDID + (baseOffset + multiDeviceOffset + index));
                string name = string.Format("EMEM_GPIOut{0}", index);
                gpiOutput.Add(new EMemHolder(name, did));
            }
        }

        private void InitializeToImageStoreOutput()
        {
            stillStoreOutput.Clear();

            // Determine the starting DID of the Stillstore outputs.  Stillstore outputs DIDs are based off of the Enchilada's image store outputs.
            E_DID enchiladaImageStoreDID = (E_DID)CPLDeviceIdEncoder.Encode(eImageStoreChannelType.ENCHILADA, eImageStoreOutputType.PREVIEW, eEMemLevel.USER);
            // The encoded preview, user-level ID only supplies the offset; the per-output IDs are
            // computed in InitializeToEnchiladaImageStoreOuput.
            InitializeToEnchiladaImageStoreOuput(enchiladaImageStoreDID);
        }

        private void InitializeToEnchiladaImageStoreOuput(E_DID imageStoreDID)
        {
            // Integer division by 256 drops the encoded ID's low byte and moves the rest down
            // eight bits, giving an offset that is then added to baseDID.
            int baseOffset = (int)imageStoreDID / 256;
            int multiDeviceOffset = 256;
            // Outputs are numbered from 1. The switch maps outputs 1 to 10 onto offsets 17 to 26,
            // so output n gets n + 16. Any output above 10 keeps offsetIndex 0 and gets baseDID +
            // baseOffset + 256.
            for (int index = 1; index <= Frame.Instance.ImageStore.NumberOfImageStoreOutput; index++)
            {                             
                int offsetIndex = 0;
                switch (index)
                {
                    case 1:
                        offsetIndex = 17;
                        break;
                    case 2:
                        offsetIndex = 18;
                        break;
                    case 3:
                        offsetIndex = 19;
                        break;
                    case 4:
                        offsetIndex = 20;
                        break;
                    case 5:
                        offsetIndex = 21;
                        break;
                    case 6:
                        offsetIndex = 22;
                        break;
                    case 7:
                        offsetIndex = 23;
                        break;
                    case 8:
                        offsetIndex = 24;
                        break;
                    case 9:
                        offsetIndex = 25;
                        break;
                    case 10:
                        offsetIndex = 26;
                        break;
                }

                // For output 3, offsetIndex is 19, so the ID is baseDID + baseOffset + 256 + 19.
                E_DID did = (E_DID)((int)baseDID + (baseOffset + multiDeviceOffset + offsetIndex));
                string name = string.Format("EMEM_StillStoreOut{0}", index);
                stillStoreOutput.Add(new EMemHolder(name, did));
            }
        }
        
        private void subscribeToAuxVVK()
        {
            auxVVK.Clear();
            // Aux buses use the same spacing as GPI outputs: 256 plus the index. Aux bus 0 gets
            // 0x64000000 + 0x180000 + 0x100 = 0x64180100.
            int baseOffset = 0x180000;
            int multiDeviceOffset = 256;
            for (int index = 0; index < Frame.Instance.ResourceModel.NumberOfAuxBusses; index++)
            {
                E_DID did = (E_DID)((int)baseDID + (baseOffset + multiDeviceOffset + index));
                string name = string.Format("EMEM_AuxVVK{0}", index);
                auxVVK.Add(new EMemHolder(name, did));
            }
        }

        private void subscribeToMatchDef()
        {
            matchDef.Clear();
            // Encodes device 0 at SHOW level, then reinterprets that number as an
            // eSuiteProfileDeviceIDType and encodes it again to get the final ID. Enum.ToObject
            // does not check that the number is a defined member, so any encoded value passes
            // through.
            uint deviceID = CPLDeviceIdEncoder.Encode((eMatchDefEmem)0, eEMemLevel.SHOW);
            E_DID did = (E_DID)(int)CPLDeviceIdEncoder.Encode((eSuiteProfileDeviceIDType)Enum.ToObject(typeof(eSuiteProfileDeviceIDType), deviceID));
            string name = string.Format("EMEM_MatchDef");
            matchDef.Add(new EMemHolder(name, did));
        }

        private void subscribeToSetDef()
        {
            setDef.Clear();
            // Uses the same two-stage encoding as MatchDef, starting from set-definition device 0.
            // It produces a single entry.
            uint deviceID = CPLDeviceIdEncoder.Encode((eSetDefEmem)0, eEMemLevel.SHOW);
            E_DID did = (E_DID)(int)CPLDeviceIdEncoder.Encode((eSuiteProfileDeviceIDType)Enum.ToObject(typeof(eSuiteProfileDeviceIDType), deviceID));
            string name = string.Format("EMEM_SetDef");
            setDef.Add(new EMemHolder(name, did));
        }

        private void subscribeToME()
        {
            me.Clear();
            
            // M/Es use an offset of 16 rather than 256. ME 0 gets 0x64000000 + 0x20000 + 0x10 =
            // 0x64020010, and ME 1 gets 0x64020011.
            int baseOffset = 0x020000;
            int multiDeviceOffset = 16;
            for (int index = 0; index < Frame.Instance.ResourceModel.NumberOfMEID; index++)
            {
                E_DID did = (E_DID)((int)baseDID + (baseOffset + multiDeviceOffset + index ));
                string name = string.Format("EMEM_ME{0}", index);
                me.Add(new EMemHolder(name, did));   
            }
        }

        private void subscribeToDVE()
        {
            dve.Clear();
            // Always adds exactly two DVE entries, whatever the resource counts: 0x643F0010 and
            // 0x643F0011.
            int baseOffset = 0x3F0000;
            int multiDeviceOffset = 16;
            E_DID did = (E_DID)((int)baseDID + (baseOffset + multiDeviceOffset ));
            dve.Add(new EMemHolder("EMEM_DVE0", did));
            did = (E_DID)((int)baseDID + (baseOffset + multiDeviceOffset + 1));
            dve.Add(new EMemHolder("EMEM_DVE1", did));
        }

        private void subscribeToMachine()
        {   
            machine.Clear();
            int baseOffset = 0x3E0000;
            int offsetType = 0x02;
            // External devices are numbered from 1 and spaced 16 apart inside a block at 0x1000,
            // each with offsetType 2 added. Device 1 gets 0x64000000 + 0x3E0000 + 0x1000 + 0x10 +
            // 0x2 = 0x643E1012, and device 2 gets 0x643E1022.
            int multiDeviceOffset = 0x1000;
            for (int index = 1; index <= Frame.Instance.ResourceModel.NumberOfExtDevice; index++)
            {
                E_DID did = (E_DID)((int)baseDID + (baseOffset + multiDeviceOffset + (index * 16) + offsetType));
                string name = string.Format("EMEM_Machine{0}", index);
                machine.Add(new EMemHolder(name, did));
            }
        }

        private void subscribeToBkgdGen()
        {
            bkgdGen.Clear();
            int baseOffset = 0x130000;
            int multiDeviceOffset = 16;
            // Adds two fixed background generator entries, 0x64130010 and 0x64130011.
            E_DID did = (E_DID)((int)baseDID + (baseOffset + multiDeviceOffset + 0x0));
            bkgdGen.Add(new EMemHolder("EMEM_BkgdGen0", did));
            did = (E_DID)((int)baseDID + (baseOffset + multiDeviceOffset + 0x1));
            bkgdGen.Add(new EMemHolder("EMEM_BkgdGen1", did));
        }

        private void subscribeToRouterSuite()
        {
            // As with the still-store outputs, the encoded user-level ID divided by 256 becomes
            // the offset. A single entry 16 past that offset is added.
            int baseOffset = (int)CPLHelper.EncodeDIDRouterSuite(eEMemLevel.USER) / 256;
            int multiDeviceOffset = 16;
            int index = 0;
            E_DID did = (E_DID)((int)baseDID + (baseOffset + multiDeviceOffset + index ));
            routerSuite.Add(new EMemHolder("EMEM_RouterSuite", did));
        }

        private void subscribeToMacroMgr()
        {
            //Macro Manager
            int baseOffset = 0x770000;
            
            // Adds a single entry at 0x64000000 + 0x770000 + 0x1000 = 0x64771000.
            E_DID did = (E_DID)((int)baseDID + (baseOffset + 0x00 + 0x1000));
            macroMgr.Add(new EMemHolder("EMEM_MacroManager", did));
        }

        private void subscribeToPBus()
        {
            pBus.Clear();
            int baseOffset = 0x600000;
            int deviceOffset = 0x10;
            for (int index = 0; index < Frame.Instance.ResourceModel.NumberOfPBus; index++)
            {
                // Each P-Bus number is encoded at user level, and two fields of the result are
                // reused. Bits 12 to 15 select a block 0x1000 wide, and bits 0 to 3 are added
                // directly.
                uint encodePBus = CPLDeviceIdEncoder.Encode((ePBus2NumberType)index, eEMemLevel.USER);
                int nodeID = (Int32)((encodePBus & 0xf000) / 0x1000);
                int prefix = (Int32)(encodePBus & 0x00f);

                // For an encoded value whose bits 12 to 15 hold 3 and whose bits 0 to 3 hold 5,
                // the ID is 0x64000000 + 0x600000 + 0x10 + 5 + 0x3000 = 0x64603015.
                E_DID did = (E_DID)((int)baseDID + (baseOffset + deviceOffset + prefix + nodeID*0x1000));
                string name = string.Format("EMEM_PBus{0}", index);
                pBus.Add(new EMemHolder(name, did));
            }
        }

        private void subscribeToCue()
        {
            //Cue
            cue.Clear();
            // The negative constant is divided by 0x100 using C# integer division, which truncates
            // toward zero. It is then masked to its low 24 bits, so the offset is non-negative and
            // sits below baseDID's top byte.
            int baseOffset = -1912602624;
            baseOffset /= 0x100;
            baseOffset = baseOffset & 0x00FFFFFF;
            // Adds one entry per suite, spaced 0x100 apart and starting at offset 1. Every entry
            // gets the same name, EMEM_Cue, so only the DID tells the entries apart.
            for (int index = 0; index < Frame.Instance.ResourceModel.NumberOfSuites; index++)
            {
                E_DID did = (E_DID)((int)baseDID + (baseOffset + 0x1 + index * 0x100) );
                string name = string.Format("EMEM_Cue");
                cue.Add(new EMemHolder(name, did));
            }
        }

        /// <summary>
        /// Subscribes to the EDPM Ext Level Proxy
        /// </summary>
        private void subscribeToEDPMExtLevelProxy()
        {
            eDPMExtLevelProxy.Clear();
            int baseOffset = -6619136;
            // Masking to the low 24 bits turns the negative constant into a non-negative offset
            // below baseDID's top byte.
            baseOffset = baseOffset & 0x00FFFFFF;
            int multiDeviceOffset = 26;

            // The index runs from 0 through NumberOfEDPM inclusive, which gives NumberOfEDPM + 1
            // entries. Each entry is 0x100 apart from the next, starting 26 past the masked
            // offset.
            for (int index = 0; index <= Frame.Instance.ResourceModel.NumberOfEDPM; index++)
            {
                E_DID did = (E_DID)((int)baseDID + (baseOffset + multiDeviceOffset + index * 0x100));
                string name = string.Format("EMEM_EDPMExtLevelProxy{0}", index);
                eDPMExtLevelProxy.Add(new EMemHolder(name, did));
            }
        }

        /// <summary>
        /// Subscribes to the Bus Link
        /// </summary>
        private void subscribeToBusLink()
        {
          //BusLink
           busLink.Clear();
           int baseOffset = -6684672;
           // Uses the same low-24-bit masking as the other negative constants. The single entry
           // sits 0x100 past the result.
           baseOffset = baseOffset & 0x00FFFFFF;
           int multiDeviceOffset = 0x1 * 0x100;            
           E_DID did = (E_DID)((int)baseDID + (baseOffset + multiDeviceOffset));
           string name = string.Format("EMEM_BusLink");
           busLink.Add(new EMemHolder(name, did));
        }

        /// <summary>
        /// Subscribe to Camera Source
        /// </summary>
        private void subscribeToCameraSource()
        {
           cameraSource.Clear();
           int baseOffset = -6488064;
           // Masked the same way as the other negative constants. The single entry sits 16 past
           // the result.
           baseOffset = baseOffset & 0x00FFFFFF;
        
           E_DID did = (E_DID)((int)baseDID + (baseOffset + 16));
           string name = string.Format("EMEM_CameraSource");
           cameraSource.Add(new EMemHolder(name, did));
        }

        /// <summary>
        /// These getters expose the live collections. None of them raises PropertyChanged, because
        /// the instances are never replaced and ObservableCollection reports its own changes.
        /// </summary>
        public ObservableCollection<EMemHolder> ME
        {
            get { return me; }            
        }
        
        public ObservableCollection<EMemHolder> AuxVVK
        {
            get { return auxVVK; }
        }
        
        public ObservableCollection<EMemHolder> BkgGen
        {
            get { return bkgdGen; }
        }

        public ObservableCollection<EMemHolder> GPIOutput
        {
            get { return gpiOutput; }
        }

        public ObservableCollection<EMemHolder> StillStoreOutput
        {
            get { return stillStoreOutput; }
        }

        public ObservableCollection<EMemHolder> MatchDef
        {
            get { return matchDef; }
        }

        public ObservableCollection<EMemHolder> SetDef
        {
            get { return setDef; }
        }

        public ObservableCollection<EMemHolder> DVE
        {
            get { return dve; }
        }

        public ObservableCollection<EMemHolder> Machine
        {
            get { return machine; }
        }

        public ObservableCollection<EMemHolder> RouterSuite
        {
            get { return routerSuite; }
        }        

        public ObservableCollection<EMemHolder> MacroManager
        {
            get { return macroMgr; }
        }

        public ObservableCollection<EMemHolder> PBus
        {
            get { return pBus; }
        }

        public ObservableCollection<EMemHolder> Cue
        {
            get { return cue; }
        }

        /// <summary>
        /// Gets the EDPM Ext Level Proxy
        /// </summary>
        public ObservableCollection<EMemHolder> EDPMExtLevelProxy
        {
            get { return eDPMExtLevelProxy; }
        }

        /// <summary>
        /// Gets the Bus Links
        /// </summary>        
        public ObservableCollection<EMemHolder> BusLink
        {
            get { return busLink; }
        }

        /// <summary>
        /// Gets the Camera Source
        /// </summary>
        public ObservableCollection<EMemHolder> CameraSource
        {
            get { return cameraSource; }
        }

        #region INotifyPropertyChanged Members
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised while there are no subscribers.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion //INotifyPropertyChanged Members
    }

    /// <summary>
    /// The device holder
    /// </summary>
    public class EMemHolder : DeviceBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Only this assembly creates holders. The name and ID are passed straight to DeviceBase.
        /// </summary>
        internal EMemHolder(string Name, E_DID DID)
            : base(Name, DID)
        {
        }

        public IProperty EMemLevel
        {
            get
            {
                // Looks up the inherited State table by E_PID.EmemLevel_G on every read instead of
                // caching the entry.
                return State[E_PID.EmemLevel_G];
            }
        }

        public IProperty DeviceName
        {
            get
            {
                return State[E_PID.DeviceName_G];
            }
        }
        #region INotifyPropertyChanged Members
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion //INotifyPropertyChanged Members
    }
}
