/*
 * WPF value converters that turn device and protocol settings into enabled flags for controls on
 * the device control page. Each converter first checks its inputs with Converters.IsValueValid. It
 * then reads booleans with System.Convert and enums by parsing their text or casting numbers.
 * Exceptions are logged through LogManager and replaced by a fixed fallback.
 * RecordChkBoxEnabledConverter returns Binding.DoNothing, which leaves the target unchanged.
 * DisableControlForServerWithStatusType falls back to true, and the others fall back to false.
 */
using LogNut;
using MMS_Master.Pages.EngSetup;
using SharedEnums;
using System;
using System.Globalization;
using System.Windows.Data;

namespace MMS_Master.Pages.DevicePages {

  public sealed class RecordChkBoxEnabledConverter : MultiValueConverter {
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
      try {
        if (Converters.IsValueValid(values)) {
          bool isRecordEnable = System.Convert.ToBoolean(values[0]);
          bool isLocalRecord = System.Convert.ToBoolean(values[1]);
          // Example: record enabled with local record off gives true; local record on gives false
          // even when recording is enabled.
          return isRecordEnable && !isLocalRecord;
        }
      }
      catch (Exception ex) {
        LogManager.LogException(ex);
      }

      return Binding.DoNothing;
    }
  }

  public sealed class DisableControlForServerWithStatusType : MultiValueConverter {
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
      try {
        if (Converters.IsValueValid(values)) {
          // The expected order of values is server type, machine control, source protocol, GPI
          // flag and VDCP-server flag. Index 4 is read first, so a non-VDCP server returns false
          // before any enum is parsed.
          bool isVDCPServer = System.Convert.ToBoolean(values[4]); // Is VDCP server
          if (!isVDCPServer) return false;

          bool isGPIEnabled = System.Convert.ToBoolean(values[3]);
          if (isGPIEnabled)
            return false;

          // Enum.Parse reads each value's ToString, so a member name or a numeric string is
          // accepted. Any other text throws, and the catch falls through to return true.
          E_VDCPServerType vdcpServerType = (E_VDCPServerType)Enum.Parse(typeof(E_VDCPServerType), values[0].ToString());
          eMachineControl machCtrlType = (eMachineControl)Enum.Parse(typeof(eMachineControl), values[1].ToString());
          eSrcMachineProtocolType srcMachProtocol = (eSrcMachineProtocolType)Enum.Parse(typeof(eSrcMachineProtocolType), values[2].ToString());

          if (srcMachProtocol == eSrcMachineProtocolType.VCP || srcMachProtocol == eSrcMachineProtocolType.None) {
            return false;
          }

          // A ClickEffects or Daktronics server driven through NcsMsgSvc stays disabled. Every
          // other server type and machine-control pairing reaches true.
          if ((vdcpServerType == E_VDCPServerType.ClickEffects
                      || vdcpServerType == E_VDCPServerType.Daktronics)
                  && machCtrlType == eMachineControl.NcsMsgSvc
          ) {
            return false;
          }
          return true;
        }
      }
      catch (Exception ex) {
        LogManager.LogException(ex);
      }
      // Invalid input or an exception gives true here, while most converters in this file fall
      // back to false.
      return true;
    }
  }

  public sealed class EnableControlForAMP : ValueConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      try {
        if (Converters.IsValueValid(value)) {
          eSrcMachineProtocolType srcMachProtocol = (eSrcMachineProtocolType)Enum.Parse(typeof(eSrcMachineProtocolType), value.ToString());

          // Only the V8_VCP and VCP_IG protocols enable the control.
          if (srcMachProtocol == eSrcMachineProtocolType.V8_VCP || srcMachProtocol == eSrcMachineProtocolType.VCP_IG) {
            return true;
          }
          return false;
        }
      }
      catch (Exception ex) {
        LogManager.LogException(ex);
      }
      return false;
    }
  }

  public sealed class DisableControlForRenlerix : ValueConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      try {
        if (Converters.IsValueValid(value)) {
          eMachineDeviceType mach = (eMachineDeviceType)Enum.Parse(typeof(eMachineDeviceType), value.ToString());
          // Every device type except RenlerixLyric gives true.
          return mach == eMachineDeviceType.RenlerixLyric ? false : true;
        }
      }
      catch (Exception ex) {
        LogManager.LogException(ex);
      }
      return false;
    }
  }

  public sealed class RecordEnableBtnEnabledForRenlerixConverter : MultiValueConverter {
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
      if (Converters.IsValueValid(values)) {
        try {
          // The expected order of values is feedback availability, source protocol and multicam
          // flag. Multicam disables the button whatever the other two values are.
          bool isMulticam = System.Convert.ToBoolean(values[2]);
          if (isMulticam)
            return false;

          bool impAvailable = System.Convert.ToBoolean(values[0]); // Feedback has to be enabled
          if (impAvailable) {
            // The protocol is converted through Convert.ToInt16 and a cast, not Enum.Parse. A
            // numeric value or an enum value converts, but a name string throws and the result is
            // false.
            eSrcMachineProtocolType srcMachProtocol = (eSrcMachineProtocolType)System.Convert.ToInt16(values[1]);

            switch (srcMachProtocol) {
              case eSrcMachineProtocolType.V8_VCP:
              case eSrcMachineProtocolType.VCP_IG:
                return true;
              default:
                return false;
            }
          }
        }
        catch (Exception ex) {
          LogManager.LogException(ex);
        }
      }
      return false;
    }
  }

  public sealed class GridEnabledForRenlerixConverter : MultiValueConverter {
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
      if (Converters.IsValueValid(values)) {
        try {
          // When the record-when-take flag is true, the grid is disabled. Otherwise values[0]
          // passes through as the enabled state.
          var isRecWhenTakeEnabled = System.Convert.ToBoolean(values[1]);
          if (isRecWhenTakeEnabled)
            return false;

          return System.Convert.ToBoolean(values[0]);
        }
        catch (Exception ex) {
          LogManager.LogException(ex);
        }
      }
      return false;
    }
  }
}
