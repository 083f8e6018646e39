/*
 * Static helpers that connect application code to the CPL client's command interface. SetProperty
 * and SetDefaultProperty pick a typed setter on CplClient.CPLProvider.Instance.Command from the
 * exact runtime type of a value. A few wrapper types are scaled before they are sent as floats.
 * Most other members pack and unpack E_DID device ids. Those built here by arithmetic keep a
 * header in the top byte and small fields in the nibbles below it; the rest are delegated to
 * CPLDeviceIdEncoder. Several decoders read Frame.Instance.ResourceModel.NumberOfMEPerFrame to
 * remap ME numbers of 11 and above, so that frame model must be reachable when they are called.
 */
#region

using System;
using System.Diagnostics;
using CsLib;
using Devices.CPLClientDotNet;
using LogNut;
using SharedEnums;

#endregion

namespace Devices
{
    /// <summary>
    /// Holds no state. Every member is static, and every call to the CPL client goes through the
    /// singleton command object fetched at the moment of the call.
    /// </summary>
    public class CPLHelper
    {
        /// <summary>
        /// Product IDs a client reports for itself.
        /// </summary>
        public enum Devices
        {
            K2KSP
        }

        /// <summary>
        /// set property
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="did"></param>
        /// <param name="newValue"></param>
        /// <param name="setType"></param>
        public static void SetProperty(E_PID pid, E_DID did, object newValue, E_Cpl2SetType setType = E_Cpl2SetType.kCpl2Absolute)
        {
            // Any exception from the type dispatch or from the client setter is logged here and
            // then rethrown. Callers still see the failure, with the pid, did and value recorded
            // first.
            try
            {
                // A null value sends nothing and raises nothing. Without this check, GetType below
                // would throw a NullReferenceException, and that would be logged and rethrown.
                if (newValue != null)
                {
                    // Passing the runtime type makes the private overload match exact types. A
                    // boxed enum, or a subclass of a listed type, will not match any branch.
                    SetProperty( pid, did, newValue, newValue.GetType(), setType);
                }
            }
            catch (Exception ex)
            {
                // The log text carries the pid, the did and the value rendered by
                // Convert.ToString. This keeps the failing request identifiable once the exception
                // is rethrown.
                LogManager.LogException("pid = " + pid + ", did = " + did + 
                    ", newValue = " + StringLib.AsNonNullString(Convert.ToString(newValue)), ex);
                // A bare throw rethrows the same exception object, so the original stack trace is
                // kept for the caller.
                throw;
            }
        }

        /// <summary>
        /// Compares the given type with each supported type in turn, using plain equality, and
        /// calls the matching typed setter with the caller's set type. Every cast below unboxes or
        /// converts a value whose type the branch has just confirmed, so these casts cannot fail on
        /// type.
        /// </summary>
        private static void SetProperty(E_PID pid, E_DID did, object newValue, Type type, E_Cpl2SetType setType)
        {
            // The command object is looked up afresh on each call rather than cached, so it
            // reflects whatever the provider holds at this moment.
            var cpl = CplClient.CPLProvider.Instance.Command;
            
            if (type == typeof(float))
            {
                var tmpValue = (float) newValue;
                cpl.SetFloat(pid, did, setType, tmpValue);
            }
            else if (type == typeof(CplClient.Float))
            {
                // The Float wrapper goes through its own conversion to float and is sent unscaled.
                // Unlike the percentage-style wrappers below, it is not divided by 100.
                var tmpValue = (float)((CplClient.Float)newValue);
                cpl.SetFloat(pid, did, setType, tmpValue);
            }
            else if(type == typeof(short))
            {
                var tmpValue = (short) newValue;
                cpl.SetInt16(pid, did, setType, tmpValue);
            }
            else if(type == typeof(int))
            {
                var tmpValue = (int) newValue;
                cpl.SetInt32(pid, did, setType, tmpValue);
            }
            else if (type == typeof(ushort))
            {
                var tmpValue = (ushort) newValue;
                cpl.SetUInt16(pid, did, setType, tmpValue);
            }
            else if (type == typeof(uint))
            {
                var tmpValue = (uint) newValue;
                cpl.SetUInt32(pid, did, setType, tmpValue);
            }
            else if (type == typeof(bool))
            {
                var tmpValue = (bool) newValue;
                cpl.SetBool(pid, did, setType, tmpValue);
            }
            else if (type == typeof(string))
            {
                var tmpValue = newValue as string;
                // Strings are sent through SetpChar. A null string never reaches here, because the
                // public overload returns early on null values.
                cpl.SetpChar(pid, did, setType, tmpValue);
				tmpValue = null;
            }
            else if (type == typeof(CplClient.Percent))
            {
                // Percent is converted to float and divided by 100 before sending. A Percent of 50
                // is therefore sent as 0.5f.
                var tmpValue = ((float)((CplClient.Percent)newValue)) / 100;
                cpl.SetFloat(pid, did, setType, tmpValue);
            }
            else if (type == typeof(CplClient.Degree))
            {
                // Degree is converted to float and sent without scaling, so 90 goes out as 90.0f.
                var tmpValue = (float)((CplClient.Degree)newValue);
                cpl.SetFloat(pid, did, setType, tmpValue);
            }
            else if (type == typeof(CplClient.IRE))
            {
                // IRE is divided by 100 like Percent, so an IRE of 75 is sent as 0.75f.
                var tmpValue = ((float)((CplClient.IRE)newValue)) / 100;
                cpl.SetFloat(pid, did, setType, tmpValue);
            }
            else if (type == typeof(CplClient.SPercent))
            {
                // SPercent uses the same divide-by-100 scaling: 25 is sent as 0.25f.
                var tmpValue = ((float)((CplClient.SPercent)newValue)) / 100;
                cpl.SetFloat(pid, did, setType, tmpValue);
            }
            else if (type == typeof(CplClient.SecFrame))
            {
                // SecFrame is also divided by 100, so a SecFrame of 150 goes out as 1.5f.
                var tmpValue = ((float)((CplClient.SecFrame)newValue)) / 100;
                cpl.SetFloat(pid, did, setType, tmpValue);
            }
            else
            {
                // Any other type ends here. The public SetProperty logs this exception and
                // rethrows it, so nothing is sent for the value.
                throw new InvalidCastException("CPLHelper.SetProperty - Unsupported data type!");
            }
        }
        /// <summary>
        /// Reads ME from bits 0–3 and Keyer from bits 4–7 of the did. Example: a did ending in 0x25
        /// gives ME 5 and Keyer 2. Bits 8 and above are not checked.
        /// </summary>
        public static void GetKeyerID(E_DID did, out int ME, out int Keyer, bool adjustForBME = true)
        {
            var tmpDID = (int) did;
            ME = tmpDID & 0xF;
            Keyer = (tmpDID & 0xF0) >> 4;
            // ME numbers of 11 and above are shifted down by NumberOfMEPerFrame - 1. With 4 MEs
            // per frame, ME 12 becomes 12 - 3 = 9. Passing false for adjustForBME returns the raw
            // nibble.
            if (adjustForBME && ME >= 11)
            {
                ME -= (Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1);
            }
        }
        /// <summary>
        /// Same ME and Keyer nibbles as GetKeyerID, plus Wipe from bits 12–15. Bits 8–11 are
        /// skipped. The ME adjustment here always applies and has no flag.
        /// </summary>
        public static void GetKeyerWipeID(E_DID did, out int ME, out int Keyer, out int Wipe)
        {
            var tmpDID = (int)did;
            ME = tmpDID & 0xF;
            Keyer = (tmpDID & 0xF0) >> 4;
            Wipe = (tmpDID & 0xF000) >> 12;
            if (ME >= 11)
            {
                ME -= (Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1);
            }
        }
        /// <summary>
        /// Splits only the two low nibbles, with no ME adjustment. A did ending in 0x31 gives EDPM
        /// 1 and Channel 3.
        /// </summary>
        public static void GetChannelID(E_DID did, out int EDPM, out int Channel)
        {
            var tmpDID = (int)did;
            EDPM = tmpDID & 0xF;
            Channel = (tmpDID & 0xF0) >> 4;
        }
        /// <summary>
        /// Like GetChannelID, plus Wipe from bits 12–15. Example: low bits 0x2031 give EDPM 1,
        /// Channel 3 and Wipe 2.
        /// </summary>
        public static void GetChannelWipeID(E_DID did, out int EDPM, out int Channel, out int Wipe)
        {
            var tmpDID = (int)did;
            EDPM = tmpDID & 0xF;
            Channel = (tmpDID & 0xF0) >> 4;
            Wipe = (tmpDID & 0xF000) >> 12;
        }
        /// <summary>
        /// Decodes ME and Keyer as GetKeyerID does, but first requires the did to carry 4 in bits
        /// 24–27.
        /// </summary>
        public static void GetBkgdID(E_DID did, out int ME, out int Keyer, bool adjustForBME = true)
        {
            var tmpDID = (int)did;
            // The mask covers only bits 24–27, so bits 28–31 are not compared. A did such as
            // 0x04000021 passes and gives ME 1 and Keyer 2. A mismatch throws a plain Exception
            // before any out value is assigned.
            if ((tmpDID & 0xF000000) != 0x4000000)
                throw new Exception("Invalid DID");
            ME = tmpDID & 0xF;
            Keyer = (tmpDID & 0xF0) >> 4;
            if (adjustForBME && ME >= 11)
            {
                ME -= (Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1);
            }
        }

