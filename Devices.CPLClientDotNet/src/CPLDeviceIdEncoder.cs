using System;
using System.Collections.Generic;
using SharedEnums;

namespace Devices.CPLClientDotNet
{
  /// <summary>
  /// Builds a device id (E_DID) from the kind and numbers of a device, and splits one again.
  /// The kind of device is told by the types of the arguments; it gives the family, the top byte
  /// of the id (the byte of the family's E_DID members), and the bit at which each argument's
  /// number is put. The numbers fill the bits from there up to the next argument's bit, the last
  /// one up to the family byte. This is the layout of the E_DID members: M/E m, partition p,
  /// program output o is kDIDME1Part1PgmOutA + m + 16 * p + 256 * o.
  /// A system config or suite profile id for a device (eSystemConfigDeviceIDType,
  /// eSuiteProfileDeviceIDType) takes the device's id: its family byte moves to the byte below
  /// and its low 16 bits stay, as in kDIDGPIOutSysConfig1 for kDIDGPIOutput1.
  /// </summary>
  public static class CPLDeviceIdEncoder
  {
    private class Layout
    {
      public uint Family;
      public int[] Shifts;
      public bool ForDevice;

      public Layout(E_DID member, params int[] shifts)
      {
        Family = (uint)member & 0xFF000000;
        Shifts = shifts;
      }
    }

