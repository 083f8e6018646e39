namespace SharedEnums {
    /// <summary>
    /// kSystemAll (16) follows the last component, so new components must be added before it.
    /// The names from eEngSetup on take numbers above it.
    /// </summary>
    public enum eSystemComponents : int {
        kSystemSwOpsMgr = 0,
        kSystem,
        kSystemSuite,
        kSystemCopySwapMgr,
        kSystemSuiteComm,
        kSystemFileOpsManager,
        kSystemPBus2Container,
        kSystemResourceMgr,
        kSystemSerialPortMgr,
        kSystemSourceMachinePool,
        kSystemTallyMgr,
        kSystemRemAuxMapPool,
        kSystemAcquisitionMgr,
        kSystemCameraBag,
        kSystemPBus2DeviceMgr,
        kSystemPBus2AcquisitionMap,
        eEngSetup = 17,
        kEngSetup,
        kFrame,
        kSCSwitcherMain,
        kSwitcher,

        kSystemAll = 16
    }
}