        /// <summary>
        /// Reads three nibbles, ME (0–3), Part (4–7) and TransWipe (8–11), without checking the
        /// header. Example: low bits 0x213 give ME 3, Part 1 and TransWipe 2.
        /// </summary>
        public static void GetPartTransWipeID(E_DID did, out int ME, out int Part, out int TransWipe, bool adjustForBME=true)
        {
            var tmpDID = (int) did;
            ME = tmpDID & 0xF;
            Part = (tmpDID & 0xF0) >> 4;
            TransWipe = (tmpDID & 0xF00) >> 8;
            if (adjustForBME && ME >= 11)
            {
                ME -= (Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1);
            }
        }
        /// <summary>
        /// Requires 3 in bits 24–27, then reads ME and Partition. The value built by
        /// EncodeMEPartitionSubLevelID(2, 1), 0x3000121, decodes back to ME 1 and Partition 2.
        /// </summary>
        public static void GetPartitionID(E_DID did, out int ME, out int Partition)
        {
            var tmpDID = (int)did;
            if ((tmpDID & 0xF000000) != 0x3000000)
                throw new Exception("Invalid DID");
            ME = tmpDID & 0xF;
            Partition = (tmpDID & 0xF0) >> 4;
            if (ME >= 11)
            {
                ME -= (Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1);
            }
        }
        /// <summary>
        /// Same header check and nibbles as GetPartitionID, plus UserTrans from bits 8–11. For
        /// 0x3000121 the third nibble is 1, so UserTrans is 1.
        /// </summary>
        public static void GetUserTransID(E_DID did, out int ME, out int Partition, out int UserTrans)
        {
            var tmpDID = (int)did;
            if ((tmpDID & 0xF000000) != 0x3000000)
                throw new Exception("Invalid DID");
            ME = tmpDID & 0xF;
            Partition = (tmpDID & 0xF0) >> 4;
            UserTrans = (tmpDID & 0xF00) >> 8;
            if (ME >= 11)
            {
                ME -= (Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1);
            }
        }
        /// <summary>
        /// Reads ME and Part from the two low nibbles with no header check. The ME adjustment
        /// always applies.
        /// </summary>
        public static void GetWipeID(E_DID did, out int ME, out int Part)
        {
            var tmpDID = (int)did;
            ME = tmpDID & 0xF;
            Part = (tmpDID & 0xF0) >> 4;
            if (ME >= 11)
            {
                ME -= (Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1);
            }
        }
        /// <summary>
        /// Accepts only dids whose whole top byte is 0x5F, then returns the low nibble as Node.
        /// Bits 4–23 are ignored.
        /// </summary>
        public static void GetSystemNodeID(E_DID did, out int Node)
        {
            var tmpDID = (int)did;
            // The mask needs unchecked because 0xFF000000 is larger than int.MaxValue. With the
            // bits reinterpreted as an int, the comparison sees the same bit pattern as the
            // unsigned value.
            if ((tmpDID & unchecked((int)0xFF000000)) != 0x5F000000)
                throw new Exception("Invalid DID");
            Node = tmpDID & 0x0F;
        }
        /// <summary>
        /// Packs the fields with shifts: header into bits 24–31, E at 16, then D, C, B and A as
        /// nibbles from bit 12 down. Example: (0x04, 0, 0, 0, 2, 1) gives 0x04000021. Inputs are
        /// not masked, so a field wider than its slot overlaps the next one up.
        /// </summary>
        public static E_DID DIDEncoder(int DIDHeader, int E, int D, int C, int B, int A)
        {
            return (E_DID)((DIDHeader << 24) | (E << 16) | (D << 12) | (C << 8) | (B << 4) | A);
        }
        /// <summary>
        /// Same packing without E, so bits 16–23 are zero. (0x03, 0, 1, 2, 1) gives 0x03000121.
        /// </summary>
        public static E_DID DIDEncoder(int DIDHeader, int D, int C, int B, int A)
        {
            return (E_DID)((DIDHeader << 24) | (D << 12) | (C << 8) | (B << 4) | A);
        }
        /// <summary>
        /// The header is ORed in unshifted, so the caller passes it already in place. For example,
        /// 0x04000000 rather than 0x04.
        /// </summary>
        public static E_DID EncodeDID(int DIDHeader, int E, int D, int C, int B, int A)
        {
            return (E_DID)(DIDHeader | (E << 16) | (D << 12) | (C << 8) | (B << 4) | A);
        }

        /// <summary>
        /// Each output is the did shifted right and masked to eight bits, so neighbouring outputs
        /// share a nibble. For low bits 0x1234 the results are D 0x01, C 0x12, B 0x23 and A 0x34.
        /// </summary>
        public static void DIDDecoder(E_DID did, out int D, out int C, out int B, out int A)
        {
            D = ((int)did >> 12) & 0xFF;
            C = ((int)did >> 8) & 0xFF;
            B = ((int)did >> 4) & 0xFF;
            A = ((int)did) & 0xFF;
        }