    private static readonly Dictionary<string, Layout> s_layouts = new Dictionary<string, Layout>
    {
      // The config and profile ids that take a device's id.
      { "eSystemConfigDeviceIDType", new Layout(E_DID.kDIDSystemConfigForDevice) { ForDevice = true } },
      { "eSuiteProfileDeviceIDType", new Layout(E_DID.kDIDSuiteProfileForDevice) { ForDevice = true } },

      // M/E devices: the M/E in the low nibble, the device within it above.
      { "eLogicalMEId,KeyerIDType,eEMemLevel", new Layout(E_DID.kDIDMEKeyer, 0, 4, 8) },
      { "eLogicalMEId,TEChannelIDType,eEMemLevel", new Layout(E_DID.kDIDMEKeyer, 0, 4, 8) },
      { "eLogicalMEId,KeyerIDType,ePathGroupMEKeyer", new Layout(E_DID.kDIDMEKeyerPath, 0, 4, 8) },
      { "eLogicalMEId,KeyerIDType,eResizerType,eEMemLevel", new Layout(E_DID.kDIDKeyerResizer, 0, 4, 8, 12) },
      { "eLogicalMEId,KeyerIDType,eDualKeyWipeID,eEMemLevel", new Layout(E_DID.kDIDDualKeyWipeEMems, 0, 4, 8, 12) },
      { "eLogicalMEId,BkgdIDType,eEMemLevel", new Layout(E_DID.kDIDMEBkgd, 0, 4, 8) },
      { "eLogicalMEId,BkgdIDType,eResizerType,eEMemLevel", new Layout(E_DID.kDIDBkgdResizer, 0, 4, 8, 12) },
      { "eLogicalMEId,BkgdBusPairIDType,eEMemLevel", new Layout(E_DID.kDIDMEBkgdBusPair, 0, 4, 8) },
      { "eLogicalMEId,WipeGenIDType,eEMemLevel", new Layout(E_DID.kDIDME1ComplexWipe1, 0, 4, 8) },
      { "eLogicalMEId,eMEPartitionType,eEMemLevel", new Layout(E_DID.kDIDMEPartition, 0, 4, 8) },
      { "eLogicalMEId,eMEPartitionType,eMEPGMOutputType", new Layout(E_DID.kDIDME1Part1PgmOutA, 0, 4, 8) },
      { "eLogicalMEId,eMEPartitionType,eUserTransID", new Layout(E_DID.kDIDME1Part1UserTrans1, 0, 4, 8) },
      { "eLogicalMEId,eMEPartitionType,eTransWipe", new Layout(E_DID.kDIDMEPartitionTransWipe, 0, 4, 8) },
      { "eLogicalMEId,eMEPartitionType,eTransWipe,eTransWipeGenType", new Layout(E_DID.kDIDMEPartitionTransWipeGen, 0, 4, 8, 12) },
      { "eLogicalMEId,eMEPartitionType,eTransWipe,eTransWipeGenType,ColorIDType", new Layout(E_DID.kDIDMEPartitionTransWipeGenColor, 0, 4, 8, 12, 16) },
      { "eLogicalMEId,eMEPartitionType,eResizerType,eEMemLevel", new Layout(E_DID.kDIDGlobalResizer, 0, 4, 8, 12) },
      { "eLogicalMEId,eEMemLevel,eFieldPresent,eMEPartitionType", new Layout(E_DID.kDIDME, 0, 4, 8, 12) },
      { "eLogicalMEId,ePathGroupMEVideoProc", new Layout(E_DID.kDIDMEVideoProcPath, 0, 4) },
      { "eLogicalMEId,eMEBusIDType", new Layout(E_DID.kDIDSurfaceMEBus, 0, 4) },
      { "ePhysicalMEId", new Layout(E_DID.kDIDPhysicalME, 0) },
      { "ePhysicalKeyerPair", new Layout(E_DID.kDIDMEKeyerPriSec, 0) },
      { "BkgdGenIDType,eEMemLevel", new Layout(E_DID.kDIDBkgdGen, 0, 8) },
      { "eBusLinkingBusType,eBus", new Layout(E_DID.kDIDBusLinking, 0, 4) },

      // System, suites and their preferences.
      { "eSystemComponents,eCopySwapObjID", new Layout(E_DID.kDIDSystem, 0, 16) },
      { "eSystemConfig,SuiteIDType", new Layout(E_DID.kDIDSystemConfig, 8, 0) },
      { "eSystemConfig,SuiteIDType,eSyncOutputIDs", new Layout(E_DID.kDIDSystemConfig, 12, 0, 4) },
      { "eSystemNode,CtrlPointIDType", new Layout(E_DID.kDIDSystemNode1, 8, 0) },
      { "eSuitePref", new Layout(E_DID.kDIDMachineSuitePreference, 0) },
      { "eSuitePref,Boolean", new Layout(E_DID.kDIDMachineSuitePreference, 0, 12) },
      { "eSuitePref,eImageStoreChannelType", new Layout(E_DID.kDIDMachineSuitePreference, 0, 4) },
      { "eSuitePref,eMachineControlObjectType", new Layout(E_DID.kDIDMachineSuitePreference, 0, 4) },
      { "eSuitePref,eRouterIDType,eSourceIDType", new Layout(E_DID.kDIDRouterSuitePreference, 0, 4, 8) },
      { "SuiteIDType,eDeviceSelectIDType", new Layout(E_DID.kDIDCueDevice, 0, 4) },
      { "eTallyCalcID,eInstanceIDType", new Layout(E_DID.kDIDTallyCalc, 0, 8) },
      { "eEthernetTallyID", new Layout(E_DID.kDIDEthernetTally, 0) },
      { "ProtocolType,eInstanceIDType", new Layout(E_DID.kDIDProtocol, 0, 8) },

      // Effects memory, match and set definitions.
      { "eEMemLevel,eEMemLevels", new Layout(E_DID.kDIDEMemLevels, 8, 0) },
      { "eMatchDefSource", new Layout(E_DID.kDIDMatchDefSource, 0) },
      { "eMatchDefHDMISource", new Layout(E_DID.kDIDMatchDefSource, 8) },
      { "eMatchDef,eEMemLevel", new Layout(E_DID.kDIDMatchDef, 0, 8) },
      { "eMatchDefEmem,eEMemLevel", new Layout(E_DID.kDIDMatchDefEmem, 0, 8) },
      { "eSetDefConfig", new Layout(E_DID.kDIDSetDefConfig, 0) },
      { "eSetDefHDMIConfig", new Layout(E_DID.kDIDSetDefConfig, 8) },
      { "eSetDefID,eEMemLevel", new Layout(E_DID.kDIDSetDef, 0, 8) },
      { "eSetDefEmem,eEMemLevel", new Layout(E_DID.kDIDSetDefEmem, 0, 8) },

      // Routers, machines and external devices.
      { "eRouterIDType,eEMemLevel", new Layout(E_DID.kDIDRouter, 0, 8) },
      { "eRouterIDType,eSourceIDType", new Layout(E_DID.kDIDRouterSource, 12, 0) },
      { "eRouterIDType,SuiteIDType,eEMemLevel", new Layout(E_DID.kDIDRouterSuite, 0, 4, 8) },
      { "eMachineControlObjectType", new Layout(E_DID.kDIDMachineControl, 0) },
      { "eMachineControlMapperObjectType,eInstanceIDType", new Layout(E_DID.kDIDMachineControlMapper, 0, 8) },
      { "eSrcMachineObjectType,eInstanceIDType,eEMemLevel", new Layout(E_DID.kDIDMachine, 0, 4, 8) },
      { "eExternalDeviceType,eInstanceIDType", new Layout(E_DID.kDIDExternalDevice, 8, 0) },
      { "ePBus2NumberType,eEMemLevel", new Layout(E_DID.kDIDPbus2Device, 0, 8) },
      { "ePBus2NumberType,ePBus2Trigger,eEMemLevel", new Layout(E_DID.kDIDPBus2Trigger, 0, 8, 12) },
      { "ePBus2DeviceConfigNumberType,ePBus2Trigger", new Layout(E_DID.kDIDPBus2DeviceConfig, 0, 8) },
      { "ePBus2DeviceConfigNumberType,ePBus2Trigger,eEMemLevel", new Layout(E_DID.kDIDPBus2DeviceConfig, 0, 8, 12) },
      { "ePBus2DeviceProfileNumberType,ePBus2Trigger,eEMemLevel", new Layout(E_DID.kDIDPBus2DeviceProfile, 0, 8, 12) },

      // GPI outputs: the output number in the low byte.
      { "eGPIOutType,eEMemLevel", new Layout(E_DID.kDIDGPIOutput, 0, 8) },
      { "eGpiOutputDeviceType,eGPIOutType", new Layout(E_DID.kDIDGPIOutput, 8, 0) },

      // Image store.
      { "eImageManager", new Layout(E_DID.kDIDStillStore, 8) },
      { "eImageStoreChannelType,eImageStoreType", new Layout(E_DID.kDIDStillStore, 0, 4) },
      { "eImageStoreChannelType,eImageStoreOutputType,eEMemLevel", new Layout(E_DID.kDIDImageStoreOutput, 0, 4, 8) },
      { "eImageStoreChannelType,eImageStoreInputType,eEMemLevel,eImageStoreType", new Layout(E_DID.kDIDStillStoreInput1, 0, 4, 8, 12) },
      // Input buses: the input in the low nibble, the aux bus type above, the bus (cut, fill ...) at bit 12.
      { "eImageStoreInputType,AuxVideoVideoKeyBusIDType,BusIDType,eEMemLevel", new Layout(E_DID.kDIDStillStoreInputBus1, 0, 4, 12, 16) },

      // Control surfaces.
      { "eCtrlSurface", new Layout(E_DID.kDIDSurface, 0) },
      { "eCtrlSurface,eAuxPanelIDType,eAuxBusDelegSection", new Layout(E_DID.kDIDSurfaceAuxPnl, 0, 4, 8) },
      { "CrossbarTypes,eAuxBusDelegationButton,eAuxBusDelegSection", new Layout(E_DID.kDIDSurfaceMappingAuxBusDelegation, 0, 4, 12) },
      { "eRemAuxPanelDevice", new Layout(E_DID.kDIDRemAuxPnl, 0) },
      { "PanelMachineControlDeviceSlots", new Layout(E_DID.kDIDSurfacePanelMachineCntrlAssignments, 0) },
    };

