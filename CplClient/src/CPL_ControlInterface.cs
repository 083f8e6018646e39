 
 
/*
 * Declares enumerations for machine-control command results and device types, mark status, mask
 * and matte generator sources and IDs, matte limiting, memory-check permissions, modular I/O
 * boards, multi-preview layouts, offset modes and output states. The types hold no state and make
 * no calls. Several give more than one name to the same number, and some add count, first, last,
 * default or "all" members. Code that converts a value to text or casts between these enums must
 * allow for that.
 */
namespace CplClient 
{ 
   /// <summary>
   /// Members take implicit values 0 to 21, with kMCResultNull as 0. After it come four blocks of
   /// five, one block per command, each ordered Complete, Recvd, Timeout, Aborted, Failed. For
   /// example, kMCResultDeleteComplete is 6. Inserting a member shifts every value after it.
   /// </summary>
   public enum E_MachControlCommandResultCodes 
   { 
      kMCResultNull, 
      kMCResultEjectComplete, 
      kMCResultEjectRecvd, 
      kMCResultEjectTimeout, 
      kMCResultEjectAborted, 
      kMCResultEjectFailed, 
      kMCResultDeleteComplete, 
      kMCResultDeleteRecvd, 
      kMCResultDeleteTimeout, 
      kMCResultDeleteAborted, 
      kMCResultDeleteFailed, 
      kMCResultRecEnableComplete, 
      kMCResultRecEnableRecvd, 
      kMCResultRecEnableTimeout, 
      kMCResultRecEnableAborted, 
      kMCResultRecEnableFailed, 
      kMCResultRecDisableComplete, 
      kMCResultRecDisableRecvd, 
      kMCResultRecDisableTimeout, 
      kMCResultRecDisableAborted, 
      kMCResultRecDisableFailed, 
      kMCResutlCommandTimeout 
   };//E_MachineControlCommandResult
 
   /// <summary>
   /// None and Min are both 0, Default is the same value as Profile (2), and Max is the same value
   /// as CharGen (5), so valid device values run 0 to 5. For an aliased value, ToString returns one
   /// of its names, and which one is unspecified.
   /// </summary>
   public enum E_MachineControl 
   { 
      kMachineControlNone  = 0, 
      kMachineControlMin   = 0, 
      kMachineControlVTR   = 1, 
      kMachineControlProfile = 2, 
      kMachineControlDefault = kMachineControlProfile, 
      kMachineControlDDR   = 3, 
      kMachineControlStillStore = 4, 
      kMachineControlCharGen= 5, 
      kMachineControlMax   = kMachineControlCharGen 
   }; //E_MachineControl 
 
   public enum E_MarkStatus 
   { 
      kNoMarkDefined  = 0, 
      kMarkDefined      , //has a value, but not active 
      kMarked            //has a value, and is active 
   }; 
 
   public enum E_MaskGenSource 
   { 
      kMaskGenSourceNone     =0, 
      kMaskGenSourcePrimaryWipe1, 
      kMaskGenSourcePrimaryWipe2, 
      kMaskGenSourceKeyerWipe, 
      kMaskGenSourceKeyerBox, 
      kMaskGenSourceUtility1, 
      kMaskGenSourceUtility2, 
      kMaskGenSourceSecondaryWipe1, 
      kMaskGenSourceSecondaryWipe2, 
      kMaskGenSourceKeyerWipe2 
   }; 
 
   /// <summary>
   /// MaskForce and Mask1 are both 0, and MaskInhibit and Mask2 are both 1, so a switch may list
   /// only one name for each value.
   /// </summary>
   public enum E_MaskIDType 
   { 
      MaskForce = 0, 
      Mask1     = 0, 
      MaskInhibit =1, 
      Mask2       =1, 
      MaskAll=2 
   }; 
 