        /// <summary>
        /// Maps the runtime type of a value to a display name, using the same type list as
        /// SetProperty. Types not in the list yield "Unrecognized data type".
        /// </summary>
        public static string GetPropertyType(object inData)
        {
            var propType = string.Empty;
            try
            {
                // A null inData throws here. The catch logs it and the method returns the empty
                // string it started with.
                var tmpType = inData.GetType();
                if (tmpType == typeof(float))
                {
                    // System.Single maps to "Single", while the CplClient.Float wrapper maps to
                    // "Float", so callers can tell the two apart.
                    propType = "Single";
                }
                else if (tmpType == typeof(CplClient.Float))
                {
                    propType = "Float";
                }
                else if (tmpType == typeof(short))
                {
                    propType = "Int16";
                }
                else if (tmpType == typeof(int))
                {
                    propType = "Int32";
                }
                else if (tmpType == typeof(ushort))
                {
                    propType = "UInt16";
                }
                else if (tmpType == typeof(uint))
                {
                    propType = "UInt32";
                }
                else if (tmpType == typeof(bool))
                {
                    propType = "Bool";
                }
                else if (tmpType == typeof(string))
                {
                    propType = "String";
                }
                else if (tmpType == typeof(CplClient.Percent))
                {
                    propType = "Percent";
                }
                else if (tmpType == typeof(CplClient.Degree))
                {
                    propType = "Degree";
                }
                else if (tmpType == typeof(CplClient.IRE))
                {
                    propType = "IRE";
                }
                else if (tmpType == typeof(CplClient.SPercent))
                {
                    propType = "SPercent";
                }
                else if (tmpType == typeof(CplClient.SecFrame))
                {
                    propType = "SecFrame";
                }
                else
                {
                    propType = "Unrecognized data type";
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException("inData is " + StringLib.AsNonNullString(Convert.ToString(inData)), ex);
            }
            return propType;
        }

        /// <summary>
        /// Returns the numeric value of the pid as decimal text. If the conversion throws, the
        /// exception is logged and an empty string is returned.
        /// </summary>
        public static string GetPID(E_PID inPID)
        {
            var str = string.Empty;
            try
            {
                str = Convert.ToInt32(inPID).ToString();
            }
            catch (Exception ex)
            {
                LogManager.LogException("inPID = " + inPID, ex);
            }
            return str;
        }
        /// <summary>
        /// Moves the top byte of the did down into bits 16–23 and keeps the low 16 bits, but only
        /// when bits 16–23 are clear. Example: 0x12003456 gives 0x12 and 0x3456 and returns
        /// 0x123456.
        /// </summary>
        public static int foldSuiteProfileDevice(int nMEPartitionDID)
        {
            //Check that the suite/profile/ part is clear
            if ((nMEPartitionDID & 0x00FF0000) == 0)
            {
                //Little bit of bit math here. We grab the suite/profile/ parts and combine them and the main index part.
                var suiteAndProfileIndex = nMEPartitionDID / 0x1000000;
                //Grab the bottom "Partition/keyer/ME/index bits, these should have a value over 0.
                var index = nMEPartitionDID & 0xFFFF;
                //Combien the bits
                return ((suiteAndProfileIndex << 16) + index);
            }
            // Inputs with any of bits 16–23 set are traced as errors and yield 0. An input of 0
            // also yields 0, so the caller cannot tell the two cases apart by the result alone.
            Trace.WriteLine("Unable to fold " + nMEPartitionDID + " into SuiteProfileDevice ID", "ERROR");
            return 0;
        }
        /// <summary>
        /// Encode the device id of sub level from sublevelID and sublevel type
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="subLevelType"></param>
        /// <returns></returns>
        public static E_DID EncodeSubLevelDID(int subLevelID, int subLevelType)
        {
            // Starts at zero. Any sublevel type that matches no case, or whose case only breaks,
            // returns this zero did.
            var theDid = (E_DID)0;
            // subLevelType becomes a decimal string and is parsed back as the enum. Enum.Parse
            // accepts numeric text even for values the enum does not define; such values then
            // match no case.
            switch ((eEMemSublevelType) Enum.Parse(typeof (eEMemSublevelType), subLevelType.ToString()))
            {
                // The eMem-level sublevel kinds pass level 1 to their encoders, with subLevelID as
                // the device index.
                case eEMemSublevelType.eAuxVVKMem: //0
                    theDid = EncodeAuxVVKID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eGPIOutputMem: //1
                    theDid = EncodeGPIOutputID(subLevelID, 1);
                    break;
                case eEMemSublevelType.ePBUSOutputMem://2
                    theDid = EncodePBUSOutputID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eStillOutputMem://3
                    theDid = theDid = EncodeStillOutputID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eExternalDeviceMem:
                    theDid = EncodeExtDevID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eBkgdGenMem: //5
                    theDid = EncodeBkgdGenID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eDVEMem: //6
                    theDid = EncodeDVEID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eMacroMem://7
                    // The Macro, router source and Cue encoders take only the level, so subLevelID
                    // has no effect on their result.
                    theDid = EncodeMacroDID(1);
                    break;
                case eEMemSublevelType.eRouterSrcMem:
                    theDid = EncodeRMemDID(1);
                    break;
                case eEMemSublevelType.eMatchDefMem://9
                    theDid = EncodeMatchDefID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eSetDefMem://10
                    theDid = EncodeSetDefID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eCueMem://12
                    theDid = EncodeCueDID(1);
                    break;
                // The ME-family kinds pass the ME index named by the case: 0 for the unsuffixed
                // names, then 1–4 and 10. subLevelID is passed as the partition, keyer or bus
                // index.
                case eEMemSublevelType.eMEMem: //128
                    // The ME sublevel encoder takes only the ME index, so subLevelID is dropped
                    // for these kinds.
                    theDid = EncodeMESubLevelID(0);
                    break;
                case eEMemSublevelType.eBkgdBusPairMem: //129
                    theDid = EncodeBkgdBusPairSubLevelID(subLevelID, 0);
                    break;
                case eEMemSublevelType.eMEPartitionMem: //130
                    theDid = EncodeMEPartitionSubLevelID(subLevelID, 0);
                    break;
                case eEMemSublevelType.eTransitionMem: //131
                    theDid = EncodeTransitionSubLevelID(subLevelID, 0);
                    break;
                case eEMemSublevelType.eMEWipeMem: //132
                    theDid = EncodeMEWipeSubLevelID(subLevelID, 0);
                    break;
                case eEMemSublevelType.eMEKeyerMem: //133
                    theDid = EncodeMEKeyerSubLevelID(subLevelID, 0);
                    break;
                case eEMemSublevelType.eKeyWipeMem: //134
                    theDid = EncodeKeyWipeSubLevelID(subLevelID, 0);
                    break;
                case eEMemSublevelType.elDPMMem: //135
                    theDid = EncodeiDPMSubLevelID(subLevelID, 0);
                    break;
                case eEMemSublevelType.eDualKeyWipeMem://139
                    theDid = EncodeDualKeyWipeSubLevelID(subLevelID, 0);
                    break;
                case eEMemSublevelType.eBkgdBusMem://140
                    theDid = EncodeBkgdBusSubLevelID(subLevelID, 0);
                    break; 
                case eEMemSublevelType.eGlobalResizerMem: //141
                    theDid = EncodeGlobelResizerSubLevelID(subLevelID, 0);
                    break;
                case eEMemSublevelType.eKeyerResizerMem ://137
                    theDid = EncodeKeyerResizerSubLevelID(subLevelID, 0);
                    break;
                case eEMemSublevelType.eBkgdResizerMem://138
                    theDid = EncodeBkgdResizerSubLevelID(subLevelID, 0);
                    break;
                case eEMemSublevelType.eMEMem1:
                    theDid = EncodeMESubLevelID(1);
                    break;
                case eEMemSublevelType.eBkgdBusPairMem1:
                    theDid = EncodeBkgdBusPairSubLevelID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eMEPartitionMem1:
                    theDid = EncodeMEPartitionSubLevelID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eTransitionMem1:
                    theDid = EncodeTransitionSubLevelID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eMEWipeMem1:
                    theDid = EncodeMEWipeSubLevelID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eMEKeyerMem1:
                    theDid = EncodeMEKeyerSubLevelID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eKeyWipeMem1:
                    theDid = EncodeKeyWipeSubLevelID(subLevelID, 1);
                    break;
                case eEMemSublevelType.elDPMMem1:
                    theDid = EncodeiDPMSubLevelID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eDualKeyWipeMem1:
                    theDid = EncodeDualKeyWipeSubLevelID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eGlobalResizerMem1:
                    theDid = EncodeGlobelResizerSubLevelID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eBkgdBusMem1:
                    theDid = EncodeBkgdBusSubLevelID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eKeyerResizerMem1:
                    theDid = EncodeKeyerResizerSubLevelID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eBkgdResizerMem1:
                    theDid = EncodeBkgdResizerSubLevelID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eMEMem2:
                    theDid = EncodeMESubLevelID(2);
                    break;
                case eEMemSublevelType.eBkgdBusPairMem2:
                    theDid = EncodeBkgdBusPairSubLevelID(subLevelID, 2);
                    break;
                case eEMemSublevelType.eMEPartitionMem2:
                    theDid = EncodeMEPartitionSubLevelID(subLevelID, 2);
                    break;
                case eEMemSublevelType.eTransitionMem2:
                    theDid = EncodeTransitionSubLevelID(subLevelID, 2);
                    break;
                case eEMemSublevelType.eMEWipeMem2:
                    theDid = EncodeMEWipeSubLevelID(subLevelID, 2);
                    break;
                case eEMemSublevelType.eMEKeyerMem2:
                    theDid = EncodeMEKeyerSubLevelID(subLevelID, 2);
                    break;
                case eEMemSublevelType.eKeyWipeMem2:
                    theDid = EncodeKeyWipeSubLevelID(subLevelID, 2);
                    break;
                case eEMemSublevelType.elDPMMem2:
                    theDid = EncodeiDPMSubLevelID(subLevelID, 2);
                    break;
                case eEMemSublevelType.eDualKeyWipeMem2:
                    theDid = EncodeDualKeyWipeSubLevelID(subLevelID, 2);
                    break;
                case eEMemSublevelType.eBkgdBusMem2:
                    theDid = EncodeBkgdBusSubLevelID(subLevelID, 2);
                    break;
                case eEMemSublevelType.eGlobalResizerMem2:
                    theDid = EncodeGlobelResizerSubLevelID(subLevelID, 2);
                    break;
                case eEMemSublevelType.eKeyerResizerMem2:
                    theDid = EncodeKeyerResizerSubLevelID(subLevelID, 2);
                    break;
                case eEMemSublevelType.eBkgdResizerMem2:
                    theDid = EncodeBkgdResizerSubLevelID(subLevelID, 2);
                    break;
                case eEMemSublevelType.eMEMem3:
                    theDid = EncodeMESubLevelID(3);
                    break;
                case eEMemSublevelType.eBkgdBusPairMem3:
                    theDid = EncodeBkgdBusPairSubLevelID(subLevelID, 3);
                    break;
                case eEMemSublevelType.eMEPartitionMem3:
                    theDid = EncodeMEPartitionSubLevelID(subLevelID, 3);
                    break;
                case eEMemSublevelType.eTransitionMem3:
                    theDid = EncodeTransitionSubLevelID(subLevelID, 3);
                    break;
                case eEMemSublevelType.eMEWipeMem3:
                    theDid = EncodeMEWipeSubLevelID(subLevelID, 3);
                    break;
                case eEMemSublevelType.eMEKeyerMem3:
                    theDid = EncodeMEKeyerSubLevelID(subLevelID, 3);
                    break;
                case eEMemSublevelType.eKeyWipeMem3:
                    theDid = EncodeKeyWipeSubLevelID(subLevelID, 3);
                    break;
                case eEMemSublevelType.elDPMMem3:
                    theDid = EncodeiDPMSubLevelID(subLevelID, 3);
                    break;
                case eEMemSublevelType.eDualKeyWipeMem3:
                    theDid = EncodeDualKeyWipeSubLevelID(subLevelID, 3);
                    break;
                case eEMemSublevelType.eBkgdBusMem3:
                    theDid = EncodeBkgdBusSubLevelID(subLevelID, 3);
                    break;
                case eEMemSublevelType.eGlobalResizerMem3:
                    theDid = EncodeGlobelResizerSubLevelID(subLevelID, 3);
                    break;
                case eEMemSublevelType.eBkgdResizerMem3:
                    theDid = EncodeBkgdResizerSubLevelID(subLevelID, 3);
                    break;
                case eEMemSublevelType.eKeyerResizerMem3:
                    theDid = EncodeKeyerResizerSubLevelID(subLevelID, 3);
                    break;
                case eEMemSublevelType.eMEMem4:
                    theDid = EncodeMESubLevelID(4);
                    break;
                case eEMemSublevelType.eBkgdBusPairMem4:
                    theDid = EncodeBkgdBusPairSubLevelID(subLevelID, 4);
                    break;
                case eEMemSublevelType.eMEPartitionMem4:
                    theDid = EncodeMEPartitionSubLevelID(subLevelID, 4);
                    break;
                case eEMemSublevelType.eTransitionMem4:
                    theDid = EncodeTransitionSubLevelID(subLevelID, 4);
                    break;
                case eEMemSublevelType.eMEWipeMem4:
                    theDid = EncodeMEWipeSubLevelID(subLevelID, 4);
                    break;
                case eEMemSublevelType.eMEKeyerMem4:
                    theDid = EncodeMEKeyerSubLevelID(subLevelID, 4);
                    break;
                case eEMemSublevelType.eKeyWipeMem4:
                    theDid = EncodeKeyWipeSubLevelID(subLevelID, 4);
                    break;
                case eEMemSublevelType.elDPMMem4:
                    theDid = EncodeiDPMSubLevelID(subLevelID, 4);
                    break;
                case eEMemSublevelType.eDualKeyWipeMem4:
                    theDid = EncodeDualKeyWipeSubLevelID(subLevelID, 4);
                    break;
                case eEMemSublevelType.eBkgdBusMem4:
                    theDid = EncodeBkgdBusSubLevelID(subLevelID, 4);
                    break;
                case eEMemSublevelType.eGlobalResizerMem4:
                    theDid = EncodeGlobelResizerSubLevelID(subLevelID, 4);
                    break;
                case eEMemSublevelType.eKeyerResizerMem4:
                    theDid = EncodeKeyerResizerSubLevelID(subLevelID, 4);
                    break;
                case eEMemSublevelType.eBkgdResizerMem4:
                    theDid = EncodeBkgdResizerSubLevelID(subLevelID, 4);
                    break;
                case eEMemSublevelType.eMEMem10:
                    theDid = EncodeMESubLevelID(10);
                    break;
                case eEMemSublevelType.eBkgdBusPairMem10:
                    theDid = EncodeBkgdBusPairSubLevelID(subLevelID, 10);
                    break;
                case eEMemSublevelType.eMEPartitionMem10:
                    theDid = EncodeMEPartitionSubLevelID(subLevelID, 10);
                    break;
                case eEMemSublevelType.eTransitionMem10:
                    theDid = EncodeTransitionSubLevelID(subLevelID, 10);
                    break;
                case eEMemSublevelType.eMEKeyerMem10:
                    theDid = EncodeMEKeyerSubLevelID(subLevelID, 10);
                    break;
                case eEMemSublevelType.eKeyWipeMem10:
                    theDid = EncodeKeyWipeSubLevelID(subLevelID, 10);
                    break;
                case eEMemSublevelType.elDPMMem10:
                    theDid = EncodeiDPMSubLevelID(subLevelID, 10);
                    break;
                case eEMemSublevelType.eMEWipeMem10:
                    theDid = EncodeMEWipeSubLevelID(subLevelID, 10);
                    break;
                // The ExLevel kind appears only with ME 10, and it is the only case that calls
                // EncodeExLevelSubLevelID.
                case eEMemSublevelType.eExLevelMem10:
                    theDid = EncodeExLevelSubLevelID(subLevelID, 10);
                    break;
                case eEMemSublevelType.eDualKeyWipeMem10:
                    theDid = EncodeDualKeyWipeSubLevelID(subLevelID, 10);
                    break;
                case eEMemSublevelType.eBkgdBusMem10:
                    theDid = EncodeBkgdBusSubLevelID(subLevelID, 10);
                    break;
                case eEMemSublevelType.eGlobalResizerMem10:
                    theDid = EncodeGlobelResizerSubLevelID(subLevelID, 10);
                    break;
                case eEMemSublevelType.eKeyerResizerMem10:
                    theDid = EncodeKeyerResizerSubLevelID(subLevelID, 10);
                    break;
                case eEMemSublevelType.eBkgdResizerMem10:
                    theDid = EncodeBkgdResizerSubLevelID(subLevelID, 10);
                    break;
                // Bus link and camera source use level 1, like the other eMem-level kinds above.
                case eEMemSublevelType.eBusLinkMem://14
                    theDid = EncodeBusLinkID(subLevelID, 1);
                    break;
                case eEMemSublevelType.eCameraSourceMem://13
                    theDid = EncodeCameraSrcID(subLevelID, 1);
                    break;
                // From here to the end, each case only breaks, so these kinds return the zero did.
                case eEMemSublevelType.eRouterDstMem://11
                    break;
                case eEMemSublevelType.eMEPartitionKeyerMem:
                    break;
                case eEMemSublevelType.eKeyWipeMem0:
                    break;
                case eEMemSublevelType.eGlobalMEWipeMem:
                    break;
                case eEMemSublevelType.eMEExtendedMem:
                    break;
                case eEMemSublevelType.eTransMem:
                    break;
                case eEMemSublevelType.eMEExtendedMem1:
                    break;
                case eEMemSublevelType.eTransMem1:
                    break;
                case eEMemSublevelType.eMEExtendedMem2:
                    break;
                case eEMemSublevelType.eTransMem2:
                    break;
                case eEMemSublevelType.eMEExtendedMem3:
                    break;
                case eEMemSublevelType.eMEExtendedMem4:
                    break;
                case eEMemSublevelType.eTransMem3:
                    break;
                case eEMemSublevelType.eTransMem4:
                    break;
                case eEMemSublevelType.eMEMemPartitionLevel10:
                    break;
            }
            return theDid;
        }
        /// <summary>
        /// Adds the parts rather than ORing them: level times 256 lands at bit 8. Example: (3, 1)
        /// gives 0x18000103. A subLevelID of 256 or more carries into the level field.
        /// </summary>
        private static E_DID EncodeAuxVVKID(int subLevelID, int eMemLevel)
        {
            return (E_DID)(0x18000000 + eMemLevel * 256 + subLevelID);
        }
        private static E_DID EncodeGPIOutputID(int subLevelID, int eMemLevel)
        {
            // Same layout as EncodeAuxVVKID under a different top byte: (3, 1) gives 0x3D000103.
            return (E_DID)(0x3D000000 + subLevelID + eMemLevel * 256);
        }
        private static E_DID EncodePBUSOutputID(int subLevelID, int eMemLevel)
        {
            // The eMemLevel argument is not passed on; the level is always eEMemLevel1, and
            // subLevelID is cast straight to the P-bus number enum.
            return (E_DID) CPLDeviceIdEncoder.Encode((ePBus2NumberType) subLevelID, eEMemLevel.eEMemLevel1);
        }
        private static E_DID EncodeStillOutputID(int subLevelID, int eMemLevel)
        {
            // subLevelID is shifted up by one before the cast, so sublevel 0 is passed as channel
            // value 1. The output type is always eStillPrelim.
            return (E_DID) CPLDeviceIdEncoder.Encode((eImageStoreChannelType) (subLevelID + 1),
                                                     eImageStoreOutputType.eStillPrelim, (eEMemLevel) eMemLevel);
        }
        private static E_DID EncodeExtDevID(int subLevelID, int eMemLevel)
        {
            // As with still outputs, the instance passed to the encoder is subLevelID + 1.
            return
               (E_DID)
               CPLDeviceIdEncoder.Encode(eSrcMachineObjectType.eSrcMachineExtrnDevice, (eInstanceIDType)(subLevelID + 1),
                                         (eEMemLevel) eMemLevel);
        }
        private static E_DID EncodeBkgdGenID(int subLevelID, int eMemLevel)
        {
            // Here the level is multiplied by 16 and lands at bit 4. Example: (2, 1) gives
            // 0x13000012. A subLevelID of 16 or more overlaps the level nibble.
            return (E_DID)(0x13000000 + subLevelID + eMemLevel * 16);
        }
        private static E_DID EncodeDVEID(int subLevelID, int eMemLevel)
        {
            // Same layout as EncodeBkgdGenID: (2, 1) gives 0x3F000012.
            return (E_DID)(0x3F000000 + subLevelID + eMemLevel * 16);
        }
        private static E_DID EncodeMacroDID(int eMemLevel)
        {
            // The level lands at bits 12–15, so level 1 gives 0x77001000.
            return (E_DID) (0x77000000 + eMemLevel*4096);
        }
        private static E_DID EncodeRMemDID(int eMemLevel)
        {
            // Turns the level number into eEMemLevel by parsing its decimal text, then builds the
            // main-suite router source did.
            return EncodeDIDRouterSuite((eEMemLevel) Enum.Parse(typeof (eEMemLevel), eMemLevel.ToString()));
        }
        private static E_DID EncodeMatchDefID(int subLevelID, int eMemLevel)
        {
            // Returns zero unless the current suite reported by Frame.Instance.Surface_Global is
            // the main suite. The result therefore depends on live frame state as well as on the
            // arguments.
            E_DID theDid = 0;
            if ((SuiteIDType) Frame.Instance.Surface_Global.WhatSuiteAmI.Property == SuiteIDType.eMainSuiteID)
                theDid = (E_DID) (0x9F000000 + subLevelID + eMemLevel*16);
            return theDid;
        }
        private static E_DID EncodeSetDefID(int subLevelID, int eMemLevel)
        {
            // Same layout as the match definition id, but with no suite check: (2, 1) gives
            // 0xA0000012.
            return (E_DID) (0xA0000000 + subLevelID + eMemLevel*16);
        }
        private static E_DID EncodePartBoundaryID(int subLevelID, int eMemLevel)
        {
            return (E_DID) (0x84000000 + subLevelID + eMemLevel*16);
        }
        private static E_DID EncodeMESubLevelID(int ME)
        {
            // Only the ME varies. ME 2 gives 0x2000012, whose second nibble is 1 and low nibble is
            // 2.
            return (E_DID) (0x2000010 + ME);
        }
        private static E_DID EncodeMEPartitionSubLevelID(int subLevelID, int ME)
        {
            // subLevelID goes into bits 4–7 and ME into bits 0–3, on top of a fixed 1 in bits
            // 8–11. Example: (2, 1) gives 0x3000121, which GetPartitionID reads back as ME 1 and
            // Partition 2.
            return (E_DID) (0x3000100 + subLevelID*16 + ME);
        }
        private static E_DID EncodeMEWipeSubLevelID(int subLevelID, int ME)
        {
            // Same layout as the partition id under top byte 0x6D: (2, 1) gives 0x6D000121.
            return (E_DID) (0x6D000100 + subLevelID*16 + ME);
        }
        private static E_DID EncodeMEKeyerSubLevelID(int subLevelID, int ME)
        {
            // (2, 1) gives 0x8000121, which GetKeyerID reads back as ME 1 and Keyer 2. An ME of 16
            // or more carries into the keyer nibble.
            return (E_DID) (0x8000100 + subLevelID*16 + ME);
        }
        public static E_DID EncodeDualKeyWipeSubLevelID(int subLevelID, int ME)
        {
            // Built by CPLDeviceIdEncoder from the ME and keyer. It always uses the AB dual wipe
            // and eMem level 1.
            return (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)ME, (KeyerIDType)subLevelID, eDualKeyWipeID.eDualKeyWipeAB, eEMemLevel.eEMemLevel1);
        }
        public static E_DID EncodeGlobelResizerSubLevelID(int subLevelID, int ME)
        {
            // The resizer encoders differ only in how subLevelID is typed (partition, keyer or
            // background) and in the resizer kind. Each is fixed to eMem level 1.
            return (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)ME, (eMEPartitionType)subLevelID, eResizerType.eGlobal, eEMemLevel.eEMemLevel1); 
        }
        public static E_DID EncodeKeyerResizerSubLevelID(int subLevelID, int ME)
        {
            return (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)ME, (KeyerIDType)subLevelID, eResizerType.eKeyer, eEMemLevel.eEMemLevel1);
        }
        public static E_DID EncodeBkgdResizerSubLevelID(int subLevelID, int ME)
        {
            return (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)ME, (BkgdIDType)subLevelID, eResizerType.eBkgd, eEMemLevel.eEMemLevel1);
        }
        private static E_DID EncodeBkgdBusPairSubLevelID(int subLevelID, int ME)
        {
            // subLevelID is cast to the background bus-pair enum, and the level is always
            // eEMemLevel1.
            return (E_DID) CPLDeviceIdEncoder.Encode((eLogicalMEId) ME, (BkgdBusPairIDType) subLevelID,
                                                     eEMemLevel.eEMemLevel1);
        }
        private static E_DID EncodeBkgdBusSubLevelID(int subLevelID, int ME)
        {
            // Same sublevel and ME layout as the partition id, under top byte 0x6B.
            return (E_DID) (0x6B000100 + subLevelID*16 + ME);
        }
        public static E_DID EncodeiDPMSubLevelID(int subLevelID, int ME)
        {
            // Same layout again under top byte 0x90: (1, 2) gives 0x90000112.
            return (E_DID) (0x90000100 + subLevelID*16 + ME);
        }
        private static E_DID EncodeTransitionSubLevelID(int subLevelID, int ME)
        {
            // Transition ids use top byte 0x91 with the same layout: (1, 2) gives 0x91000112.
            return (E_DID) (0x91000100 + subLevelID*16 + ME);
        }
        public static E_DID EncodeKeyWipeSubLevelID(int subLevelID, int ME)
        {
            // Key wipe ids use top byte 0x92 with the same layout.
            return (E_DID) (0x92000100 + subLevelID*16 + ME);
        }
        public static E_DID EncodeExLevelSubLevelID(int subLevelID, int ME)
        {
            // subLevelID goes into bits 8–15 and a fixed 1 into bits 4–7. Example: (2, 10) gives
            // 0x9B00021A.
            return (E_DID) (0x9B000000 + subLevelID*256 + 16 + ME);
        }
        private static E_DID EncodeBusLinkID(int subLevelID, int eMemLevel)
        {
            // The level goes at bit 8 and subLevelID in the low byte. Example: (3, 1) gives
            // 0x9A000103.
            return (E_DID) (0x9A000000 + eMemLevel*256 + subLevelID);
        }
        private static E_DID EncodeCameraSrcID(int subLevelID, int eMemLevel)
        {
            // Only eMemLevel enters the result, at bit 4. Level 1 gives 0x9D000010 for any
            // subLevelID.
            return (E_DID) (0x9D000000 + eMemLevel*16);
        }
        private static E_DID EncodeCueDID(int eMemLevel)
        {
            // The level is added straight into the low bits, so level 1 gives 0x8E000001.
            return (E_DID) (0x8E000000 + eMemLevel);
        }
        /// <summary>
        /// Encode the device id of sub level enable
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="subLevelType"></param>
        /// <returns></returns>
        public static E_DID EncodeSubLevelEnableDID(int subLevelID, int subLevelType)
        {
            // The fields are masked before shifting: type to 8 bits at bit 8, id to 7 bits at bit
            // 1, a fixed 6 at bit 16, and bit 0 always set. Example: id 5, type 130 gives
            // 0x8406820B.
            return (E_DID) (0x84000000 + LeftShift(6, 16) + LeftShift((subLevelType & 0xFF), 8) + LeftShift((subLevelID & 0x7F), 1) +1);
        }

        public static E_DID EncodeDefineEmenDID(int subLevelID, int subLevelType, int eMemLevel)
        {
            // Same layout as the enable id, but under 0x85 and with the eMem level (masked to 6
            // bits) in place of the fixed 6. Example: id 5, type 130, level 1 gives 0x8501820B.
            return (E_DID)(0x85000000 + LeftShift((eMemLevel & 0x3F), 16) + LeftShift((subLevelType & 0xFF), 8) + LeftShift((subLevelID & 0x7F), 1) + 1);
        }
         /// <summary>
        /// Left shifting of nValue by nBits times.
        /// 
        /// For example: LeftShift(nbits=3, nValue=2) is equal to 16. 16 = 0x02 << 3  
        /// </summary>
        /// <param name="nValue"></param>
        /// <param name="nBits"></param>
        /// <returns></returns>
        private static int LeftShift(int nValue, int nBits)
        {
            // Multiplies by a power of two computed as a double and cast back to int. LeftShift(6,
            // 16) gives 6 × 65536 = 0x60000. For the widths used here (at most 0xFF shifted by
            // 16), the result fits in an int.
            return nValue * (int)Math.Pow(2, nBits);
        }

        /// <summary>
        /// Reads only the low nibble as the ME.
        /// </summary>
        public static void GetMEID(E_DID did, out int ME, bool adjustForBME = true)
        {
            int iDid = (int)did;
            ME = iDid & 0xF;
            if (adjustForBME && ME >= 11)
            {
                // For ME 11 and above this subtracts NumberOfMEPerFrame + 1. With 4 MEs per frame,
                // ME 12 becomes 7.
                ME -= (Frame.Instance.ResourceModel.NumberOfMEPerFrame + 1);
            }
        }

        /// <summary>
        /// Returns the low byte, so a did ending in 0x12A3 gives 0xA3.
        /// </summary>
        public static void GetBusID(E_DID did, out int ID)
        {
            int iDid = (int)did;
            ID = iDid & 0xFF;
        }

        public static ushort GetExternalDeviceID(E_DID did)
        {
            // Takes bits 4–11: a did ending in 0xA50 gives 0xA5. GetExtDevID below returns the
            // same bits as an int.
            return (ushort)(((int)did & 0xFF0) >> 4);
        }

        public static int GetExtDevID(E_DID did)
        {
            return ((int)did & 0xFF0) >> 4;
        }

        public static eEMemLevels GetEmemLevel(E_DID did)
        {
            // Reads bits 4–11 as the level. Enum.ToObject does not validate, so values the enum
            // does not define come back unchanged.
            int iTmp = ((int)did & 0xFF0) >> 4;
            return (eEMemLevels)Enum.ToObject(typeof(eEMemLevels),iTmp);
        }

        /// <summary>
        /// Reverses data[startPosition..endPosition] in place, both ends inclusive. Example:
        /// [1,2,3,4] with 0 and 3 becomes [4,3,2,1].
        /// </summary>
        public static void SwapByteOrder(ref byte[] data, int startPosition, int endPosition)
        {
            try
            {
                int iStart = startPosition;
                int iEnd = endPosition;

                // The body runs once before the test, so equal start and end swap a byte with
                // itself.
                do
                {
                    byte bTemp = data[iStart];
                    data[iStart] = data[iEnd];
                    data[iEnd] = bTemp;

                    ++iStart;
                    --iEnd;
                }
                while (iStart < iEnd);
            }
            catch (Exception ex)
            {
                // Out-of-range indexes or a null array are only logged, not rethrown. A reversal
                // that fails midway leaves the earlier swaps in place.
                LogManager.LogException("startPositiion = " + startPosition + 
                    ", endPositioin = " + endPosition, ex);
            }
        }

        /// <summary>
        /// Sends the zero value of the given type: 0, false or an empty string. It always uses
        /// eSetShadow as the set type, whatever the caller's usual set type is.
        /// </summary>
        public static void SetDefaultProperty(Type type, E_PID _pid, E_DID _did)
        {
            var cpl = CplClient.CPLProvider.Instance.Command;
            if (type == typeof(float))
            {
                const float tmpValue = (float) 0.0;
                // Every float-carried type, including the scaled wrappers, is reset to 0.0f, so no
                // scaling is needed here.
                cpl.SetFloat(_pid, _did, E_Cpl2SetType.eSetShadow, tmpValue);
            }
            else if (type == typeof(CplClient.Float))
            {
                const float tmpValue = (float)0.0;
                cpl.SetFloat(_pid, _did, E_Cpl2SetType.eSetShadow, tmpValue);
            }
            else if (type == typeof (short))
            {
                const short tmpValue = 0;
                cpl.SetInt16(_pid, _did, E_Cpl2SetType.eSetShadow, tmpValue);
            }
            else if (type == typeof (int))
            {
                const int tmpValue = 0;
                cpl.SetInt32(_pid, _did, E_Cpl2SetType.eSetShadow, tmpValue);
            }
            else if (type == typeof(ushort))
            {
                const ushort tmpValue = (ushort) 0;
                cpl.SetUInt16(_pid, _did, E_Cpl2SetType.eSetShadow, tmpValue);
            }
            else if (type == typeof (uint))
            {
                const uint tmpValue = (uint) 0;
                cpl.SetUInt32(_pid, _did, E_Cpl2SetType.eSetShadow, tmpValue);
            }
            else if (type == typeof (bool))
            {
                const bool tmpValue = false;
                cpl.SetBool(_pid, _did, E_Cpl2SetType.eSetShadow, tmpValue);
            }
            else if (type == typeof (string))
            {
                string tmpValue = string.Empty;
                cpl.SetpChar(_pid, _did, E_Cpl2SetType.eSetShadow, tmpValue);
                tmpValue = null;
            }
            else if (type == typeof(CplClient.Percent))
            {
                const float tmpValue = (float) 0.0;
                cpl.SetFloat(_pid, _did, E_Cpl2SetType.eSetShadow, tmpValue);
            }
            else if (type == typeof(CplClient.Degree))
            {
                const float tmpValue = (float)0.0;
                cpl.SetFloat(_pid, _did, E_Cpl2SetType.eSetShadow, tmpValue);
            }
            else if (type == typeof(CplClient.IRE))
            {
                const float tmpValue = (float)0.0;
                cpl.SetFloat(_pid, _did, E_Cpl2SetType.eSetShadow, tmpValue);
            }
            else if (type == typeof(CplClient.SPercent))
            {
                const float tmpValue = (float)0.0;
                cpl.SetFloat(_pid, _did, E_Cpl2SetType.eSetShadow, tmpValue);
            }
            else if (type == typeof(CplClient.SecFrame))
            {
                const float tmpValue = (float)0.0;
                cpl.SetFloat(_pid, _did, E_Cpl2SetType.eSetShadow, tmpValue);
            }
            else
            {
                // Unlike SetProperty, there is no try/catch here, so this exception reaches the
                // caller without being logged.
                throw new InvalidCastException("CPLHelper.SetDefaultProperty - Unsupported data type!");
            }
        }

        /// <summary>
        /// The methods from here on mostly forward fixed or caller-supplied enum values to a
        /// CPLDeviceIdEncoder.Encode overload. The argument types decide which overload is used.
        /// </summary>
        public static E_DID EncodeDIDSystemConfigSuite(SuiteIDType suiteID)
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(eSystemConfig.eSystemConfigSuiteConfigCategoryMask, suiteID);
        }

        public static E_DID EncodeDIDSyncOutputConfigSuite(SuiteIDType suiteID, eSyncOutputIDs outputId)
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(eSystemConfig.eSystemConfigSuiteSyncConfigCategoryMask, suiteID, outputId);
        }

        public static E_DID EncodeDIDImageStoreAutoReStoreSaveLoad()
        {
            // Makes the same call as EncodeDIDImageStore, so both return the same did.
            return (E_DID)CPLDeviceIdEncoder.Encode(eImageManager.eImageStoreManager);
        }

        public static E_DID EncodeDIDImageStoreAutoReStoreEnable(eSuitePref suitePref, bool isRestore)
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(suitePref, isRestore);
        }

        public static E_DID EncodeDIDImageStore()
        {
            return (E_DID) CPLDeviceIdEncoder.Encode(eImageManager.eImageStoreManager);
        }

        public static E_DID EncodeDIDImageStorePhysical()
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(eImageStoreChannelType.eImageStoreChnAFCP, eImageStoreType.eImageStorPhysical);
        }

        public static E_DID EncodeDIDImageStoreLogical()
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(eImageStoreChannelType.eImageStoreChnAFCP, eImageStoreType.eImageStoreLogical);
        }

        public static E_DID EncodeDIDAESPhysical()
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(eImageStoreChannelType.eImageStoreChnAFCP, eImageStoreType.eAESImageManager);
        }

        public static E_DID EncodeDIDImageAESLogical()
        {
            return (E_DID) CPLDeviceIdEncoder.Encode(eImageStoreChannelType.eImageStoreChnAFCP, eImageStoreType.eImageAESLogical);
        }

        public static E_DID EncodeDIDImageAESMap()
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(eImageStoreChannelType.eImageStoreChnAFCP, eImageStoreType.eImageAESMemMap);
        }

        public static E_DID EncodeDIDImageStoreKayenneMap()
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(eImageStoreChannelType.eImageStoreChnAFCP, eImageStoreType.eImageStoreKayenneMemMap);
        }

        public static E_DID EncodeDIDMachineID()
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(eMachineControlObjectType.eMachineLogicalMachineID);
        }

        public static E_DID EncodeDIDSuitePreference()
        {
            return (E_DID) CPLDeviceIdEncoder.Encode(eSuitePref.eSuitePrefBlack);
        }

        public static E_DID EncodeDIDGPIOutputMap()
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(eGpiOutputDeviceType.eGpiOutputsDevMapId, eGPIOutType.eGPIOutTypeLogical);
        }

        public static E_DID EncodeDIDGPIOutputPhysicalManager()
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(eGpiOutputDeviceType.eGpiOutputsDevPhysicalManageId, eGPIOutType.eGPIOutTypeLogical);
        }

        public static E_DID EncodeDIDRouterSource()
        {
            // Makes the same call as EncodeDIDRouter: the router source at the live level.
            return (E_DID)CPLDeviceIdEncoder.Encode(eRouterIDType.eRouterIDSource, eEMemLevel.eEMemLive);
        }

        public static E_DID EncodeDIDME(eLogicalMEId meId)
        {
            // Builds the live-level id for the ME, fixed to the main ME partition.
            return (E_DID)CPLDeviceIdEncoder.Encode(meId, eEMemLevel.eEMemLive, eFieldPresent.eMPat, eMEPartitionType.eMePartition);
        }

        public static E_DID EncodeDIDPhysicalKeyerPair(ePhysicalKeyerPair keyerPair)
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(keyerPair);
        }

        public static E_DID EncodeDIDMEPartition(eLogicalMEId meId, eMEPartitionType partitionType)
        {
            return (E_DID) CPLDeviceIdEncoder.Encode(meId, partitionType, eEMemLevel.eEMemLive);
        }

        public static E_DID EncodeDIDGPIOuputLogical(eGPIOutType gpiOutputType)
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(eGpiOutputDeviceType.eGpiOutputsDevLoigcalId, gpiOutputType);
        }

        public static E_DID EncodeDIDGPIOuputPhysical(eGPIOutType gpiOutputType)
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(eGpiOutputDeviceType.eGpiOutputsDevPhysicalId, gpiOutputType);
        }

        public static E_DID EncodeDIDPhysicalME()
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(ePhysicalMEId.ePhysicalMENotSpecified);
        }

        public static E_DID EncodeDIDLogicalMachineID()
        {
            return (E_DID) CPLDeviceIdEncoder.Encode(eSrcMachineObjectType.eSrcMachineExtrnDevice,
                                                     eInstanceIDType.eInstanceZero, eEMemLevel.eEMemLive);
        }

        public static E_DID EncodeDIDRouter()
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(eRouterIDType.eRouterIDSource, eEMemLevel.eEMemLive);
        }

        public static E_DID EncodeDIDRouterSuite(eEMemLevel ememLevel)
        {
            // Unlike EncodeDIDRouterSource, the suite is fixed to the main suite and the level
            // comes from the caller.
            return (E_DID)CPLDeviceIdEncoder.Encode(eRouterIDType.eRouterIDSource, SuiteIDType.eMainSuiteID, ememLevel);
        }

        public static E_DID EncodeDIDSurface()
        {
            return (E_DID) CPLDeviceIdEncoder.Encode(eCtrlSurface.eCtrlSrfProperty);
        }

        public static E_DID EncodeDIDTally()
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(eTallyCalcID.eTallyCalcMnEngSuite, eInstanceIDType.eInstanceZero);
        }

        public static E_DID EncodeDIDProtocol(ProtocolType protocolType)
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(protocolType, eInstanceIDType.eInstanceZero);
        }

        public static E_DID EncodeDIDGPIOut(eGPIOutType gpiOutputType)
        {
            // Encoding takes two steps. The output type and live level are encoded to a raw value,
            // which is then reinterpreted as a system-config device id and encoded again.
            uint tmpDevId = CPLDeviceIdEncoder.Encode(gpiOutputType,eEMemLevel.eEMemLive);
            return (E_DID)CPLDeviceIdEncoder.Encode((eSystemConfigDeviceIDType)Enum.ToObject(typeof(eSystemConfigDeviceIDType), tmpDevId));
        }

        public static E_DID EncodeDIDEthernetTally(eEthernetTallyID ethernetTallyID)
        {
            return (E_DID) CPLDeviceIdEncoder.Encode(ethernetTallyID);
        }

        public static E_DID EncodeDIDPBusDevice(ePBus2NumberType pbusIndex)
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(pbusIndex, eEMemLevel.eEMemLive);
        }

        public static E_DID EncodeDIDMachineSuitePreference(eSuitePref suitePref, eMachineControlObjectType machineObjectType)
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(suitePref, machineObjectType);
        }

        /// <summary>
        /// Each decoder seeds its locals before the ref call, because C# requires a ref argument to
        /// be definitely assigned. It then copies the decoded enums out as ints.
        /// </summary>
        public static void DecodeDIDMatchDef(int did, ref int index)
        {
            eMatchDefSource eMDF = 0;
            CPLDeviceIdEncoder.Decode((uint)did, ref eMDF);
            index = (int)eMDF;
        }

        public static void DecodeDIDSetDef(int did, ref int index)
        {
            eSetDefConfig eSDC = 0;
            CPLDeviceIdEncoder.Decode((uint)did, ref eSDC);
            index = (int)eSDC;
        }

        public static void DecodeDIDGPIOut(int did, ref int gpiOutputID, ref int ememLevel)
        {
            eSystemConfigDeviceIDType eSysDevId = (eSystemConfigDeviceIDType)Enum.ToObject(typeof(eSystemConfigDeviceIDType),0);
            CPLDeviceIdEncoder.Decode((uint) did, ref eSysDevId);
            eGPIOutType eGPOT = 0;
            eEMemLevel eEM = 0;
            // The output type and the eMem level are read together from the raw did in this second
            // call.
            CPLDeviceIdEncoder.Decode((uint)did, ref eGPOT, ref eEM);
            gpiOutputID = (int) eGPOT;
            ememLevel = (int) eEM;
        }

        public static void DecodeDIDGPIOuputType(int did, ref int gpiOutputDevType, ref int gpiOutputID)
        {
            eGpiOutputDeviceType eGODT = eGpiOutputDeviceType.eGpiOutputsDevPhysicalId;
            eGPIOutType eGPOT = 0;
            CPLDeviceIdEncoder.Decode((uint) did, ref eGODT, ref eGPOT);
            gpiOutputDevType = (int) eGODT;
            gpiOutputID = (int) eGPOT;
        }

        public static void DecodeDIDMEKeyer(int did, ref int meID, ref int keyerID, ref int ememLevel)
        {
            // The seed values here only satisfy definite assignment; the outputs come from what
            // Decode writes back.
            eLogicalMEId logicalMEId = eLogicalMEId.ePhysicalMENotSpecified;
            KeyerIDType keyerIdType = KeyerIDType.eKeyer1;
            eEMemLevel eEMemLevel = 0;
            CPLDeviceIdEncoder.Decode((uint) did, ref logicalMEId, ref keyerIdType, ref eEMemLevel);
            meID = (int) logicalMEId;
            keyerID = (int) keyerIdType;
            ememLevel = (int) eEMemLevel;
        }

        public static void DecodeDIDMEBkgd(int did, ref int meID, ref int bkgdID, ref int ememLevel)
        {
            eLogicalMEId logicalMEId = eLogicalMEId.ePhysicalMENotSpecified;
            BkgdIDType bkgdIdType = BkgdIDType.ePGMBkgd;
            eEMemLevel eEMemLevel = 0;
            CPLDeviceIdEncoder.Decode((uint)did, ref logicalMEId, ref bkgdIdType, ref eEMemLevel);
            meID = (int)logicalMEId;
            bkgdID = (int)bkgdIdType;
            ememLevel = (int)eEMemLevel;
        }

        public static void DecodeDIDMEPartition(int did, ref int meID, ref int mePartitionType, ref int ememLevel)
        {
            eLogicalMEId logicalMEId = eLogicalMEId.ePhysicalMENotSpecified;
            eMEPartitionType mePartitionTypeEncode = eMEPartitionType.eBkgdTransition;
            eEMemLevel eEMemLevel = 0;
            CPLDeviceIdEncoder.Decode((uint)did, ref logicalMEId, ref mePartitionTypeEncode, ref eEMemLevel);
            meID = (int)logicalMEId;
            mePartitionType = (int)mePartitionTypeEncode;
            ememLevel = (int)eEMemLevel;
        }

        public static void DecodeDIDPBus(int did, ref int pbusID, ref int ememLevel)
        {
            ePBus2NumberType pBus2NmberType = ePBus2NumberType.ePBus2NoBus;
            eEMemLevel eEMemLevel = 0;
            CPLDeviceIdEncoder.Decode((uint)did, ref pBus2NmberType, ref eEMemLevel);
            pbusID = (int)pBus2NmberType;
            ememLevel = (int)eEMemLevel;
        }

        public static void DecodeDIDPBusDeviceConfig(int did, ref int pbusID, ref int triggerID, ref int ememLevel)
        {
            ePBus2Trigger pBus2Trigger = ePBus2Trigger.ePBus2TriggerSciSuperBlackInput;
            ePBus2DeviceConfigNumberType ePBus2DeviceConfigIDType = ePBus2DeviceConfigNumberType.ePBus2AutoReConfigureBus;
            eEMemLevel eEMemLevel = eEMemLevel.eEMemLive;
            // The device-config number, the trigger and the level are decoded together in one
            // call.
            CPLDeviceIdEncoder.Decode((uint)did, ref ePBus2DeviceConfigIDType, ref pBus2Trigger, ref eEMemLevel);
            pbusID = (int)ePBus2DeviceConfigIDType;
            triggerID = (int)pBus2Trigger;
            ememLevel = (int)eEMemLevel;
        }

        public static void DecodeDIDMachineSuitePrefforImagStoreAudioGroup(int did, ref int suitePref, ref int channel)
        {
            eSuitePref eSP = eSuitePref.eSuitePrefRed;
            eImageStoreChannelType eISC = eImageStoreChannelType.eImageStoreChnINVALID;
            CPLDeviceIdEncoder.Decode((uint)did, ref eSP, ref eISC);
            suitePref = (int)eSP;
            channel = (int)eISC;
        }
        /// <summary>
        /// Should be used in PBI3.x and later Suites only.
        /// </summary>
        /// <param name="hexString"></param>
        public static void SetString(string hexString)
        {
            // Null or empty text is dropped without contacting the client.
            if (string.IsNullOrEmpty(hexString))
                return;
            CplClient.CPLProvider.Instance.Command.SetString(hexString);
        }
    }
}
