/*
 * Builds and reads key-length-value messages: each one owns a buffer in which the key and length
 * header come first, and each Add appends value bytes and rewrites the length field so that Get
 * always returns a consistent message. Reading goes through Parse, which takes the header apart
 * and picks a subclass by key. Each subclass constructor that takes bytes decodes the value and
 * then re-adds it, so the stored bytes are a rebuilt encoding. ParseMessages walks a run of
 * messages placed back to back, and ResponseMessage uses it to nest whole child messages.
 * GetMessages joins several messages for sending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;

namespace CsNetworkDeviceAgent
{
    /// <summary>
    /// Base type for key-length-value messages: 2-byte big-endian key, 2-byte big-endian length of
    /// the value, then the value, built in a fixed 1024-byte buffer.
    /// </summary>
    public class Message
    {
        /// <summary>
        /// Header widths in bytes; together they give the offset of 4 at which every value starts,
        /// which SetLength, Parse, ParseMessages and ResponseMessage all rely on.
        /// </summary>
        public const ushort KeySize    = 2;
        public const ushort LengthSize = 2;

        public const int PrimaryAddressCount = 3;
        public const int IPAddressSize = 4;
        /// <summary>
        /// Worked out as 3 * 4 = 12 bytes, room for three 4-byte addresses side by side.
        /// </summary>
        public const int AddressArraySize = PrimaryAddressCount * IPAddressSize;
        /// <summary>
        /// Used both as the size of every message buffer and as the limit checked by
        /// Add(IEnumerable&lt;byte&gt;) and ResponseMessage.
        /// </summary>
        public const int MaximumPacketSize = 1024;
        /// <summary>
        /// Only the first MessageSize bytes are meaningful; the rest of the 1024 bytes stay zero
        /// and are never returned by Get.
        /// </summary>
        private byte[] _message;
        public EKey Key { get; private set; }
        /// <summary>
        /// Counts the header too, so it is 4 for an empty value and 5 for a one-byte message.
        /// </summary>
        public int MessageSize { get; private set; }
        public IPAddress SourceIPAddress { get; private set; }

        /// <summary>
        /// Needs exactly the two key bytes, and a slice of any other size throws, so callers cut
        /// the input with Take(KeySize) first.
        /// </summary>
        public static EKey ParseKey(IEnumerable<byte> data) {
            if (data.Count() != KeySize)
                throw new Exception($"Invalid key size: {data.Count()}");

            // KeySize * 4 is 8, giving a big-endian 16-bit value; bytes 0x00,0x11 yield 17.
            return ValidateKey((ushort) ((data.First() << (KeySize * 4)) | data.Last()));
        }

        public static EKey ValidateKey(ushort keyValue) {
            // Values 1..65 map to EKey; 0 and anything above 65 become kNone rather than failing.
            if (keyValue > 0 && keyValue < 66) {
                // Casting an enum never fails in C#, so a value in range that has no named EKey
                // member still comes back as that raw number.
                return (EKey) keyValue;
            }
            
            return EKey.kNone;
        }

        /// <summary>
        /// Reads consecutive 2-byte keys; an odd byte count leaves a 1-byte tail that makes
        /// ParseKey throw.
        /// </summary>
        public static IEnumerable<EKey> ParseKeys(IEnumerable<byte> data) {
            List<EKey> messageKeys = new List<EKey>();
            // Count and Skip enumerate data again on every pass; as an example, bytes 00 11 00 0C
            // give two keys with values 17 and 12 in that order, and duplicates are kept.
            for (int index = 0; index < data.Count();) {
                EKey key = Message.ParseKey(data.Skip(index).Take(KeySize));
                index += KeySize;

                messageKeys.Add(key);
            }

            return messageKeys;
        }

        /// <summary>
        /// Throws unless handed exactly two bytes; callers slice them from offset 2 of a message.
        /// </summary>
        public static ushort ParseLength(IEnumerable<byte> data) {
            if (data.Count() != LengthSize)
                throw new Exception($"Invalid length size: {data.Count()}");

            // Big-endian like the key: bytes 0x01,0x02 give a length of 258.
            return (ushort) ((data.First() << (LengthSize * 4)) |
                             (data.Last()));
        }

        /// <summary>
        /// Meant for messages built locally for sending, which have no sender, so the address
        /// defaults to 0.0.0.0.
        /// </summary>
        public Message(EKey key) {
            InitMessageFields(key);
            SourceIPAddress = IPAddress.Parse("0.0.0.0");
        }

        public Message(EKey key, IPAddress sourceAddress) {
            InitMessageFields(key);
            SourceIPAddress = sourceAddress;
        }

        /// <summary>
        /// Shared by both constructors; each message gets a fresh 1024-byte buffer, and after this
        /// MessageSize is 4 and the length field reads 0.
        /// </summary>
        private void InitMessageFields(EKey key){
            Key = key;
            _message = new byte[MaximumPacketSize];
            MessageSize = 0;
            // Reserves the 4 header bytes: key, then a zero length filled in later by SetLength.
            Add((ushort) Key);
            Add((ushort) 0);
        }

        private void SetLength() {
            // Length counts only the value bytes; after one 4-byte uint it is 8 - 4 = 4.
            ushort length = (ushort) (MessageSize - (KeySize + LengthSize));
            // Writes the high byte at offset 2 and the low byte at offset 3, the same big-endian
            // order that ParseLength reads back.
            _message[2] = (byte) (length >> 8);
            _message[3] = (byte) (length & 0xFF);
        }

        public void Add(byte value) {
            // No bounds check here or in the ushort and uint overloads; writing past 1024 bytes
            // throws IndexOutOfRangeException.
            _message[MessageSize++] = value;
            // Every append rewrites the length, so the header is correct no matter which Add
            // overload ran last.
            SetLength();
        }

        public void Add(ushort value) {
            // High byte first: 0x0102 is stored as 01 02.
            _message[MessageSize++] = (byte) ((value >> 8) & 0xFF);
            _message[MessageSize++] = (byte) ((value >> 0) & 0xFF);
            SetLength();
        }

        public void Add(EKey key) {
            Add((ushort)key);
            // The inner Add already set the length; this second call just rewrites the same value.
            SetLength();
        }

        public void Add(uint value) {
            // Most significant byte first: 0x01020304 is stored as 01 02 03 04.
            _message[MessageSize++] = (byte) ((value >> (3 * 8)) & 0xFF);
            _message[MessageSize++] = (byte) ((value >> (2 * 8)) & 0xFF);
            _message[MessageSize++] = (byte) ((value >> (1 * 8)) & 0xFF);
            _message[MessageSize++] = (byte) ((value >> (0 * 8)) & 0xFF);
            SetLength();
        }

        public void Add(IEnumerable<byte> data) {
            // Empty input and input above 1024 bytes are ignored silently; only input that fits
            // alone but overflows the remaining space throws.
            if (data.Count() > 0 && data.Count() <= MaximumPacketSize) {
                // Checked before any byte is written, so an input that does not fit leaves the
                // message unchanged; for example, 1000 bytes used plus 30 more makes 1030, which
                // throws.
                if (MessageSize + data.Count() > MaximumPacketSize) {
                    throw new Exception("Ran out of space inside message");
                }

                foreach (var value in data) {
                    _message[MessageSize++] = value;
                }
                SetLength();
            }
        }

        /// <summary>
        /// Returns a new array holding the header and value, so callers cannot change the internal
        /// buffer through it.
        /// </summary>
        public byte[] Get() {
            return _message.Take(MessageSize).ToArray();
        }

        public static byte[] GetMessages(List<Message> messageList) {
            // Concatenates each message's encoded bytes in list order into one buffer sized to
            // their total.
            byte[] ret = new byte[messageList.Sum(m => m.MessageSize)];
            int i = 0;

            foreach (var message in messageList) {
                int j = 0;

                foreach (byte value in message.Get()) {
                    // j counts within the current message and i is where that message starts; the
                    // discovery payload of a 5-byte hop count followed by a 34-byte default
                    // request fills 39 bytes, with the request starting at offset 5.
                    ret[i + (j++)] = value;
                }

                // MessageSize equals the length of Get, so this moves exactly past the bytes just
                // copied.
                i += message.MessageSize;
            }

            return ret;
        }

        public static Message Parse(IEnumerable<byte> data, IPAddress sourceAddress) {
            var ret = Parse(data);
            // Only the top-level message gets this address; children decoded inside a
            // ResponseMessage keep 0.0.0.0.
            ret.SourceIPAddress = sourceAddress;
            return ret;
        }

        public static Message Parse(IEnumerable<byte> messageData) {
            // Input shorter than two bytes makes ParseKey throw; any bytes past the declared
            // length are ignored.
            EKey key = Message.ParseKey(messageData.Take(KeySize));
            ushort length = Message.ParseLength(messageData.Skip(KeySize).Take(LengthSize));
            // Take stops at the end of the data, so a length larger than the bytes left yields a
            // shorter value without error.
            IEnumerable<byte> value = messageData.Skip(KeySize + LengthSize).Take(length);

            return Parse(key, value);
        }

        public static Message Parse(EKey key, IEnumerable<byte> value) {
            Message tlv;

            // Keys without a dedicated type, including kNone from out-of-range keys, fall back to
            // GenericMessage holding the raw value.
            switch (key) {
                case EKey.kNetworkHopCount:
                    tlv = new NetworkHopCount(value);
                    break;
                case EKey.kDiscoveryRequest:
                    tlv = new DiscoveryRequest(value);
                    break;
                case EKey.kDiscoveryResponse:
                    tlv = new DiscoveryResponse(value);
                    break;
                case EKey.kMACAddress:
                    tlv = new MACAddress(value);
                    break;
                case EKey.kDeviceTypeDescription:
                    tlv = new DeviceTypeDescription(value);
                    break;
                case EKey.kDeviceName:
                    tlv = new DeviceName(value);
                    break;
                case EKey.kSoftwareApplicationName:
                    tlv = new SoftwareName(value);
                    break;
                case EKey.kSoftwareApplicationVersion:
                    tlv = new SoftwareVersion(value);
                    break;
                case EKey.kSoftwareApplicationDate:
                    tlv = new SoftwareDate(value);
                    break;
                case EKey.kPrimaryNetworkAddress:
                    tlv = new PrimaryNetworkAddress(value);
                    break;
                case EKey.kClassId:
                    tlv = new ClassId(value);
                    break;
                case EKey.kStatusResponse:
                    tlv = new StatusResponse(value);
                    break;
                case EKey.kSoftwareUpdateStatusResponse:
                    tlv = new SoftwareUpdateStatusResponse(value);
                    break;
                case EKey.kServer1NetworkAddress:
                    // Both server address keys share one type, which is handed the key so that it
                    // encodes back under the same key it was read with.
                    tlv = new ServerNetworkAddress(key, value);
                    break;
                case EKey.kServer2NetworkAddress:
                    tlv = new ServerNetworkAddress(key, value);
                    break;
                case EKey.kHardwareRevision:
                    tlv = new HardwareRevision(value);
                    break;
                case EKey.kPercentageCompleteData:
                    tlv = new PercentageComplete(value);
                    break;
                case EKey.kPartNumberData:
                    tlv = new PartNumber(value);
                    break;
                case EKey.kSerialNumberData:
                    tlv = new SerialNumber(value);
                    break;
                case EKey.kDeviceLocation:
                    tlv = new Location(value);
                    break;
                case EKey.kAssetTagData:
                    tlv = new AssetTag(value);
                    break;
                default:
                    tlv = new GenericMessage(key, value);
                    break;
           }
           return tlv;
        }

        public static List<Message> ParseMessages(IEnumerable<byte> data) {
            var messageList = new List<Message>();
            // Empty data returns an empty list, and a message with a declared length of 0 still
            // advances index by its 4 header bytes.
            int index = 0;
            
            while (index < data.Count()) {
                // Fewer than 4 bytes left cannot hold a header, so trailing junk fails the whole
                // parse instead of being ignored.
                if (data.Count() - index < KeySize + LengthSize) {
                    throw new Exception($"Truncated message header: {data.Count() - index}");
                }
                // The key is not read here; only the length is needed to find the end of the
                // message, and Parse reads the key again from messageData.
                ushort expectedLength = ParseLength (data.Skip(index + KeySize).Take(LengthSize));
                // Skip receives the value of index at call time, so advancing index on the next
                // line before Parse runs does not shift this slice.
                var messageData = data.Skip(index).Take(KeySize + LengthSize + expectedLength);
                
                // Advances by header plus declared length; a declared length past the end ends the
                // loop after this message.
                index += KeySize + LengthSize + expectedLength;
                messageList.Add(Message.Parse(messageData));
            }

            return messageList;
        }

        /// <summary>
        /// An overload that takes the key as an argument rather than an override of
        /// object.ToString, so it ignores this message's own Key.
        /// </summary>
        public string ToString(EKey type) {
            string[] Keys = {
                "kNone",
                "kDiscoveryRequest",                    // 1
                "kDiscoveryResponse",                   // 2
                "kConfigurationRequest",                // 3
                "kConfigurationResponse",               // 4
                "kMACAddress",                          // 5
                "kNetworkHopCount",                     // 6
                "kClassId",                             // 7
                "kKeyEight",                            // 8
                "kSoftwareApplicationName",             // 9
                "kSoftwareApplicationVersion",          // 10
                "kSoftwareApplicationDate",             // 11
                "kDeviceTypeDescription",               // 12
                "kSystemwideDeviceDescription",         // 13
                "kPrimaryNetworkAddress",               // 14
                "kSecondaryNetworkAddress",             // 15
                "kTertiaryNetworkAddress",              // 16
                "kDeviceName",                          // 17
                "kSubsystemInstalled",                  // 18
                "kSubsystemOnline",                     // 19
                "kSubsystemDiscoveryRequest",           // 20
                "kSubsystemDiscoveryResponse",          // 21
                "kStatusRequest",                       // 22
                "kStatusResponse",                      // 23
                "kSubsystemIndex",                      // 24
                "kSoftwareUpdateLoadRequest",           // 25
                "kSoftwareUpdateStatusRequest",         // 26
                "kSoftwareUpdateStatusResponse",        // 27
                "kPartNumberData",                      // 28
                "kSerialNumberData",                    // 29
                "kHardwareRevision",                    // 30
                "kSubsystemConfigurationRequest",       // 31
                "kSubsystemConfigurationResponse",      // 32
                "kFilenameData",                        // 33
                "kPercentageCompleteData",              // 34
                "kRebootWhenComplete",                  // 35
                "kAssetTagData",                        // 36
                "kSoftwareUpdateLoadByteCount",         // 37
                "kDeviceLocation",                      // 38
                "kPrimarySystemControllerIPAddress",    // 39
                "kSecondarySystemControllerIPAddress",  // 40
                "kKeyTwentyNinth",                      // 41
                "Unknown", "Unknown", "Unknown", "Unknown", "Unknown", "Unknown", // 42 - 47
                "kDeviceIdentify",                      // 48
                "kDuration",                            // 49
                "kDeviceCapabilityData",                // 50
                "kNetworkInterfaceDescription",         // 51
                "kNetworkInterfaceOrdinal",             // 52
                "kNetworkInterfaceType",                // 53
                "kNetworkInterfaceDHCP",                // 54
                "kNetworkInterfaceName",                // 55
                "kNetworkInterfaceStatus",              // 56
                "kNetworkInterfaceTCPParameters",       // 57
                "kNetworkInterfaceDNSInformation",      // 58
                "kNetworkInterfaceInformation",         // 59
                "kNetworkInterfaceInformationListRequest",// 60
                "kNetworkInterfaceInformationListResponse",// 61
                "kByeResponse",                         // 62
            };

            // Indexes a fixed name table by key value; values past its end give "Unknown".
            if(type >= 0 && (int)type < Keys.Length)
                return Keys[(int)type];

            // Also reached for negative casts and for 63 through 65, which ValidateKey accepts but
            // the table does not list.
            return "Unknown";
        }

        /// <summary>
        /// Anything that is not a Message becomes null here, so the typed overload returns false.
        /// </summary>
        public override bool Equals(object obj) {
            return Equals(obj as Message);
        }

        public bool Equals(Message m) {
            if (m == null)
                return false;

            if (ReferenceEquals(this, m))
                return true;

            // SourceIPAddress is left out here and in GetHashCode.
            return Key == m.Key && 
                  MessageSize == m.MessageSize && 
                  Get().SequenceEqual(m.Get());
        }

        public override int GetHashCode() {
            // Uses only fields that Equals also compares, so messages that compare equal always
            // share a hash code.
            return Tuple.Create((ushort) Key, MessageSize).GetHashCode();
        }
    }

    /// <summary>
    /// A one-byte value, giving 5 bytes in all once the header is counted.
    /// </summary>
    public class ByteMessage : Message {
        public const int ExpectedLength = 1;
        /// <summary>
        /// Stored when a received value is not exactly one byte.
        /// </summary>
        public const byte InvalidByteValue = 0xFF;

        public byte Value { get; private set; }

        public ByteMessage(EKey key) : base(key) {
            Value = 0;
            Add(Value);
        }

        public ByteMessage(EKey key, byte value) : base(key) {
            Value = value;
            Add(Value);
        }

        /// <summary>
        /// A value that is not exactly one byte is stored as 0xFF instead of throwing.
        /// </summary>
        public ByteMessage(EKey key, IEnumerable<byte> data) : base(key) {
            // For example, a 2-byte value 01 02 gives Value 0xFF, and the re-encoded message
            // carries FF with a length of 1, unlike the bytes received.
            if (data.Count() != ExpectedLength) {
                Value = InvalidByteValue;
            } else {
                Value = data.First();
            }
            Add(Value);
        }

        public byte GetValue() => Value;
    }

    /// <summary>
    /// A 4-byte big-endian value, giving 8 bytes in all.
    /// </summary>
    public class UIntMessage : Message {
        public const int ExpectedLength = 4;

        public UInt32 Value { get; private set; }

        public UIntMessage(EKey key) : base(key) {
            Value = 0;
            Add(Value);
        }

        public UIntMessage(EKey key, UInt32 value) : base(key) {
            Value = value;
            Add(Value);
        }

        public UIntMessage(EKey key, IEnumerable<byte> data) : base(key) {
            Value = 0;
            int count = data.Count();

            // Big-endian like Add(uint): 00 00 00 01 gives 1, so a parsed 4-byte value re-encodes
            // to the same bytes.
            foreach (byte value in data) {
                // Each byte shifts the earlier ones up; 3 bytes 01 02 03 give 0x010203, which is
                // re-encoded as 00 01 02 03, more than 4 bytes push the earliest ones out of the
                // 32 bits, and empty data gives 0.
                Value <<= 8;
                Value |= value;
            }

            Add(Value);
        }
        
        public UInt32 GetValue() => Value;
    }
    
    /// <summary>
    /// The value is a run of 2-byte keys, and KeyList mirrors them in the same order.
    /// </summary>
    public class KeyListMessage : Message {
        public List<EKey> KeyList { get; private set; }

        /// <summary>
        /// Header only, with a length of 0, until keys are added.
        /// </summary>
        public KeyListMessage(EKey key) : base(key) {
            KeyList = new List<EKey>();
        }

        public KeyListMessage(EKey key, IEnumerable<EKey> childKeys) : base(key) {
            KeyList = new List<EKey>();
            AddKeys(childKeys);
        }

        public KeyListMessage(EKey key, IEnumerable<byte> data) : base(key) {
          KeyList = new List<EKey>();
          // Each parsed key is re-encoded into this message, so KeyList and the bytes match.
          AddKeys(ParseKeys(data));
        }

        /// <summary>
        /// Appends to the list and to the bytes together so they stay in step; repeated keys are
        /// added again.
        /// </summary>
        public void AddKey(EKey key) {
            KeyList.Add(key);
            base.Add(key);
        }

        public void AddKeys(IEnumerable<EKey> keys) {
            foreach (var key in keys) {
                AddKey(key);
            }
        }
    }

    /// <summary>
    /// The value is a run of complete child messages, each with its own header.
    /// </summary>
    public class ResponseMessage : Message {
        public List<Message> Messages { get; private set; }

        public ResponseMessage(EKey key) : base(key) {
            Messages = new List<Message>();
        }

        public ResponseMessage(EKey key, IEnumerable<Message> messages) : base(key) {
            Messages = new List<Message>();
            AddMessages(messages);
        }

        public ResponseMessage(EKey key, IEnumerable<byte> data) : base(key) {
            Messages = new List<Message>();
            // Rejects a payload that could not fit behind the 4-byte header of this message's own
            // buffer.
            if (data.Count() > MaximumPacketSize - (KeySize + LengthSize)) {
                throw new Exception("Ran out of space inside message");
            }
            // A malformed child makes ParseMessages throw, and the exception leaves this
            // constructor; a child that is itself a response is parsed the same way, one level
            // deeper.
            AddMessages(ParseMessages(data));
        }

        public void AddMessage(Message message) {
            Messages.Add(message);
            // Children are re-encoded into this message's buffer, so Get returns a rebuilt copy,
            // not the received bytes.
            base.Add(message.Get());
        }

        public void AddMessages(IEnumerable<Message> messages) {
            foreach (var message in messages) {
                // Each child is at least 4 bytes, so Add never skips it as empty, but it throws
                // once the 1024-byte buffer would overflow.
                AddMessage(message);
            }
        }

        public IEnumerable<Message> GetValue() {
           // Returns the live list, so changes made through it do not reach the encoded bytes.
           return Messages;
        }
    }

    /// <summary>
    /// Text carried as ASCII bytes.
    /// </summary>
    public class StringMessage : Message {
        public string Value { get; private set; }

        /// <summary>
        /// Value stays null and the message is header only.
        /// </summary>
        public StringMessage(EKey key) : base(key) {
            /* No Op */
        }

        public StringMessage(EKey key, string value) : base(key) {
            Value = value;
            // Encoding.ASCII turns characters outside ASCII into '?', and an empty string adds no
            // bytes, leaving the length at 0.
            base.Add(Encoding.ASCII.GetBytes(Value));
        }

        public StringMessage(EKey key, IEnumerable<byte> data) : base(key) {
            // Trailing and leading NUL padding is removed from Value, while the raw bytes, padding
            // included, stay in the encoded message.
            Value = Encoding.ASCII.GetString(data.ToArray()).Trim('\0');
            // Data over 1024 bytes is skipped by Add, while Value still holds its text.
            base.Add(data);
        }

        public string GetValue() => Value;
    }

    /// <summary>
    /// Header only, with no value bytes.
    /// </summary>
    public class InvalidMessage : Message {
        public InvalidMessage() : base(EKey.kNone) {
            /* No Op */
        }
        public InvalidMessage(EKey key) : base(key) {
            /* No Op */
        }

        public byte[] GetValue() {
            return null;
        }
    }

    /// <summary>
    /// Keeps the raw value bytes without decoding them; Parse uses it for keys that have no
    /// dedicated type.
    /// </summary>
    public class GenericMessage : Message {
        public GenericMessage(EKey key) : base(key) {
            /* No Op */
        }

        public GenericMessage(EKey key, IEnumerable<byte> data) : base(key) {
            // Empty data adds nothing, so the message is header only.
            Add(data);
        }
    }

    /* Concrete Message Types */
    public class NetworkHopCount : ByteMessage 
    { 
        /// <summary>
        /// A static constant that hides the inherited Key property; through a Message reference the
        /// property is read instead, and both hold the same key.
        /// </summary>
        public const EKey Key = EKey.kNetworkHopCount;
        private const byte _initialHopCount = 0x00;

        /// <summary>
        /// Encodes as header plus a single zero byte, 5 bytes in all.
        /// </summary>
        public NetworkHopCount() : base(EKey.kNetworkHopCount, _initialHopCount) { /* No-op */ }
        public NetworkHopCount(byte hopCount) : base(EKey.kNetworkHopCount, hopCount) { /* No-op */ }
        public NetworkHopCount(IEnumerable<byte> data) : base(EKey.kNetworkHopCount, data) { /* No-op */ }
    }

    public class DiscoveryRequest : KeyListMessage { 
        public const EKey Key = EKey.kDiscoveryRequest;
        /// <summary>
        /// Public, static and writable, so a change to this array alters every later
        /// DefaultRequest; its 15 keys give a 30-byte value and a 34-byte message.
        /// </summary>
        public static EKey[] DefaultKeys = {
            EKey.kDeviceName,
            EKey.kDeviceTypeDescription,
            EKey.kClassId,
            EKey.kSoftwareApplicationName,
            EKey.kSoftwareApplicationVersion,
            EKey.kSoftwareApplicationDate,
            EKey.kPrimaryNetworkAddress,
            EKey.kMACAddress,
            EKey.kServer1NetworkAddress,
            EKey.kServer2NetworkAddress,
            EKey.kHardwareRevision,
            EKey.kPartNumberData,
            EKey.kSerialNumberData,
            EKey.kDeviceLocation,
            EKey.kAssetTagData
        };

        public DiscoveryRequest() : base(EKey.kDiscoveryRequest) { /* No-op */ }
        public DiscoveryRequest(IEnumerable<EKey> requestedKeys) : base(EKey.kDiscoveryRequest, requestedKeys) { /* No-op */ }
        /// <summary>
        /// Rebuilds the key list from the received bytes through ParseKeys.
        /// </summary>
        public DiscoveryRequest(IEnumerable<byte> data) : base(EKey.kDiscoveryRequest, data) { /* No-op */ }

        public static DiscoveryRequest DefaultRequest() {
            return new DiscoveryRequest(DefaultKeys);
        }
        
    }

    /// <summary>
    /// ProcessResponses in the discovery agent reads the Messages of this type to build each
    /// device.
    /// </summary>
    public class DiscoveryResponse : ResponseMessage { 
        public const EKey Key = EKey.kDiscoveryResponse;
        public DiscoveryResponse() : base(EKey.kDiscoveryResponse) { /* No-op */ }
        public DiscoveryResponse(IEnumerable<Message> responses) : base(EKey.kDiscoveryResponse, responses) { /* No-op */ }
        public DiscoveryResponse(IEnumerable<byte> data) : base(EKey.kDiscoveryResponse, data) { /* No-op */ } 
    }

    /// <summary>
    /// Decoded by Parse like DiscoveryResponse, with its value read as child messages.
    /// </summary>
    public class StatusResponse : ResponseMessage { 
        public const EKey Key = EKey.kStatusResponse;
        public StatusResponse() : base(EKey.kStatusResponse) { /* No-op */ }
        public StatusResponse(IEnumerable<Message> responses) : base(EKey.kStatusResponse, responses) { /* No-op */ }
        public StatusResponse(IEnumerable<byte> data) : base(EKey.kStatusResponse, data) { /* No-op */ }
    }

    /// <summary>
    /// Collects children apart from the bytes and encodes them only when GetMessage runs.
    /// </summary>
    public class ConfigurationRequest : Message {
        private List<Message> mRequestedMessage = new List<Message>();

        public ConfigurationRequest() : base(EKey.kConfigurationRequest) {
            mRequestedMessage.Clear();
        }
        public List<Message> GetValue() 
        {
            return mRequestedMessage;
        }

        /// <summary>
        /// Stores the reference, so any change made to the child before GetMessage is included in
        /// the output.
        /// </summary>
        public void addMessage(Message pMessage)
         {
            mRequestedMessage.Add(pMessage);
         }

        /// <summary>
        /// Appends the child messages on every call, so calling twice duplicates them in the
        /// encoded output.
        /// </summary>
        public byte[] GetMessage()
        {
            foreach (Message m in mRequestedMessage) {
                // Overflowing the 1024-byte buffer throws partway through, leaving the children
                // added so far in the bytes.
                Add(m.Get());
            }
            return Get();
        }
    }

    /// <summary>
    /// Decoded from bytes like the other response types, as a run of child messages.
    /// </summary>
    public class ConfigurationResponse : ResponseMessage { 
        public const EKey Key = EKey.kConfigurationResponse;
        public ConfigurationResponse() : base(EKey.kConfigurationResponse) { /* No-op */ }
        public ConfigurationResponse(IEnumerable<Message> messages) : base(EKey.kConfigurationResponse, messages) { /* No-op */ }
        public ConfigurationResponse(IEnumerable<byte> data) : base(EKey.kConfigurationResponse, data) { /* No-op */ }
    }

    public class MACAddress : Message {
        public const EKey Key = EKey.kMACAddress;
        /// <summary>
        /// The size of the default all-zero address; received data is not checked against it.
        /// </summary>
        public const int MACAddressSize = 6;
        public PhysicalAddress Value { get; private set; }

        /// <summary>
        /// This path adds no bytes, so the encoded message has an empty value despite holding a
        /// 6-byte address.
        /// </summary>
        public MACAddress() : base(EKey.kMACAddress) {
          Value = new PhysicalAddress(initialAddress);
        }
        public MACAddress(PhysicalAddress addr) : base(EKey.kMACAddress) {
            Value = addr;
            base.Add(Value.GetAddressBytes());
        }
        public MACAddress(IEnumerable<byte> data) : base(EKey.kMACAddress) { 
            // Any byte count is kept as given, and an empty array adds no bytes because Add
            // ignores empty input.
            Value = new PhysicalAddress(data.ToArray());
            base.Add(Value.GetAddressBytes());
        }
        
        public PhysicalAddress GetValue() => Value;
        /// <summary>
        /// Static, so its initializer has run before any constructor reads it, even though it
        /// appears below them.
        /// </summary>
        static byte[] initialAddress = new byte[MACAddressSize];      
    }

    /// <summary>
    /// Has no bytes constructor, and Parse has no case for its key, so a received status request
    /// decodes as GenericMessage.
    /// </summary>
    public class StatusRequest : KeyListMessage {
        public const EKey Key = EKey.kStatusRequest;
        public StatusRequest() : base(EKey.kStatusRequest) { /* No-op */ }
        public StatusRequest(IEnumerable<EKey> keys) : base(EKey.kStatusRequest, keys) { /* No-op */ }
    }

    public class DeviceTypeDescription : StringMessage {
        public const EKey Key = EKey.kDeviceTypeDescription;
        /// <summary>
        /// These stay null unless ParseDescription finds enough fields.
        /// </summary>
        public string Device { get; private set; }
        public string DeviceType { get; private set; }
        public string DeviceGroup { get; private set; }
        public string DeviceName { get; private set; }
        public string DeviceModel { get; private set; }
        /// <summary>
        /// Value is null here and no parsing runs.
        /// </summary>
        public DeviceTypeDescription() : base(EKey.kDeviceTypeDescription) { /* No-op */ }
        public DeviceTypeDescription(string value) : base(EKey.kDeviceTypeDescription, value) {
            ParseDescription(Value);
        }
        public DeviceTypeDescription(IEnumerable<byte> data) : base(EKey.kDeviceTypeDescription, data) 
        { 
            ParseDescription(Value);
        }
        private void ParseDescription(string value) {
            // Splits on backslash; Device is set only with at least two fields, and the four
            // detail fields only with exactly five.
            var parsedValues = Value.Split('\\');
            if (parsedValues.Length > 1) {
                Device = parsedValues[0];
            }
            // As an example, "A\B" sets only Device to "A", "A\B\C\D\E" sets all five fields, and
            // "A" sets none of them.
            if (parsedValues.Length == 5) {
                DeviceType = parsedValues[1];
                DeviceGroup = parsedValues[2];
                DeviceName = parsedValues[3];
                DeviceModel = parsedValues[4];
            }
        }
        /// <summary>
        /// These plain getters return the same values as the properties above.
        /// </summary>
        public string getDevice() { return Device; }
        public string getDeviceType() { return DeviceType; }
        public string getDeviceGroup() { return DeviceGroup; }
        public string getDeviceName() { return DeviceName; }
        public string getDeviceModel() { return DeviceModel; }
    }

    /// <summary>
    /// Like the other StringMessage types here, it only fixes the key.
    /// </summary>
    public class DeviceName : StringMessage { 
        public const EKey Key = EKey.kDeviceName;
        public DeviceName() : base(EKey.kDeviceName) { /* No-op */ }
        public DeviceName(string name) : base(EKey.kDeviceName, name) { /* No-op */ }
        public DeviceName(IEnumerable<byte> data) : base(EKey.kDeviceName, data) { /* No-op */ }
    }

    public class SoftwareName : StringMessage {
        public const EKey Key = EKey.kSoftwareApplicationName;
        public SoftwareName() : base(EKey.kSoftwareApplicationName) { /* No-op */ }
        /// <summary>
        /// The parameter is passed through as the name text.
        /// </summary>
        public SoftwareName(string version) : base(EKey.kSoftwareApplicationName, version) { /* No-op */ }
        public SoftwareName(IEnumerable<byte> data) : base(EKey.kSoftwareApplicationName, data) { /* No-op */ }
    }

    public class SoftwareVersion : StringMessage {
        public const EKey Key = EKey.kSoftwareApplicationVersion;
        public SoftwareVersion() : base(EKey.kSoftwareApplicationVersion) { /* No-op */ }
        /// <summary>
        /// The version is carried as ASCII text, not as a number.
        /// </summary>
        public SoftwareVersion(string version) : base(EKey.kSoftwareApplicationVersion, version) { /* No-op */ }
        public SoftwareVersion(IEnumerable<byte> data) : base(EKey.kSoftwareApplicationVersion, data) { /* No-op */ }
    }
}