    #region Encode

    public static uint Encode(Enum a)
    {
      return Encode(new object[] { a });
    }

    public static uint Encode(Enum a, bool b)
    {
      return Encode(new object[] { a, b });
    }

    public static uint Encode(Enum a, Enum b)
    {
      return Encode(new object[] { a, b });
    }

    public static uint Encode(Enum a, Enum b, Enum c)
    {
      return Encode(new object[] { a, b, c });
    }

    public static uint Encode(Enum a, Enum b, Enum c, Enum d)
    {
      return Encode(new object[] { a, b, c, d });
    }

    public static uint Encode(Enum a, Enum b, Enum c, Enum d, Enum e)
    {
      return Encode(new object[] { a, b, c, d, e });
    }

    private static uint Encode(object[] parts)
    {
      Type[] types = new Type[parts.Length];
      for (int i = 0; i < parts.Length; i++)
        types[i] = parts[i].GetType();
      Layout layout = LayoutOf(types);
      if (layout.ForDevice)
      {
        uint device = (uint)Convert.ToInt64(parts[0]);
        return layout.Family | ((device >> 8) & 0x00FF0000) | (device & 0x0000FFFF);
      }

      uint did = layout.Family;
      for (int i = 0; i < parts.Length; i++)
        did |= ((uint)Convert.ToInt64(parts[i]) << layout.Shifts[i]) & Mask(layout, i);
      return did;
    }

