/*
 * Static helpers that turn switcher configuration and state values into what the pages display:
 * colour channels and brushes, ME and device numbering, localized device, protocol and transition
 * names, visibility flags, IP address text and frame-rate facts. Most methods are pure functions
 * of their arguments. Many read localized text by XPath from LocalizationMgr.Instance, and a few
 * read shared frame configuration from SystemResources.Frame or the panel type from
 * MMS_Window_Model. The only state the class holds is a lazily cached hardware flag. Some methods
 * build on others: GetRouterConnectStatus dispatches to three private indicator methods,
 * GetExtDevPortIP relies on HasPort, and IPAddressToLong relies on IsValidIP.
 */
namespace MMS_Master.Pages
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Net;

    using Devices;
    using MMS_Master.Localization;
    using SharedEnums;

    using CsLib;

    using CplClient;
    using System.Windows.Media;
    using System.Windows;
    using SourceDispItem = Devices.ListSrcAliasNames.SourceDispItem;
    using E_PanelType = MMS_Master.E_PanelType;


    /// <summary>
    /// Holds only static members, so callers such as binding converters use it without an instance;
    /// the two private static fields near the end are its only state.
    /// </summary>
    public class PageHelper
    {
        /// <summary>
        /// Get Red Value for PanelUserColor
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static int GetPanelUserColorRed(string color)
        {
            // Int32.Parse with AllowHexSpecifier rejects a "0x" prefix, so every "0x" is removed
            // first; an upper-case "0X" is not removed and the parse then throws a
            // FormatException.
            var tmpColor = color.Replace("0x", string.Empty);
            var colorValue = Int32.Parse(tmpColor, NumberStyles.AllowHexSpecifier);
            // Takes bits 16 to 23 as red; for "0xFF8000" the parsed value is 16744448, and masking
            // and shifting gives 255.
            int red = (colorValue & 0xFF0000) >> 16;

            return red;
        }

        /// <summary>
        ///  Get Green Value for PanelUserColor
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static int GetPanelUserColorGreen(string color)
        {
            var tmpColor = color.Replace("0x", string.Empty);
            var colorValue = Int32.Parse(tmpColor, NumberStyles.AllowHexSpecifier);
            // Takes bits 8 to 15 as green; for "0xFF8000" this gives 0x80, which is 128.
            int green = (colorValue & 0x00FF00) >> 8;
            return green;
        }

        /// <summary>
        ///  Get Blue Value for PanelUserColor
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static int GetPanelUserColorBlue(string color)
        {
            var tmpColor = color.Replace("0x", string.Empty);
            var colorValue = Int32.Parse(tmpColor, NumberStyles.AllowHexSpecifier);

            // Keeps only the low byte as blue; for "0xFF8000" this gives 0, and any bits above bit
            // 23 are dropped by the masks in all three channel methods.
            int blue = (colorValue & 0x0000FF);
            return blue;
        }

        /// <summary>
        /// Gets the Color Swatch for the Panel and the UserColor.
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static SolidColorBrush GetPanelUserSwatchColor(string color)
        {
            // Repeats the parsing of the three channel getters so that one call yields a whole
            // swatch rather than three separate parses.
            var tmpColor = color.Replace("0x", string.Empty);
            var colorValue = Int32.Parse(tmpColor, NumberStyles.AllowHexSpecifier);

            int red = (colorValue & 0xFF0000) >> 16;
            int green = (colorValue & 0x00FF00) >> 8;
            int blue = (colorValue & 0x0000FF);
            var brush = new Color();
            // Each channel is already masked to 0 to 255, so the byte casts cannot lose data; the
            // Color created on the line above is replaced here.
            brush = Color.FromRgb((byte)red, (byte)green, (byte)blue);


            return new SolidColorBrush(brush);
        }

        /// <summary>
        ///  Get original color name for PanelUserColor
        /// </summary>
        /// <param name="userColorIndex"></param>
        /// <returns></returns>
        public static string GetPanelUserColorName(int userColorIndex)
        {
            // The index is zero based, so the shown number is one higher: index 0 becomes the
            // localized user-colour word followed by " 1".
            int index = userColorIndex + 1;
            string userColor = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/UserColor").InnerText;
            return (userColor + " " + index.ToString());
        }

        /// <summary>
        /// Get Device Config MEId From UI MEId for  MENumType
        /// </summary>
        /// <param name="uiMEId"></param>
        /// <returns></returns>
        public static int GetDeviceMEIdFromUIMEId(int uiMEId)
        {
            // Only kME3 and kME4 are swapped between UI and device numbering; every other id
            // passes through unchanged, and GetUIMEIdFromDeviceMEId undoes this exactly, so a
            // round trip returns the starting id.
            int deviceMEId = uiMEId;
            if (uiMEId == (int)E_MEIdType.kME3)
            {
                deviceMEId = (int)E_MEIdType.kME4;
            }
            else if (uiMEId == (int)E_MEIdType.kME4)
            {
                deviceMEId = (int)E_MEIdType.kME3;
            }
            return deviceMEId;
        }

        /// <summary>
        /// Get UI MEId From Device Config MEId for  MENumType
        /// </summary>
        /// <param name="deviceMEId"></param>
        /// <returns></returns>
        public static int GetUIMEIdFromDeviceMEId(int deviceMEId)
        {
            // Mirror of GetDeviceMEIdFromUIMEId: kME3 and kME4 trade places and all other ids are
            // returned as given.
            int uiMEId = deviceMEId;
            if (deviceMEId == (int)E_MEIdType.kME3)
            {
                uiMEId = (int)E_MEIdType.kME4;
            }
            else if (deviceMEId == (int)E_MEIdType.kME4)
            {
                uiMEId = (int)E_MEIdType.kME3;
            }
            return uiMEId;
        }

        /// <summary>
        /// Gets the Pbus Index to display in the PortRouter page from the Pbus Device Config settings
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public static int GetPbusIndexFromPbusDeviceConfig(int deviceId)
        {
            int rIndex = 0;
            int rPbusBoardIndex = 0;
            int rPbusFrameIndex = 0;
            // The decoder fills three values by reference, but only the board index is used; the
            // other two are discarded.
            CPLHelper.DecodeDIDPBusDeviceConfig(deviceId, ref rPbusBoardIndex, ref rIndex, ref rPbusFrameIndex);

            // The decoded board index counts from zero while the PortRouter page counts from one,
            // so board 0 is shown as 1.
            return rPbusBoardIndex + 1;
        }

        /// <summary>
        /// Gets the Panel brightness.
        /// </summary>
        /// <param name="knobPropertyValue">The knob property value.</param>
        /// <returns></returns>
        public static Percent GetPanelBrightness(object knobPropertyValue)
        {
            // Convert.ToInt32 accepts any convertible knob value, such as a boxed int or a numeric
            // string, and throws if it cannot convert it.
            int value = Convert.ToInt32(knobPropertyValue);

            // Scales the raw value linearly so that 4095 gives 100 percent; for example 2048 gives
            // 2048 * 100 / 4095, about 50.01 percent, and 0 gives 0.
            double backLightCalulation = ((double)value * 100) / (double)4095;
            Percent per = new Percent(backLightCalulation);

            return per;
        }

        /// <summary>
        /// Converts to double.
        /// </summary>
        /// <param name="knobValue">The knob value.</param>
        /// <returns></returns>
        public static double ConvertToDouble(object knobValue)
        {
            ToDoubleConverter converter = new ToDoubleConverter();
            object convertedValue = converter.Convert(knobValue, null, null, null);
            double control_value = Convert.ToDouble(convertedValue);

            return control_value;
        }
        /// <summary>
        /// Gets the Value if it is within the acceptable range (between knobValueMin and knobValueMax).
        /// Toll Case: (knobValueMin & knobValueMax)
        /// </summary>
        /// <param name="control_value">The control_value.</param>
        /// <param name="originalValue">The original value.</param>
        /// <param name="knobValueMax">The knob value max.</param>
        /// <param name="knobValueMin">The knob value min.</param>
        /// <returns></returns>
        public static double GetValueWithinRange(double control_value, double originalValue, double knobValueMax, double knobValueMin, bool isValueRestart)
        {
            // A value strictly between the limits is returned unchanged; only values at or beyond
            // a limit are clamped or wrapped.
            double retVal = control_value;
            // Reaching the maximum exactly also counts as overflow, so a value equal to
            // knobValueMax goes through this branch.
            if (control_value >= knobValueMax)
            {   // overflow case
                //include condition on control_value match originalValue to knobValueMin/knobValueMax
                double tempoValue = Math.Round(originalValue, 1);
                // Wraps only when restart is allowed and the previous value was already at the
                // maximum; with max 100, min 0, original 100 and a new value of 101 the result is
                // 0, while an original of 90 gives 100.
                if (isValueRestart && tempoValue == knobValueMax)
                {
                    retVal = knobValueMin;
                }
                else
                {
                    retVal = knobValueMax;
                }
            }
            else if (control_value <= knobValueMin)
            {   // undeflow case
                //include condition on control_value match originalValue to knobValueMin/knobValueMax
                if (isValueRestart && originalValue == knobValueMin)
                {
                    retVal = knobValueMax;
                }
                else
                {
                    retVal = knobValueMin;
                }
            }

            return (retVal);
        }
        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="frameRate">The frame rate.</param>
        /// <returns></returns>
        public static string GetSecFrameStringFromFloat(Float value, eVideoFrameRate frameRate)
        {
            // The float is handed to SecFrame together with the frame rate, and SecFrame's
            // ToString decides the seconds and frames layout.
            SecFrame secFrame = new SecFrame((float)value, frameRate);

            return secFrame.ToString();
        }

        /// <summary>
        /// Determines whether the specified DEVICE Type has the external port configuration.	
        /// </summary>
        /// <param name="devType">The Device Type as Integer</param>
        /// <param name="protocol">The Protocol as Integer</param>
        /// <returns></returns>
        public static bool HasPort(int devType, int protocol)
        {
            // Returns true, if and only if the specified device type needs a configurable
            // port number. DLE581
            bool hasPort = false;

            // Only VTR and DDR device types can need a port; for every other device type the
            // result is false whatever the protocol.
            if (devType == (int)eMachineControl.kVTR)
            {
                // A VTR needs a port only with the BVW or user serial protocols.
                if (
                        (protocol == (int)eSrcMachineProtocolType.kBVW) ||
                        (protocol == (int)eSrcMachineProtocolType.kUserSerial)
                )
                {
                    hasPort = true;
                }
            }
            else if (devType == (int)eMachineControl.kDDR)
            {
                // A DDR needs a port with VDCP serial, BVW, Odetics or AMP serial; the Ethernet
                // variants of these protocols are not included.
                if (
                        (protocol == (int)eSrcMachineProtocolType.kVDCPSer) ||
                        (protocol == (int)eSrcMachineProtocolType.kBVW) ||
                        (protocol == (int)eSrcMachineProtocolType.kOdetics) ||
                        (protocol == (int)eSrcMachineProtocolType.kAMPSer)
                )
                {
                    hasPort = true;
                }
            }

            return hasPort;
        }

        /// <summary>
        /// Determines whether the specified DEVICE Type has the workload	
        /// </summary>
        /// <param name="deVType">The DE Type.</param>
        /// <param name="protocol">The Protocol.</param>
        /// <returns></returns>
        public static bool HasWorkload(int deVType, int protocol)
        {
            bool state = false;

            // The device type is not consulted; only the AMPP protocol gives true.
            if (protocol == ((int)eSrcMachineProtocolType.kAMPP))
            {
                state = true;
            }

            return state;
        }

        /// <summary>
        /// Gets the External Device port IP address.
        /// </summary>
        /// <param name="devType">Type of the dev.</param>
        /// <param name="protocol">The protocol.</param>
        /// <param name="portState">State of the port.</param>
        /// <param name="ip">The ip.</param>
        /// <returns></returns>
        public static string GetExtDevPortIP(int devType, int protocol, int portState, uint ip)
        {
            string rPortAddress = string.Empty;

            // Devices that use a port show a port label, and all other devices show the uint value
            // as an IP address.
            if (HasPort(devType, protocol))
            {             
                if ((int)eSwitchStates.kAUTO != portState)
                {
                    // The shown port number is one less than the state value, so a portState of 3
                    // is shown as the localized port word followed by " 2".
                    int index = portState - 1;
                    rPortAddress = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/PortsDevices/Port").InnerText + " " + index;
                }  
                else  
                {
                    // The auto state means no port has been chosen, so the localized no-port text
                    // is shown instead of a number.
                    rPortAddress = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/PortsDevices/NoPort").InnerText; 
                }
            }
            else
            {
                // IPAddress takes the first octet from the lowest byte of the value, the same
                // layout GetIPAddressString and IPAddressToLong use.
                rPortAddress = new IPAddress(ip).ToString();
            }

            return rPortAddress;
        }

        /// <summary>
        /// Convert the eSrcMachineProtocolType to External Device Type Name.
        /// </summary>
        /// <param name="type">The eSrcMachineProtocolType</param>
        /// <returns name="rName">The trimmed name</returns>
        public static string GetExtDeviceTypeName(string devName, eSrcMachineProtocolType type)
        {
            string rName = string.Empty;
            // An empty device name gives an empty result, so an unconfigured row shows no type;
            // the name's text is otherwise unused.
            if (devName.Length > 0) 
            {
                switch (type)
                {
                    case eSrcMachineProtocolType.kAMPEnet:
                        rName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/AMPEthernet").InnerText;
                        break;

                    case eSrcMachineProtocolType.kAMPSer:
                        rName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/AMPSerial").InnerText;
                        break;

                    case eSrcMachineProtocolType.kBVW:
                        rName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/BVW").InnerText;
                        break;

                    case eSrcMachineProtocolType.kM2:
                        // The kM2 protocol label comes from the compiled resources rather than
                        // from the localization file.
                        rName = MMS_Master.Properties.Resources.ENGSETUP_PORTSDEVICES_XPRESSION;
                        break;

                    case eSrcMachineProtocolType.kNative:
                        rName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Internal").InnerText;
                        break;

                    case eSrcMachineProtocolType.kOdetics:
                        rName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Odetics").InnerText;
                        break;

                    case eSrcMachineProtocolType.kVDCPSer:
                        rName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/VDCPSerial").InnerText;
                        break;

                    case eSrcMachineProtocolType.kVDCPEnet:
                        rName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/VDCPEthernet").InnerText;
                        break;

                    case eSrcMachineProtocolType.kProfileDiskServer:
                        rName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/ProfileNative").InnerText;
                        break;
                    case eSrcMachineProtocolType.kAMPP:
                        rName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/AMPPClipPlayer").InnerText;
                        break;
                    case eSrcMachineProtocolType.kUserSerial:
                        // The user-defined protocols get fixed labels that are not localized.
                        rName = "UserDefinedSerial";
                        break;
                    case eSrcMachineProtocolType.kUserEnet:
                        rName = "UserDefinedEthernet";
                        break;
                    default:
                        // Any protocol without its own case shows the enum member's name, such as
                        // its "k"-prefixed identifier.
                        rName = type.ToString();
                        break;
                }
            }
            return rName;
        }

        /// <summary>
        /// Builds "device-type protocol" text, such as the localized VTR word, a space and the
        /// localized BVW word, unlike the string overload, which names the protocol only.
        /// </summary>
        public static string GetExtDeviceTypeName(eMachineControl devType, eSrcMachineProtocolType protocol)
        {
            string rName = string.Empty;

            string devTypeName = string.Empty;
            string protocolName = string.Empty;
            if (devType.Equals(eMachineControl.kVTR))
            {
                devTypeName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/VTR").InnerText;
            }
            else if (devType.Equals(eMachineControl.kDDR))
            {
                devTypeName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/DDR").InnerText;
            }
            else if (devType.Equals(eMachineControl.kCG))
            {
                // A CG device gets no device-type word; device types other than VTR, DDR and CG
                // also keep the empty default.
                devTypeName = "";
            }
            switch (protocol)
            {
                case eSrcMachineProtocolType.kVDCPSer:
                    protocolName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/VDCPSerial").InnerText;
                    break;
                case eSrcMachineProtocolType.kVDCPEnet:
                    protocolName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/VDCPEthernet").InnerText;
                    break;
                case eSrcMachineProtocolType.kBVW:
                    protocolName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/BVW").InnerText;
                    break;
                case eSrcMachineProtocolType.kOdetics:
                    protocolName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Odetics").InnerText;
                    break;
                case eSrcMachineProtocolType.kAMPSer:
                    protocolName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/AMPSerial").InnerText;
                    break;
                case eSrcMachineProtocolType.kAMPEnet:
                    protocolName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/AMPEthernet").InnerText;
                    break;
                case eSrcMachineProtocolType.kM2:
                    protocolName = MMS_Master.Properties.Resources.ENGSETUP_PORTSDEVICES_XPRESSION;
                    break;
                case eSrcMachineProtocolType.kAMPP:
                    protocolName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/AMPP").InnerText;
                    break;
                case eSrcMachineProtocolType.kUserSerial:
                    protocolName = "User Serial";
                    // The user-defined protocols clear the device-type word, so the result is just
                    // the protocol label after the separator space.
                    devTypeName = string.Empty;
                    break;
                case eSrcMachineProtocolType.kUserEnet:
                    protocolName = "User Ethernet";
                    devTypeName = string.Empty;
                    break;
            }

            // The space is always added, so an empty device word gives a leading space, and a
            // protocol with no case, such as kNative, leaves a trailing space.
            rName = devTypeName + " " + protocolName;

            return rName;
        }

        /// <summary>
        /// Convert the eTimecodeMode to External Device TimeCode Mode Name.
        /// </summary>
        /// <param name="devName">Current device Name</param>
        /// <param name="tcMode">The Timecode Mode</param>
        /// <returns name="rName">The trimmed name</returns>
        public static string GetExtDeviceTimeCodeModeName(string devName, eTimecodeMode tcMode)
        {
            string rName = string.Empty;

            // Like GetExtDeviceTypeName, an empty device name gives an empty result; a timecode
            // mode without a case also gives an empty string.
            if (devName.Length > 0)
            {
                switch (tcMode)
                {
                    case eTimecodeMode.kAuto:
                        rName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/DeviceEnables/TCAuto").InnerText;
                        break;

                    case eTimecodeMode.kLTC:
                        rName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/DeviceEnables/TCLTC").InnerText;
                        break;

                    case eTimecodeMode.kTapeTime:
                        rName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/DeviceEnables/TCTapeTime").InnerText;
                        break;

                    case eTimecodeMode.kTimer2NA:
                        rName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/DeviceEnables/TCTimer2NA").InnerText;
                        break;

                    case eTimecodeMode.kVITC:
                        rName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/DeviceEnables/TCVITC").InnerText;
                        break;
                }
            }

            return rName;
        }

        /// <summary>
        /// Used for External Device Configuration page.
        /// Helps to update swatch color: Red, Green or None
        /// </summary>
        /// <param name="devName"></param>
        /// <param name="status">0, 1, 2=not ready, 3=ready)</param>
        /// <returns></returns>
        public static SolidColorBrush GetExtDeviceStatusSwatchColor(string devName, bool extraIsEnabled, int status, bool isEnabled)
        {
            // Gray is also the result when the device has a name and extraIsEnabled is true but
            // the status is outside 0 to 3.
            SolidColorBrush rDispState = Brushes.Gray;

            // The checks run in order: a missing name wins over the enabled flag, which wins over
            // the status code.
            if (devName.Length == 0)
            {
                rDispState = Brushes.Gray;     // Status not available
            }
            else if (!extraIsEnabled)
            {
                rDispState = Brushes.White;     // Not available (white)
            }
            else
            {
                switch (status)
                {

                    // Status codes 0 and 1 are treated alike and both show red.
                    case 0:
                    case 1:
                        rDispState = Brushes.Red;
                        break;

                    case 2:
                        rDispState = Brushes.White;   // Not ready, no color 
                        break;

                    case 3:
                        // A ready device shows green only if it is also enabled; a ready but
                        // disabled device shows red.
                        rDispState = ((isEnabled) ? Brushes.Green : Brushes.Red);
                        break;

                }
            }
            return rDispState;
        }

        public static bool GetExtDeviceIsVisibleState(eSrcMachineProtocolType type)
        {
            bool isVisible = true;
            // Only the native or internal protocol hides the device; every other protocol value is
            // visible.
            if (type.Equals(eSrcMachineProtocolType.kNative))
            {
                isVisible = false;
            }
            return isVisible;
        }

        /// <summary>
        /// Converts the Device ID to the correct display number for the Ext Dev Number.
        /// </summary>
        /// <param name="did">The did.</param>
        /// <returns></returns>
        public static string GetExtDeviceNumberDisplay(E_DID did)
        {
            // The page's device id is first turned into the external device number, and the
            // ClipStore and GFX checks below work on that number.
            int devId = CPLHelper.GetExtDevID(did);            
            string displayText = "Device";
            int disp = devId;

            // Any id from kClipStore1 to kClipStore4 inclusive is numbered from 1 within its
            // group; an id two above kClipStore1 is shown as "ClipStore 3".
            if ((devId >= (int)E_DID.kClipStore1) && (devId <= (int)E_DID.kClipStore4))
            {
                // ClipStore
                displayText = "ClipStore";
                disp = (devId - (int)E_DID.kClipStore1) + 1;
            }
            else if ((devId >= (int)E_DID.kGfx1) && (devId <= (int)E_DID.kGfx4))
            {
                // GFX
                displayText = "GFX";
                // GFX ids are numbered the same way from kGfx1; ids outside both ranges show
                // "Device" followed by the raw number.
                disp = (devId - (int)E_DID.kGfx1) + 1;
            }

            return (displayText + " " + disp.ToString());
        }

        /// <summary>
        /// Gets the Simple Ext Dev Number Display. devId - logicalSourceId, but for Clipstore ids return ClipStore 1-4.
        /// </summary>
        /// <param name="did">The did.</param>
        /// <returns></returns>
        public static string GetSimpleExtDevNumberDisp(SharedEnums.E_DID did)
        {
            int devId = CPLHelper.GetExtDevID(did);
            // Unlike GetExtDeviceNumberDisplay, the prefix is localized and there is no GFX case,
            // so GFX ids show the device word with their raw number.
            string displayText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Router/Dev").InnerText;
            int disp = devId;

            if ((devId >= (int)E_DID.kClipStore1) && (devId <= (int)E_DID.kClipStore4))
            {
                // ClipStore
                displayText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CS").InnerText;
                // ClipStore ids are renumbered from 1 under the localized ClipStore abbreviation.
                disp = (devId - (int)E_DID.kClipStore1) + 1;
            }

            return (displayText + " " + disp.ToString());
        }

        public static Visibility GetMEAvatarToVisibility(int state)
        {
            Visibility retState = Visibility.Visible;
            // Enum.ToObject accepts any integer, including one with no named member; such a value
            // matches neither check below and collapses the avatar.
            eMEincarnation currentState = (eMEincarnation)Enum.ToObject(typeof(eMEincarnation), state);

            // The avatar stays visible only for the ME-only and ME-signal incarnations.
            if (!currentState.Equals(eMEincarnation.kMeOnly) && !currentState.Equals(eMEincarnation.kMeSig))
            {
                retState = Visibility.Collapsed;            
            }

            return retState;
        }

        public static bool GetMEAcquiredAvatarState(bool isAcquired, eMEincarnation avatar, bool isEffectSendOriDPM = false)
        {
            bool retState = false;
            // When the effect-send or iDPM flag is set, only the ME-only incarnation counts as
            // acquired; otherwise ME-signal counts too.
            if (isEffectSendOriDPM)
            {
                if (isAcquired && avatar.Equals(eMEincarnation.kMeOnly))
                {
                    retState = true;
                }
                else
                {
                    retState = false;
                }
            }
            else
            {
                if (isAcquired && (avatar.Equals(eMEincarnation.kMeOnly) || avatar.Equals(eMEincarnation.kMeSig)))
                {
                    retState = true;
                }
            }
            return retState;
        }

        public static bool GetMEAcquiredSecPartEnabled(bool isAcquired, eMEModeType mode)
        {
            bool retState = false;
            // The second part is enabled only when the ME is both acquired and in plain ME mode.
            if (isAcquired && mode.Equals(eMEModeType.kME))
            {
                retState = true;
            }

            return retState;
        }

        public static string GetOnTextFromBoolean(bool stateOn)
        {
            if (stateOn)
            {                
                return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/On").InnerText;
            }
            else
            {
                // An off state shows a fixed "---" placeholder rather than localized text.
                return "---";
            }
        }

        public static object GetPercentFromFloat(object value)
        {
            // The check is for the exact runtime type Float; any other type gives null, and a null
            // argument throws because GetType is called on it.
            if (value.GetType() == typeof(Float))
            {
                Float fValue = (Float)value;
                // The fraction is scaled to percent, so a Float of 0.25 becomes 25 percent.
                Percent percent = new Percent(((double)fValue * 100));
                return percent;
            }
            else
            {
                return null;
            }
        }

        public static string GetSourceNameFromLogicalSourceList(int sourceID)
        {
            string sourceName = string.Empty;

            SourceDispItem nSrcList = null;
            // The as-cast gives null when the list is not an ObservableCollection of
            // SourceDispItem, and the method then returns an empty name.
            ObservableCollection<SourceDispItem> sources = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<SourceDispItem>;
            if (sources != null && sources.Count > 0)
            {
                // Id 0 and ids larger than the list count give an empty name; id 3 reads the item
                // at index 2.
                if (sourceID != 0 && sources.Count >= sourceID)
                {
                    // Device Config Source id is 1 based, but our list is 0 based
                    nSrcList = sources[(sourceID - 1)];
                    if (nSrcList != null)
                    {
                        sourceName = nSrcList.Name;
                    }
                }
            }
            return sourceName;
        }

        public static Visibility GetLinearGraphUNCAL(double lumGain, double lumOffset)
        {
            Visibility gstate = Visibility.Hidden;
            // UNCAL is hidden only when gain is exactly 100 and offset exactly 0; any other value,
            // even a gain of 99.99, shows it.
            if (lumGain.Equals(100.00) && lumOffset.Equals(0.00))
            {
                gstate = Visibility.Hidden;
            }
            else
            {
                gstate = Visibility.Visible;
            }

            return gstate;
        }

        public static Visibility GetRadialGraphUNCAL(double chromaGain, double cbGain, double cbOffset, double crGain, double crOffset, double hue)
        {
            Visibility rstate = Visibility.Hidden;
            // The radial graph is hidden only when all six values sit exactly at their defaults,
            // with gains at 100 and offsets and hue at 0; one changed value makes it visible.
            if (chromaGain.Equals(100.00) && cbGain.Equals(100.00) && cbOffset.Equals(0.00) && crGain.Equals(100.00) && crOffset.Equals(0.00) && hue.Equals(0.00))
            {
                rstate = Visibility.Hidden;
            }
            else
            {
                rstate = Visibility.Visible;
            }

            return rstate;
        }

        /// <summary>
        /// GetActiveControl
        /// </summary>
        /// <param name="graphColor">The graphColor</param>
        /// <returns></returns>
        public static bool GetCCGraphActiveControl(Devices.E_ColorCorrectorPropertyGroup graphColor, Devices.E_ColorCorrectorPropertyGroup masterGraphColor, bool changeApply1, bool changeApply2)
        {
            bool state = false;
            // The graph of the master colour is always active; the other graphs depend on the two
            // change-apply flags.
            if (graphColor.Equals(masterGraphColor))
            {
                state = true;
            }
            else
            {
                switch (masterGraphColor)
                {
                    // For each master colour the first flag enables the earlier of the remaining
                    // two colours in red, green, blue order and the second flag the later one;
                    // with a red master, flag 1 covers green and flag 2 blue.
                    case E_ColorCorrectorPropertyGroup.kRed:
                        if (graphColor.Equals(E_ColorCorrectorPropertyGroup.kGreen) && changeApply1)
                        {
                            state = true;
                        }
                        else if (graphColor.Equals(E_ColorCorrectorPropertyGroup.kBlue) && changeApply2)
                        {
                            state = true;
                        }
                        else
                        {
                            state = false;
                        }
                        break;

                    case E_ColorCorrectorPropertyGroup.kGreen:
                        if (graphColor.Equals(E_ColorCorrectorPropertyGroup.kRed) && changeApply1)
                        {
                            state = true;
                        }
                        else if (graphColor.Equals(E_ColorCorrectorPropertyGroup.kBlue) && changeApply2)
                        {
                            state = true;
                        }
                        else
                        {
                            state = false;
                        }
                        break;

                    case E_ColorCorrectorPropertyGroup.kBlue:
                        if (graphColor.Equals(E_ColorCorrectorPropertyGroup.kRed) && changeApply1)
                        {
                            state = true;
                        }
                        else if (graphColor.Equals(E_ColorCorrectorPropertyGroup.kGreen) && changeApply2)
                        {
                            state = true;
                        }
                        else
                        {
                            state = false;
                        }
                        break;
                    // A master group other than red, green or blue leaves every non-matching graph
                    // inactive.
                    default:
                        state = false;
                        break;
                }
            }
            return state;
        }

        /// <summary>
        /// Returns the CheckBox status for CCR Graph
        /// </summary>
        /// <param name="state">The Current Group [1 - 6]</param>
        /// <param name="colorCorrector">The current CC [RGB].</param>
        /// <returns></returns>
        public static bool GetChangeApplyCheckedStatus(int state, Devices.E_ColorCorrectorPropertyGroup colorCorrector)
        {
            bool retState = false;
            // States 1, 2 and 4 tick only their own colour, red, green or blue; state 2 with red
            // gives false.
            if (state == 1 && colorCorrector.Equals(E_ColorCorrectorPropertyGroup.kRed))
            {
                retState = true;
            }
            else if (state == 2 && colorCorrector.Equals(E_ColorCorrectorPropertyGroup.kGreen))
            {
                retState = true;
            }
            else if (state == 4 && colorCorrector.Equals(E_ColorCorrectorPropertyGroup.kBlue))
            {
                retState = true;
            }
            else if (state == 3 || state == 5 || state == 6)
            {
                retState = true;
            }

            return retState;
        }

        /// <summary>
        /// Used in CCRControl.  Determines which ToggleButton is in forward or Backward mode.
        /// Used to set the IsChecked Attribute of the CCR buttons
        /// </summary>
        /// <param name="source"> The current high-lighted ToggleButton</param>
        /// <param name="target">The current Color to check for</param>
        /// <returns></returns>
        public static bool GetToggleButtonState(object source, object target)
        {
            bool state = false;
            // Uses the source's Equals override, so boxed enum values of the same type and value
            // compare equal; a null source throws.
            if (source.Equals(target))
            {
                state = true;
            }

            return state;
        }

        /// <summary>
        /// Gets the Router connection status.  The Switcher independently reports connection status of each
	    /// Primary and Secondary router.  During a switchover the routers detect each other's failure and change
	    /// their status regardless of whether or not they are active.  Hence any "Pri Inactive" and "Sec Inactive"
	    /// messages must be converted to "Switching Over" if and when they occur during a switchover.
	    /// This leaves us with 4 possible kSwitcherRouterConnStatus values: "Switching Over", "Pri Active", "Sec Active", 
        /// and "Both Routers Inactive" (or IPDST mode).
        /// </summary>
        /// <param name="routerConnStatus">The router conn status. [1-4]</param>
        /// <param name="router">Identifier to determine which controller.  [Pri, Sec, PriSec].</param>
        /// <returns>The value to Manipulate the Control</returns>
        public static double GetRouterConnectStatus(int routerConnStatus, string router)
        {
            // A router string other than "Primary", "Secondary" or "PriSec" keeps the default of
            // 3; the comparison is ordinal and case sensitive.
            double Arrow = 3;
            if (router.Equals("Primary"))
            {
                // The private indicators share one scale: 1 means active, 2 switching over, and 3
                // anything else.
                Arrow = GetPriIndicator(routerConnStatus);
            }
            else if (router.Equals("Secondary"))
            {
                Arrow = GetSecIndicator(routerConnStatus);
            }
            else if (router.Equals("PriSec"))
            {
                Arrow = GetPriSecIndicator(routerConnStatus);
            }

            return Arrow;
        }

        public static bool GetAirState(int status)
        {
            bool airState = false;
            // Any integer is accepted by the cast; only the in-transition value gives true.
            eMETransTallyType tstate = (eMETransTallyType)Enum.ToObject(typeof(eMETransTallyType), status);
            if (tstate.Equals(eMETransTallyType.kInTransition))
            {
                airState = true;
            }

            return airState;
        }

        public static bool GetPriPartitionIndicator(int state)
        {
            bool isPrimary = false;
            eMEPartitionType priPark = (eMEPartitionType)Enum.ToObject(typeof(eMEPartitionType), state);

            // The primary-plus-secondary partition sets both this indicator and the secondary one,
            // so both can be true together.
            if (priPark.Equals(eMEPartitionType.kPrimaryOnly))
            {
                isPrimary = true;
            }
            else if (priPark.Equals(eMEPartitionType.kPrimarySecondary))
            {
                isPrimary = true;
            }

            return isPrimary;
        }

        public static bool GetSecPartitionIndicator(int state)
        {
            bool isSecondary = false;

            eMEPartitionType secPark = (eMEPartitionType)Enum.ToObject(typeof(eMEPartitionType), state);

            // Mirror of GetPriPartitionIndicator: secondary-only or primary-plus-secondary gives
            // true.
            if (secPark.Equals(eMEPartitionType.kSecondaryOnly))
            {
                isSecondary = true;
            }
            else if (secPark.Equals(eMEPartitionType.kPrimarySecondary))
            {
                isSecondary = true;
            }

            return isSecondary;
        }

        /// <summary>
        /// Gets the IDPM indicator.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public static string GetIDPMIndicator(bool state)
        {
            string text = string.Empty;
            if (state)
            {
                // The text is a fixed label and is not localized; false gives an empty string.
                text = "iDPM";
            }
            
            return text;
        }      

        /// <summary>
        /// Gets the transition type text.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public static string GetTransitionTypeText(int state)
        {
            eMETransitionType transType = (eMETransitionType)Enum.ToObject(typeof(eMETransitionType), state);
            string transTxt = string.Empty;
            // The DVE transition types are shown with the User1 to User6 localized labels; a type
            // without a case gives an empty string.
            switch (transType)
            {
                case eMETransitionType.kMix:
                    transTxt = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/Mix").InnerText;
                    break;

                case eMETransitionType.kWipe1:
                    transTxt = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/Wipe1").InnerText;
                    break;

                case eMETransitionType.kWipe2:
                    transTxt = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/Wipe2").InnerText;
                    break;

                case eMETransitionType.kDVE1:
                    transTxt = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/User1").InnerText;
                    break;

                case eMETransitionType.kDVE2:
                    transTxt = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/User2").InnerText;
                    break;

                case eMETransitionType.kDVE3:
                    transTxt = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/User3").InnerText;
                    break;

                case eMETransitionType.kDVE4:
                    transTxt = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/User4").InnerText;
                    break;

                case eMETransitionType.kDVE5:
                    transTxt = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/User5").InnerText;
                    break;

                case eMETransitionType.kDVE6:
                    transTxt = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/User6").InnerText;
                    break;
            }

            return transTxt;
        }

        public static SuiteIDType GetSuite(short state)
        {
            // The value -1 is returned for every access map id that is not one of the eight
            // control-surface ids below.
            SuiteIDType id = (SuiteIDType)(-1);
            // The short is cast straight to eAccessMapID, so no range check is made; unknown
            // values fall through the switch.
            eAccessMapID map = (eAccessMapID)state;

            switch (map)
            {
                // The A and B surfaces of one suite map to the same suite id; GetSurfaceIndex
                // separates them, so an access map id splits into a suite and a surface.
                case eAccessMapID.kSuite_0_CS_A:            //10
                case eAccessMapID.kSuite_0_CS_B:            //11
                    id = SuiteIDType.kSuiteID0;
                    break;
                case eAccessMapID.kSuite_1_CS_A:            //12
                case eAccessMapID.kSuite_1_CS_B:            //13
                    id = SuiteIDType.kSuiteID1;
                    break;
                case eAccessMapID.kSuite_2_CS_A:            //14
                case eAccessMapID.kSuite_2_CS_B:            //15
                    id = SuiteIDType.kSuiteID2;
                    break;
                case eAccessMapID.kSuite_3_CS_A:            //16
                case eAccessMapID.kSuite_3_CS_B:            //17
                    id = SuiteIDType.kSuiteID3;
                    break;
            }

            return id;
        }

        public static string GetSuiteName(SuiteIDType suite)
        {
            string sName = string.Empty;
            switch (suite)
            {
                case SuiteIDType.kSuiteID0:
                    // Suite 0 reads the base SystemConfig, and suites 1 to 3 read the configs
                    // numbered 2 to 4; any other suite gives an empty name.
                    sName = Convert.ToString(SystemResources.Frame.SystemConfig.SuiteName.Property);
                    break;
                case SuiteIDType.kSuiteID1:
                    sName = Convert.ToString(SystemResources.Frame.SystemConfigSuite2.SuiteName.Property);
                    break;

                case SuiteIDType.kSuiteID2:
                    sName = Convert.ToString(SystemResources.Frame.SystemConfigSuite3.SuiteName.Property);
                    break;

                case SuiteIDType.kSuiteID3:
                    sName = Convert.ToString(SystemResources.Frame.SystemConfigSuite4.SuiteName.Property);
                    break;
            }
            return sName;
        }

        public static string GetSurfaceName(short state)
        {
            string name = string.Empty;
            // The short is compared against the int case constants, so the same ten-to-seventeen
            // ids as GetSuite apply; any other value gives an empty name.
            switch (state)
            {
                case (int)eAccessMapID.kSuite_0_CS_A:       //10
                case (int)eAccessMapID.kSuite_1_CS_A:       //12
                case (int)eAccessMapID.kSuite_2_CS_A:       //14
                case (int)eAccessMapID.kSuite_3_CS_A:       //16
                    name = "CS A";
                    break;
                case (int)eAccessMapID.kSuite_0_CS_B:       //11
                case (int)eAccessMapID.kSuite_1_CS_B:       //13
                case (int)eAccessMapID.kSuite_2_CS_B:       //15
                case (int)eAccessMapID.kSuite_3_CS_B:       //17
                    name = "CS B";
                    break;
            }

            return name;
        }

        public static int GetSurfaceIndex(short state)
        {
            // The result is 0 for surface A, 1 for surface B and -1 for any other id, matching the
            // names from GetSurfaceName.
            int surfaceIndex = -1;
            switch (state)
            {
                case (int)eAccessMapID.kSuite_0_CS_A:       //10
                case (int)eAccessMapID.kSuite_1_CS_A:       //12
                case (int)eAccessMapID.kSuite_2_CS_A:       //14
                case (int)eAccessMapID.kSuite_3_CS_A:       //16
                    surfaceIndex = 0;
                    break;
                case (int)eAccessMapID.kSuite_0_CS_B:       //11
                case (int)eAccessMapID.kSuite_1_CS_B:       //13
                case (int)eAccessMapID.kSuite_2_CS_B:       //15
                case (int)eAccessMapID.kSuite_3_CS_B:       //17
                    surfaceIndex = 1;
                    break;
            }
            return surfaceIndex;
        }

        #region Private Methods

        /// <summary>
        /// Gets the pri indicator.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        private static double GetPriIndicator(int status)
        {
            double pri = 0;

            // Only the priority-active status gives 1; the alternate statuses give 3 here, as the
            // primary router is not the one reported.
            if (status == (int)eSwitcherRouterConnStatus.kPriorityActive)
            {
                pri = 1;
            }
            else if (status == (int)eSwitcherRouterConnStatus.kPriSwitchover)
            {
                //"Switching Over";
                pri = 2;
            }
            else
            {
                // Any status other than active or switching over, including the alternate ones,
                // gives 3.
                pri = 3;
            }

            return pri;
        }
        
        /// <summary>
        /// Gets the sec indicator.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        private static double GetSecIndicator(int status)
        {
            double sec = 0;

            // Mirror of GetPriIndicator for the alternate router: alternate-active gives 1 and
            // alternate switchover gives 2.
            if (status == (int)eSwitcherRouterConnStatus.kAlternateActive)
            {
                //"Active";
                sec = 1;
            }
            else if (status == (int)eSwitcherRouterConnStatus.kAltSwitchover)
            {
                //"Switching Over";
                sec = 2;

            }
            else
            {
                //"Offline";
                sec = 3;
            }

            return sec;
        }

        /// <summary>
        /// Gets the pri sec indicator.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        private static double GetPriSecIndicator(int status)
        {
            double priSec = 0;

            // For the combined view either router being active gives 1, regardless of which one.
            if (status == (int)eSwitcherRouterConnStatus.kPriorityActive ||
                status == (int)eSwitcherRouterConnStatus.kAlternateActive)
            {
                //"Active";
                priSec = 1;
            }
            else if (status == (int)eSwitcherRouterConnStatus.kPriSwitchover ||
                     status == (int)eSwitcherRouterConnStatus.kAltSwitchover)
            {
                //"Switching Over";
                priSec = 2;
            }
            else
            {
                //"Offline";
                priSec = 3;
            }

            return priSec;
        }
        #endregion

        /// <summary>
        /// Cached result of the registry check, valid only after isBririlorHardwareInit is set.
        /// </summary>
        private static bool isBririlorHardware = false;
        /// <summary>
        /// Marks that the registry has been queried, so the check runs at most once per process
        /// unless both fields are reset.
        /// </summary>
        private static bool isBririlorHardwareInit = false;


        public static bool IsTakoPanel
        {
        // Returns true if the panel is currently configured as Tako panel (not SPT). 
            get
            {
              // KSP panels are counted as Tako panels too; the panel type is read from the window
              // model singleton on each access.
              return(MMS_Window_Model.GetInstance().PanelType == E_PanelType.TakoPanel)||
                  (MMS_Window_Model.GetInstance().PanelType == E_PanelType.KSPPanel);
            }
        }


        public static bool IsBririlorHardware
        {
            // Returns true if the Panel Hardware is a Bririlor hardware platform
            get
            {
                // The hardware does not change while running, so the first read queries the
                // registry and later reads return the cached value.
                if(!isBririlorHardwareInit)
                {
                    isBririlorHardware = GvRegistry.The.IsRunningBririlorPanel();
                    isBririlorHardwareInit = true;
                }

                return(isBririlorHardware);
            }
        }

        public static bool IsBririlorPanel
        {
            // Returns true if the panel type is Bririlor, regardless of hardware.
            get
            {
                // Unlike IsBririlorHardware, this reads the configured panel type on every access
                // and is not cached.
                return(MMS_Window_Model.GetInstance().PanelType == E_PanelType.BririlorPanel);
            }
        }

        public static bool IsKayenne_V3Panel
        {
            // Returns true if the panel type is Kayenne V3, regardless of hardware.
            get
            {
                return(MMS_Window_Model.GetInstance().PanelType == E_PanelType.Kayenne_V3Panel);
            }
        }


        /// <summary>
        /// Determines whether [is valid ip] [the specified addr].
        /// </summary>
        /// <param name="addr">The addr.</param>
        /// <returns>
        ///   <c>true</c> if [is valid ip] [the specified addr]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsValidIP(string addr)
        {
            //Create our Regular Expression object
            string ValidIpAddressRegex = @"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
            Regex re = new Regex(ValidIpAddressRegex);
            bool result = false;


            // Regex.IsMatch throws on null, so only the empty string is handled here; a null
            // address throws.
            if (addr == "")
            {
                result = false;
                return (result);
            }
            else
            {
                result = re.IsMatch(addr);
            }

            return (result);


        }

        /// <summary>
        /// 
        /// This function is based on the legacy VB implementation that allowed 0.0.0.0
        /// Required for the LCC and PTP config
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="okZero"></param>
        /// <returns></returns>
        public static bool IsValidIP(string addr, bool okZero = false )
        {
            // A call with one argument binds to the single-parameter overload under C# overload
            // rules, so this zero exception applies only when okZero is passed as true.
            if ((okZero) &&  (string.CompareOrdinal(addr, "0.0.0.0") == 0))
                return true;
            //Create our Regular Expression object
            string ValidIpAddressRegex = @"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
            Regex re = new Regex(ValidIpAddressRegex);
            bool result = false;


            if (addr == "")
            {
                result = false;
                return (result);
            }
            else
            {
                result = re.IsMatch(addr);
            }

            return (result);


        }

        /// <summary>
        /// Converts a IP (string ) to long
        /// </summary>
        /// <param name="addr"></param>
        /// <returns></returns>
        public static long IPAddressToLong(string addr)
        {
            string[] ipbytes;
            double num = 0;

            // A null, empty or invalid address gives 0, which cannot be told apart from any other
            // reason for a zero result.
            if ((!string.IsNullOrEmpty(addr)) && IsValidIP(addr))
            {
                ipbytes = addr.Split('.');
                for (int i = ipbytes.Length - 1; i >= 0; i--)
                {
                    num += int.Parse(ipbytes[i]) * Math.Pow(256, i);
                }
            }

            // The sum is built as a double so that 256^3 terms do not overflow an int; the largest
            // sum is below 2^32 and fits exactly.
            return ((long)num);
        }

        /// <summary>
        /// Converts the uint32 (prop.Property as uint32 ) to Standard IP text.
        /// </summary>
        /// <param name="prop"></param>
        /// <returns></returns>
        public static string IPToString(IProperty prop)
        {
            string rPortAddress = "0.0.0.0";

            if (prop.Property != null)
            {
                rPortAddress = new IPAddress((uint)(prop.Property)).ToString();
            }

            return rPortAddress;
        }

        public static string UInt32ToIpString(uint ip)
        {
            string rPortAddress = "0.0.0.0";
            rPortAddress = new IPAddress(ip).ToString();
            return rPortAddress;
        }

        /// <summary>
        /// Converts the uint32 property to Standard IP text.
        /// </summary>
        /// <param name="prop">The prop as uint32</param>
        /// <returns></returns>
        public static string Uint32ToIPString(IProperty prop)
        {
            string rPortAddress = "0.0.0.0";

            if (prop.Property != null)
            {
                rPortAddress = new IPAddress((uint)(prop.Property)).ToString();
            }

            return rPortAddress;
        }

        /// <summary>
        /// Gets an IP address as string.
        /// </summary>
        /// <param name="prop"></param>
        /// <returns></returns>
        public static string GetIPAddressString(IProperty prop)
        {
            string ip = "0.0.0.0";
            if (prop.Property != null)
            {
                // Convert.ToUInt32 accepts other numeric types and numeric strings, unlike the
                // unboxing casts in IPToString and Uint32ToIPString, but throws on negative
                // values.
                UInt32 utmp = Convert.ToUInt32(prop.Property);
                UInt32 b1 = (utmp & 0xff000000) >> 24;
                UInt32 b2 = (utmp & 0x00ff0000) >> 16;
                UInt32 b3 = (utmp & 0x0000ff00) >> 8;
                UInt32 b4 = utmp & 0x000000ff;

                ip = new string(String.Concat(b4, ".", b3, ".", b2, ".", b1).ToCharArray());
            }

            return ip;
        }

        /// <summary>
        /// Determines whether [is valid clip store] [the specified cs].
        /// </summary>
        /// <param name="cs">The cs.</param>
        /// <returns>
        ///   <c>true</c> if [is valid clip store] [the specified cs]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsValidClipStore(int cs)
        {
            // Only the BVW and Odetics protocol values count as valid for a ClipStore; the
            // argument is compared as a protocol number.
            return (cs == (int)eSrcMachineProtocolType.kBVW || cs == (int)eSrcMachineProtocolType.kOdetics);
        }

        public static string TimeSpanFromFrame(float noFrame, float frameRate = 0)
        {
            // Rates of 1 or less, including the default 0, fall back to 30 frames per second,
            // which also avoids dividing by zero.
            if (frameRate <= 1)
            {
                frameRate = 30.0f;
            }

            // With 95 frames at 30 fps the seconds are 3, giving "00:03:05"; at 25 fps the result
            // is "00:03:20".
            int seconds = (int)(noFrame / frameRate);

            int mins = seconds / 60;
            int secs = seconds % 60;
            // Float remainder keeps the frames within the second, and the int cast drops any
            // fraction.
            int frames = (int)(noFrame % frameRate);

            // Minutes are not wrapped into hours, so 3600 seconds at any rate is shown as
            // "60:00:00".
            return string.Format("{0}:{1}:{2}", mins.ToString("00"), secs.ToString("00"), frames.ToString("00"));
        }

        public static eVideoFrameRate GetVideoFrameRate()
        {
            // The configured video mode may be missing, in which case the method falls back to
            // kFR_60 below.
            object value = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;

            if (value != null)
            {
                // Enum.Parse of the value's text accepts either a member name or a numeric string;
                // text matching neither throws an ArgumentException.
                switch ((eFrameVideoMode)Enum.Parse(typeof(eFrameVideoMode), value.ToString()))
                {

                    // SD modes map to the 25 or 30 frame family, PAL to 25 and both NTSC variants
                    // to 30.
                    case eFrameVideoMode.kMode_PAL: { return eVideoFrameRate.kFR_25; }
                    case eFrameVideoMode.kMode_NTSC: { return eVideoFrameRate.kFR_30; }
                    case eFrameVideoMode.kMode_NTSCJ: { return eVideoFrameRate.kFR_30; }

                    // 50 / 59.94 / 60 formats
                    case eFrameVideoMode.kMode_10i_720p_50_10b:
                    case eFrameVideoMode.kMode_1080p_50_8b:
                    case eFrameVideoMode.kMode_10i_1080p_50_10b:
                    case eFrameVideoMode.kMode_4kqhd_50_8b:
                    case eFrameVideoMode.kMode_10i_4kqhd_50_10b:
                    case eFrameVideoMode.kMode_2160p_50_8b:
                    // The 50 modes share the 25 family, and the 59.94 and 60 modes below share the
                    // 30 family.
                    case eFrameVideoMode.kMode_10i_2160p_50_10b: { return eVideoFrameRate.kFR_25; }

                    case eFrameVideoMode.kMode_10i_720p_5994_10b:
                    case eFrameVideoMode.kMode_1080p_5994_8b:
                    case eFrameVideoMode.kMode_10i_1080p_5994_10b:
                    case eFrameVideoMode.kMode_4kqhd5994_8b:
                    case eFrameVideoMode.kMode_10i_4kqhd5994_10b:
                    case eFrameVideoMode.kMode_2160p_5994_8b:
                    case eFrameVideoMode.kMode_10i_2160p_5994_10b: { return eVideoFrameRate.kFR_30; }

                    case eFrameVideoMode.kMode_10i_720p_60_10b:
                    case eFrameVideoMode.kMode_1080p_60_8b:
                    case eFrameVideoMode.kMode_10i_1080p_60_10b:
                    case eFrameVideoMode.kMode_4kqhd_60_8b:
                    case eFrameVideoMode.kMode_10i_4kqhd_60_10b:
                    case eFrameVideoMode.kMode_2160p_60_8b:
                    case eFrameVideoMode.kMode_10i_2160p_60_10b: { return eVideoFrameRate.kFR_30; }

                    // 23.98 / 24 / 25 / 29.97 / 30 formats
                    case eFrameVideoMode.kMode_1080o_2398_8b:
                    case eFrameVideoMode.kMode_1080p_2398_8b_slow:
                    case eFrameVideoMode.kMode_10i_1080o_2398_10b:
                    case eFrameVideoMode.kMode_1080p_2398_8b:
                    case eFrameVideoMode.kMode_10i_1080p_2398_10b_slow:
                    case eFrameVideoMode.kMode_10i_1080p_2398_10b:
                    // The 23.98 and 24 modes both map to kFR_24, 25 to kFR_25, and 29.97 and 30 to
                    // kFR_30.
                    case eFrameVideoMode.kMode_2160p_2398_8b: { return eVideoFrameRate.kFR_24; }

                    case eFrameVideoMode.kMode_1080o_24_8b:
                    case eFrameVideoMode.kMode_1080p_24_8b_slow:
                    case eFrameVideoMode.kMode_10i_1080o_24_10b:
                    case eFrameVideoMode.kMode_1080p_24_8b:
                    case eFrameVideoMode.kMode_10i_1080p_24_10b_slow:
                    case eFrameVideoMode.kMode_10i_1080p_24_10b:
                    case eFrameVideoMode.kMode_2160p_24_8b: { return eVideoFrameRate.kFR_24; }

                    case eFrameVideoMode.kMode_1080o_25_8b:
                    case eFrameVideoMode.kMode_1080p_25_8b_slow:
                    case eFrameVideoMode.kMode_10i_1080o_25_10b:
                    case eFrameVideoMode.kMode_1080p_25_8b:
                    case eFrameVideoMode.kMode_10i_1080p_25_10b_slow:
                    case eFrameVideoMode.kMode_10i_1080p_25_10b:
                    case eFrameVideoMode.kMode_2160p_25_8b: { return eVideoFrameRate.kFR_25; }

                    case eFrameVideoMode.kMode_1080o_2997_8b:
                    case eFrameVideoMode.kMode_1080p_2997_8b_slow:
                    case eFrameVideoMode.kMode_10i_1080o_2997_10b:
                    case eFrameVideoMode.kMode_1080p_2997_8b:
                    case eFrameVideoMode.kMode_10i_1080p_2997_10b_slow:
                    case eFrameVideoMode.kMode_10i_1080p_2997_10b:
                    case eFrameVideoMode.kMode_2160p_2997_8b: { return eVideoFrameRate.kFR_30; }

                    case eFrameVideoMode.kMode_1080o_30_8b:
                    case eFrameVideoMode.kMode_1080p_30_8b_slow:
                    case eFrameVideoMode.kMode_10i_1080o_30_10b:
                    case eFrameVideoMode.kMode_1080p_30_8b:
                    case eFrameVideoMode.kMode_10i_1080p_30_10b_slow:
                    case eFrameVideoMode.kMode_10i_1080p_30_10b:
                    case eFrameVideoMode.kMode_2160p_30_8b: { return eVideoFrameRate.kFR_30; }

                    // interlaced HD formats
                    case eFrameVideoMode.kMode_1080i_5994:
                    // Interlaced 1080 modes follow their field rate: 59.94 maps to 30 and 50 maps
                    // to 25.
                    case eFrameVideoMode.kMode_10i_1080i_5994: { return eVideoFrameRate.kFR_30; }
                    case eFrameVideoMode.kMode_1080i_50:
                    case eFrameVideoMode.kMode_10i_1080i_50: { return eVideoFrameRate.kFR_25; }

                    case eFrameVideoMode.kMode_720p_50_8b: { return eVideoFrameRate.kFR_25; }
                    case eFrameVideoMode.kMode_720p_5994_8b: { return eVideoFrameRate.kFR_30; }
                    case eFrameVideoMode.kMode_720p_60_8b: { return eVideoFrameRate.kFR_30; }
                }
            }

            // Reached when the mode is missing or has no case above; kFR_60 is returned only in
            // these two situations.
            return eVideoFrameRate.kFR_60;
        }

        public static bool IsVideoFrameRateProgressive()
        {
            bool isProgressive = false;
            object value = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;

            if (value != null)
            {
                // The same parse as GetVideoFrameRate; a missing mode or one without a case leaves
                // the result false.
                switch ((eFrameVideoMode)Enum.Parse(typeof(eFrameVideoMode), value.ToString()))
                {
                    // SD modes are reported as not progressive.
                    case eFrameVideoMode.kMode_PAL:
                    case eFrameVideoMode.kMode_NTSC:
                    case eFrameVideoMode.kMode_NTSCJ:
                        isProgressive = false;
                        break;

                    case eFrameVideoMode.kMode_10i_720p_50_10b:
                    case eFrameVideoMode.kMode_10i_720p_5994_10b:
                    case eFrameVideoMode.kMode_10i_720p_60_10b:
                    case eFrameVideoMode.kMode_1080p_50_8b:
                    case eFrameVideoMode.kMode_1080p_5994_8b:
                    case eFrameVideoMode.kMode_1080p_60_8b:
                    case eFrameVideoMode.kMode_10i_1080p_50_10b:
                    case eFrameVideoMode.kMode_10i_1080p_5994_10b:
                    case eFrameVideoMode.kMode_10i_1080p_60_10b:
                    case eFrameVideoMode.kMode_4kqhd_50_8b:
                    case eFrameVideoMode.kMode_4kqhd5994_8b:
                    case eFrameVideoMode.kMode_4kqhd_60_8b:
                    case eFrameVideoMode.kMode_1080p_2398_8b_slow:
                    case eFrameVideoMode.kMode_1080p_24_8b_slow:
                    case eFrameVideoMode.kMode_1080p_25_8b_slow:
                    case eFrameVideoMode.kMode_1080p_2997_8b_slow:
                    case eFrameVideoMode.kMode_1080p_30_8b_slow:
                    case eFrameVideoMode.kMode_1080p_2398_8b:
                    case eFrameVideoMode.kMode_1080p_24_8b:
                    case eFrameVideoMode.kMode_1080p_25_8b:
                    case eFrameVideoMode.kMode_1080p_2997_8b:
                    case eFrameVideoMode.kMode_1080p_30_8b:
                        isProgressive = true;
                        break;

                    // The 1080o modes, in 8 and 10 bit forms, are reported as not progressive,
                    // unlike the 1080p modes above.
                    case eFrameVideoMode.kMode_1080o_2398_8b:
                    case eFrameVideoMode.kMode_1080o_24_8b:
                    case eFrameVideoMode.kMode_1080o_25_8b:
                    case eFrameVideoMode.kMode_1080o_2997_8b:
                    case eFrameVideoMode.kMode_1080o_30_8b:
                    case eFrameVideoMode.kMode_10i_1080o_2398_10b:
                    case eFrameVideoMode.kMode_10i_1080o_24_10b:
                    case eFrameVideoMode.kMode_10i_1080o_25_10b:
                    case eFrameVideoMode.kMode_10i_1080o_2997_10b:
                    case eFrameVideoMode.kMode_10i_1080o_30_10b:
                        isProgressive = false;
                        break;

                    // HD SDI formats
                    case eFrameVideoMode.kMode_1080i_5994:
                    case eFrameVideoMode.kMode_10i_1080i_5994:
                    case eFrameVideoMode.kMode_1080i_50:
                    case eFrameVideoMode.kMode_10i_1080i_50:
                        isProgressive = false;
                        break;

                    // The 8-bit 720p modes are progressive, like their 10-bit forms above.
                    case eFrameVideoMode.kMode_720p_50_8b:
                    case eFrameVideoMode.kMode_720p_5994_8b:
                    case eFrameVideoMode.kMode_720p_60_8b:
                        isProgressive = true;
                        break;

                    // The 10-bit 4K and 1080p modes and all 2160p modes are progressive, including
                    // the slow variants.
                    case eFrameVideoMode.kMode_10i_4kqhd_50_10b:
                    case eFrameVideoMode.kMode_10i_4kqhd5994_10b:
                    case eFrameVideoMode.kMode_10i_4kqhd_60_10b:
                    case eFrameVideoMode.kMode_10i_1080p_2398_10b_slow:
                    case eFrameVideoMode.kMode_10i_1080p_24_10b_slow:
                    case eFrameVideoMode.kMode_10i_1080p_25_10b_slow:
                    case eFrameVideoMode.kMode_10i_1080p_2997_10b_slow:
                    case eFrameVideoMode.kMode_10i_1080p_30_10b_slow:
                    case eFrameVideoMode.kMode_10i_1080p_2398_10b:
                    case eFrameVideoMode.kMode_10i_1080p_24_10b:
                    case eFrameVideoMode.kMode_10i_1080p_25_10b:
                    case eFrameVideoMode.kMode_10i_1080p_2997_10b:
                    case eFrameVideoMode.kMode_10i_1080p_30_10b:
                    case eFrameVideoMode.kMode_2160p_50_8b:
                    case eFrameVideoMode.kMode_2160p_5994_8b:
                    case eFrameVideoMode.kMode_2160p_60_8b:
                    case eFrameVideoMode.kMode_2160p_2398_8b:
                    case eFrameVideoMode.kMode_2160p_24_8b:
                    case eFrameVideoMode.kMode_2160p_25_8b:
                    case eFrameVideoMode.kMode_2160p_2997_8b:
                    case eFrameVideoMode.kMode_2160p_30_8b:
                    case eFrameVideoMode.kMode_10i_2160p_50_10b:
                    case eFrameVideoMode.kMode_10i_2160p_5994_10b:
                    case eFrameVideoMode.kMode_10i_2160p_60_10b:
                        isProgressive = true;
                        break;
                }
            }
            return (isProgressive);
        }

        /// <summary>
        /// Determines whether [is video frame rate slow progressive].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is video frame rate slow progressive]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsVideoFrameRateSlowProgressive()
        {
            // Reads the same configured video mode as the other frame-rate helpers; a missing mode
            // gives false.
            object value = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;

            if (value != null)
            {
                switch ((eFrameVideoMode)Enum.Parse(typeof(eFrameVideoMode), value.ToString()))
                {

                    // Only the ten slow modes, five 8-bit and five 10-bit, give true; every other
                    // mode falls through to false.
                    case eFrameVideoMode.kMode_1080p_2398_8b_slow:
                    case eFrameVideoMode.kMode_1080p_24_8b_slow:
                    case eFrameVideoMode.kMode_1080p_25_8b_slow:
                    case eFrameVideoMode.kMode_1080p_2997_8b_slow:
                    case eFrameVideoMode.kMode_1080p_30_8b_slow:
                    case eFrameVideoMode.kMode_10i_1080p_2398_10b_slow:
                    case eFrameVideoMode.kMode_10i_1080p_24_10b_slow:
                    case eFrameVideoMode.kMode_10i_1080p_25_10b_slow:
                    case eFrameVideoMode.kMode_10i_1080p_2997_10b_slow:
                    case eFrameVideoMode.kMode_10i_1080p_30_10b_slow:
                        return true;
                }
            }

            return false;

        }

    }
}
