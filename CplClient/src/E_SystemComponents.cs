namespace CplClient
{
    // These must match real time server values in E_IpcType->TaskIdSystemBase in TaskId.h
    public enum E_SystemComponents
    {
        /// <summary>
        /// Values are positional from 0, so adding or removing a member renumbers every later
        /// component and breaks agreement with the server.
        /// </summary>
        kSystemSwOpsMgr = 0,
        kSystem,
        kSystemSuite,
	    kSystemCopySwapMgr,
	    kSystemSuiteComm,              // Obsoleted for Enchilada, sending statements is a Suite class function, and suite sends 
	                                   // output signals directly to tthe controlling panels instead of going through here.
	    kSystemFileOpsManager,
	    kSystemPBus2Container,         // Image Capture Stream (Obsoleted for Enchilada), Image* -- DPM Transfer/Save/Activate, (implemented in DpmContainer.cpp)
	    kSystemResourceMgr,            // -- Board code downloads (cpp\tools\boardmanager\ResourceManager.cpp)
	    kSystemSerialPortMgr,          // -- Controller and Panel serial port control (COM1,COM2,COM3,COM4, Control Panel Serial Ports)
	    kSystemSourceMachinePool,      // Still Store, Still Store Non Suite Specific (done in SourceMachinesManager.cpp) 
	    kSystemMachineControlPanelMgr, // DDR, VTR, Character Generator (CG added for Igiyabo and later, obsoleted by Enchilada, NLE machines are not suites)
	    /// <summary>
	    /// Unused11 to Unused15 hold 11 to 15 so later members keep their numbers; removing them
	    /// would move SuiteComm2 off 16.
	    /// </summary>
	    kSystemUnused11,
        kSystemUnused12,               // was Nile item
        kSystemUnused13,               // was NileInclinoCapture item
        kSystemUnused14,               // was NileMacInterfaceCapture item
        kSystemUnused15,               // was NleClipCache item
	    kSystemSuiteComm2,             // Second Suite Comm -- for sources to panel notification statements (done in Suite.cpp)
	    /// <summary>
	    /// Suite2 is 17, and the All member after it is 18.
	    /// </summary>
	    kSystemSuite2,                 // Obsoleted for Enchilada, sending statements is a Suite class function, and suite sends 
	                                   // output signals directly to tthe controlling panels instead of going through here.
	    kSystemAll
    }
}