    #endregion

    #region Decode

    public static void Decode<T1>(uint did, ref T1 a) where T1 : struct, Enum
    {
      if (LayoutOf(new Type[] { typeof(T1) }).ForDevice)
      {
        a = (T1)Enum.ToObject(typeof(T1), ((did & 0x00FF0000) << 8) | (did & 0x0000FFFF));
        return;
      }
      uint[] parts = Decode(did, typeof(T1));
      a = (T1)Enum.ToObject(typeof(T1), parts[0]);
    }

    public static void Decode<T1, T2>(uint did, ref T1 a, ref T2 b) where T1 : struct, Enum where T2 : struct, Enum
    {
      uint[] parts = Decode(did, typeof(T1), typeof(T2));
      a = (T1)Enum.ToObject(typeof(T1), parts[0]);
      b = (T2)Enum.ToObject(typeof(T2), parts[1]);
    }

    public static void Decode<T1, T2, T3>(uint did, ref T1 a, ref T2 b, ref T3 c) where T1 : struct, Enum where T2 : struct, Enum where T3 : struct, Enum
    {
      uint[] parts = Decode(did, typeof(T1), typeof(T2), typeof(T3));
      a = (T1)Enum.ToObject(typeof(T1), parts[0]);
      b = (T2)Enum.ToObject(typeof(T2), parts[1]);
      c = (T3)Enum.ToObject(typeof(T3), parts[2]);
    }

    private static uint[] Decode(uint did, params Type[] types)
    {
      Layout layout = LayoutOf(types);
      uint[] parts = new uint[types.Length];
      for (int i = 0; i < types.Length; i++)
        parts[i] = (did & Mask(layout, i)) >> layout.Shifts[i];
      return parts;
    }

    #endregion

    private static Layout LayoutOf(Type[] types)
    {
      string[] names = new string[types.Length];
      for (int i = 0; i < types.Length; i++)
        names[i] = types[i].Name;
      string key = string.Join(",", names);

      Layout layout;
      if (!s_layouts.TryGetValue(key, out layout))
        throw new ArgumentException("No device id is made of " + key);
      return layout;
    }

    /// <summary>
    /// The bits of argument i: from its shift up to the next higher shift of the layout, or up to
    /// the family byte.
    /// </summary>
    private static uint Mask(Layout layout, int i)
    {
      int top = 24;
      foreach (int shift in layout.Shifts)
        if (shift > layout.Shifts[i] && shift < top)
          top = shift;
      return (uint)(((1L << top) - 1) & ~((1L << layout.Shifts[i]) - 1));
    }
  }
}