   public enum E_MatteGenWashSource 
   { 
      kMatteGenWashSourceNone           =0, 
      kMatteGenWashSourcePrimaryWipe, 
      kMatteGenWashSourceSecondaryWipe, 
      kMatteGenWashSourceKeyerWipe, 
      kMatteGenWashSourceKeyerBox, 
      kMatteGenWashSourceUtility1, 
      kMatteGenWashSourceUtility2, 
      kMatteGenWashSourceWipe3, 
      kMatteGenWashSourceWipe4, 
      kMatteGenWashSourceKeyerWipe2 
   }; 
 
   /// <summary>
   /// Matte1 shares 0 with three other names, Matte2 shares 1 with three others, and Matte3 shares
   /// 2 with MatteBorderline. MatteAll is 3.
   /// </summary>
   public enum E_MatteIDType 
   { 
      Matte1   =0, 
      MattePrimaryTransition = 0, 
      MatteFill = 0, 
      MatteBkgdFill = 0, 
      Matte2   =1, 
      MatteSecondaryTransition =1, 
      MattePresetPatternBorder = 1, 
      MatteBkgdBorder = 1,
      Matte3   =2, 
      MatteBorderline = 2, 
      MatteAll =3 
   }; 
 
   public enum E_MatteLimiterType 
   { 
      MatteLimitTransmittable = 0, 
      MatteLimitDecodable = 1, 
      MatteLimitBoth = 2, 
      MatteLimitAll = 3, 
      MatteLimitNone = 4 
   }; 
 
   public enum E_MatteSourceFillType 
   { 
      kMatteSourceFill, 
      kUtility1SourceFill, 
      kUtility2SourceFill 
   }; 
 
   /// <summary>
   /// The names repeat those in E_MatteGenWashSource but with different numbers. Here Utility1 is
   /// 3, where it is 5 there, so a numeric cast between the two enums changes the meaning.
   /// </summary>
   public enum E_MatteTransGenWashSource 
   { 
      kMatteGenWashSourceNone = 0, 
      kMatteGenWashSourcePrimaryWipe, 
      kMatteGenWashSourceSecondaryWipe, 
      kMatteGenWashSourceUtility1, 
      kMatteGenWashSourceUtility2 
   }; 
 
   public enum E_MemoryCheckResult 
   { 
      NoOperationsPermitted = 0, 
      SavesPermitted, 
      LoadPermitted, 
      AnyOperationPermitted 
   }; 
 
   public enum E_ModularIOBoard 
   { 
      kModularIO1, 
      kModularIO2, 
      kModularIO3, 
      kModularIO4, 
      kModularIO5, 
      kModularIO6, 
      kModularIO7, 
      kModularIO8, 
      /// <summary>
      /// kModularIOBoards is 8, the number of boards. First (0) and Last (7) bound the boards
      /// inclusively.
      /// </summary>
      kModularIOBoards, 
      kModularIOFirst = kModularIO1, 
      kModularIOLast  = kModularIO8 
   }; 
 
   public enum E_MultiPvwMode 
   { 
      kMuPvwModePreviews4 = 0, 
      kMuPvwModePrograms4, 
      kMuPvwModePvwPgrms4, 
      kMuPvwModePriSecKeys12, 
      kMuPvwModePgmPvwKeys14, 
      kMuPvwModePriPvwPgmK14, 
      /// <summary>
      /// kMuPvwModeAll is 6, one past Last (5), so it serves as the count of layouts rather than as
      /// a layout.
      /// </summary>
      kMuPvwModeAll, 
      kMuPvwModeFirst = kMuPvwModePreviews4, 
      kMuPvwModeLast  = kMuPvwModePriPvwPgmK14 
   } //E_MultiPvwMode 
   public enum E_OffsetMode 
   { 
      EMEMOffset, 
      MacroOffset 
   }; //E_OffsetMode 
 
 
   public enum E_OutputState 
   { 
      kDisplaying = 0,  /* Output is On air */ 
      kMonitoring,      /* Output is NOT On air, but is displayed via an IPM */ 
      kArchiving        /* Output is not monitored, or on air. */ 
   }; 
} 
