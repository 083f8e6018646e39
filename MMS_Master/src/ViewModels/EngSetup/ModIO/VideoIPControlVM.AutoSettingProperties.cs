/*
 * Exposes the auto-setting values of VideoIPControlVM as change-notifying properties and creates
 * the view model's commands. Every property setter here follows one pattern: it compares the
 * incoming value with its backing field and, only when they differ, stores it and raises
 * OnPropertyChanged with the property's own name. Assigning an equal value again is therefore
 * silent. Strings compare by ordinal, case-sensitive value, ints, bools and enums by value, and
 * the ObservableCollection properties by reference. InitializeCommands wraps one execute handler
 * per command in a RelayCommand. The command auto-properties at the end send no change
 * notification, so they need to hold their commands before a view reads them.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Threading;
using System.IO.Ports;
using System.Windows;
using CsLib;
using SharedEnums;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
    {

        //Auto setting fields
        public string AutoSFPGateway2Valid
        {
            // Returns the backing string exactly as stored, with no trimming, parsing or
            // defaulting, so a null field comes back as null.
            get
            {
                return _autoSFPGateway2Valid;
            }
            set
            {
                // String != compares by value, ordinally and case-sensitively, so assigning an
                // equal string from another instance raises nothing, while "A" after "a" counts as
                // a change and notifies.
                if (_autoSFPGateway2Valid != value)
                {
                    _autoSFPGateway2Valid = value;
                    // The literal must match the property name exactly, because bindings match on
                    // this string; a renamed property with a stale literal compiles but stops
                    // updating the view.
                    OnPropertyChanged("AutoSFPGateway2Valid");
                }
            }
        }
        /// <summary>
        /// Stores whatever text is bound, with no address parsing, so a malformed value is kept and
        /// reported like any other string.
        /// </summary>
        public string AutoReceiveTransmitIP
        {
            get
            {
                return _autoReceiveTransmitIP;
            }
            set
            {
                if (_autoReceiveTransmitIP != value)
                {
                    _autoReceiveTransmitIP = value;
                    OnPropertyChanged("AutoReceiveTransmitIP");
                }
            }
        }
        /// <summary>
        /// Kept as a string rather than a number, so "5" and "05" are different values here and
        /// switching between them raises a notification.
        /// </summary>
        public string AutoReceiveTransmitOctet
        {
            get
            {
                return _autoReceiveTransmitOctet;
            }
            set
            {
                // A null value and an empty string are distinct here: going from null to ""
                // notifies, and going from "" back to null notifies again.
                if (_autoReceiveTransmitOctet != value)
                {
                    _autoReceiveTransmitOctet = value;
                    OnPropertyChanged("AutoReceiveTransmitOctet");
                }
            }
        }
        /// <summary>
        /// An int with no range check in the setter, so zero and negative values are stored as
        /// given.
        /// </summary>
        public int AutoReceiveTransmitInc
        {
            get
            {
                return _autoReceiveTransmitInc;
            }
            set
            {
                // Setting 3 when the field already holds 3 does nothing; setting 4 then stores it
                // and notifies once.
                if (_autoReceiveTransmitInc != value)
                {
                    _autoReceiveTransmitInc = value;
                    OnPropertyChanged("AutoReceiveTransmitInc");
                }
            }
        }
        /// <summary>
        /// Held as text, so no numeric or range check applies here; non-numeric text is stored and
        /// notified like a valid value.
        /// </summary>
        public string AutoUDPPort
        {
            get
            {
                return _autoUDPPort;
            }
            set
            {
                // Only an actual change of text notifies, so re-binding the same port string does
                // not refresh dependent bindings.
                if (_autoUDPPort != value)
                {
                    _autoUDPPort = value;
                    OnPropertyChanged("AutoUDPPort");
                }
            }
        }
        /// <summary>
        /// Independent of AutoUDPPort: changing this int neither reads nor updates the port text,
        /// and the reverse is also true.
        /// </summary>
        public int AutoUDPPortInc
        {
            get
            {
                return _autoUDPPortInc;
            }
            set
            {
                // Because this is a value comparison on int, repeated writes of the current value
                // cost only the comparison.
                if (_autoUDPPortInc != value)
                {
                    _autoUDPPortInc = value;
                    OnPropertyChanged("AutoUDPPortInc");
                }
            }
        }
        /// <summary>
        /// Grouped with AutoiGMPv3SSMOctet and AutoiGMPv3SSMInc by name only. Setting this value
        /// does not touch or recompute either of them.
        /// </summary>
        public string AutoiGMPv3SSMIP
        {
            get
            {
                return _autoiGMPv3SSMIP;
            }
            set
            {
                // Ordinal comparison means a difference in letter case or surrounding spaces
                // counts as a change and is stored verbatim.
                if (_autoiGMPv3SSMIP != value)
                {
                    _autoiGMPv3SSMIP = value;
                    OnPropertyChanged("AutoiGMPv3SSMIP");
                }
            }
        }
        /// <summary>
        /// Stored as a string like the other octet properties, so "7" and " 7" are distinct values
        /// and each change notifies.
        /// </summary>
        public string AutoiGMPv3SSMOctet
        {
            get
            {
                return _autoiGMPv3SSMOctet;
            }
            set
            {
                // The old value is overwritten before the event is raised, so handlers reading the
                // property see the new text.
                if (_autoiGMPv3SSMOctet != value)
                {
                    _autoiGMPv3SSMOctet = value;
                    OnPropertyChanged("AutoiGMPv3SSMOctet");
                }
            }
        }
        /// <summary>
        /// No range is enforced on this increment; any int, including zero or a negative number, is
        /// accepted.
        /// </summary>
        public int AutoiGMPv3SSMInc
        {
            get
            {
                return _autoiGMPv3SSMInc;
            }
            set
            {
                // Notification fires only on a real change, so a handler reacting to
                // AutoiGMPv3SSMInc sees each distinct value once.
                if (_autoiGMPv3SSMInc != value)
                {
                    _autoiGMPv3SSMInc = value;
                    OnPropertyChanged("AutoiGMPv3SSMInc");
                }
            }
        }
        //Auto Setting IPVideo Str2
        public string AutoReceiveTransmitIP2
        {
            // Each second-stream property has its own backing field, so writing it never changes
            // or notifies its first-stream counterpart, and the reverse holds too.
            get
            {
                return _autoReceiveTransmitIP2;
            }
            set
            {
                // The same ordinal string comparison as the first-stream address applies, so equal
                // text is ignored.
                if (_autoReceiveTransmitIP2 != value)
                {
                    _autoReceiveTransmitIP2 = value;
                    OnPropertyChanged("AutoReceiveTransmitIP2");
                }
            }
        }
        /// <summary>
        /// Separate from AutoReceiveTransmitOctet: setting one stream's octet leaves the other
        /// stream's value and notifications untouched.
        /// </summary>
        public string AutoReceiveTransmitOctet2
        {
            get
            {
                return _autoReceiveTransmitOctet2;
            }
            set
            {
                if (_autoReceiveTransmitOctet2 != value)
                {
                    _autoReceiveTransmitOctet2 = value;
                    OnPropertyChanged("AutoReceiveTransmitOctet2");
                }
            }
        }
        /// <summary>
        /// Independent int for the second stream. Setting it to the first stream's value copies
        /// nothing and links nothing.
        /// </summary>
        public int AutoReceiveTransmitInc2
        {
            get
            {
                return _autoReceiveTransmitInc2;
            }
            set
            {
                if (_autoReceiveTransmitInc2 != value)
                {
                    _autoReceiveTransmitInc2 = value;
                    OnPropertyChanged("AutoReceiveTransmitInc2");
                }
            }
        }
        /// <summary>
        /// Second-stream port text, stored without validation in the same way as AutoUDPPort.
        /// </summary>
        public string AutoUDPPort2
        {
            get
            {
                return _autoUDPPort2;
            }
            set
            {
                if (_autoUDPPort2 != value)
                {
                    _autoUDPPort2 = value;
                    OnPropertyChanged("AutoUDPPort2");
                }
            }
        }
        /// <summary>
        /// Holds its own value, so the first and second streams can step by different amounts.
        /// </summary>
        public int AutoUDPPortInc2
        {
            get
            {
                return _autoUDPPortInc2;
            }
            set
            {
                if (_autoUDPPortInc2 != value)
                {
                    _autoUDPPortInc2 = value;
                    OnPropertyChanged("AutoUDPPortInc2");
                }
            }
        }
        /// <summary>
        /// Second-stream counterpart of AutoiGMPv3SSMIP. A change here raises only
        /// "AutoiGMPv3SSMIP2".
        /// </summary>
        public string AutoiGMPv3SSMIP2
        {
            get
            {
                return _autoiGMPv3SSMIP2;
            }
            set
            {
                if (_autoiGMPv3SSMIP2 != value)
                {
                    _autoiGMPv3SSMIP2 = value;
                    OnPropertyChanged("AutoiGMPv3SSMIP2");
                }
            }
        }
        /// <summary>
        /// Compared and stored as text, exactly like the first-stream octet.
        /// </summary>
        public string AutoiGMPv3SSMOctet2
        {
            get
            {
                return _autoiGMPv3SSMOctet2;
            }
            set
            {
                if (_autoiGMPv3SSMOctet2 != value)
                {
                    _autoiGMPv3SSMOctet2 = value;
                    OnPropertyChanged("AutoiGMPv3SSMOctet2");
                }
            }
        }
        /// <summary>
        /// Zero and negative values pass through unchanged, as with every int property in this
        /// file.
        /// </summary>
        public int AutoiGMPv3SSMInc2
        {
            get
            {
                return _autoiGMPv3SSMInc2;
            }
            set
            {
                if (_autoiGMPv3SSMInc2 != value)
                {
                    _autoiGMPv3SSMInc2 = value;
                    OnPropertyChanged("AutoiGMPv3SSMInc2");
                }
            }
        }

        /// <summary>
        /// Toggling between true and false always notifies, while reassigning the current state
        /// does nothing, so redundant writes are harmless.
        /// </summary>
        public bool AutoReceiveTransmitIPEnable
        {
            get
            {
                return _autoReceiveTransmitIPEnable;
            }
            set
            {
                if (_autoReceiveTransmitIPEnable != value)
                {
                    _autoReceiveTransmitIPEnable = value;
                    OnPropertyChanged("AutoReceiveTransmitIPEnable");
                }
            }
        }
        /// <summary>
        /// Second-stream flag with its own field. Flipping it leaves AutoReceiveTransmitIPEnable as
        /// it was.
        /// </summary>
        public bool AutoReceiveTransmitIPEnable2
        {
            get
            {
                return _autoReceiveTransmitIPEnable2;
            }
            set
            {
                if (_autoReceiveTransmitIPEnable2 != value)
                {
                    _autoReceiveTransmitIPEnable2 = value;
                    OnPropertyChanged("AutoReceiveTransmitIPEnable2");
                }
            }
        }
        /// <summary>
        /// Changing this flag does not alter AutoUDPPort or AutoUDPPortInc; any link between them
        /// is made by whoever reads the values.
        /// </summary>
        public bool AutoUDPPortEnable
        {
            get
            {
                return _autoUDPPortEnable;
            }
            set
            {
                if (_autoUDPPortEnable != value)
                {
                    _autoUDPPortEnable = value;
                    OnPropertyChanged("AutoUDPPortEnable");
                }
            }
        }
        /// <summary>
        /// Independent of AutoUDPPortEnable, so the two streams can be switched separately.
        /// </summary>
        public bool AutoUDPPortEnable2
        {
            get
            {
                return _autoUDPPortEnable2;
            }
            set
            {
                if (_autoUDPPortEnable2 != value)
                {
                    _autoUDPPortEnable2 = value;
                    OnPropertyChanged("AutoUDPPortEnable2");
                }
            }
        }
        /// <summary>
        /// Same compare-then-notify rule as the other flags; an unchanged value raises no event.
        /// </summary>
        public bool AutoiGMPv3SSMEnable
        {
            get
            {
                return _autoiGMPv3SSMEnable;
            }
            set
            {
                if (_autoiGMPv3SSMEnable != value)
                {
                    _autoiGMPv3SSMEnable = value;
                    OnPropertyChanged("AutoiGMPv3SSMEnable");
                }
            }
        }
        /// <summary>
        /// Second-stream flag, stored and notified separately from AutoiGMPv3SSMEnable.
        /// </summary>
        public bool AutoiGMPv3SSMEnable2
        {
            get
            {
                return _autoiGMPv3SSMEnable2;
            }
            set
            {
                if (_autoiGMPv3SSMEnable2 != value)
                {
                    _autoiGMPv3SSMEnable2 = value;
                    OnPropertyChanged("AutoiGMPv3SSMEnable2");
                }
            }
        }
        /// <summary>
        /// A plain flag. Setting it does not clear or reset any address value held by this view
        /// model.
        /// </summary>
        public bool AutoSFPLocalIPEnable
        {
            get
            {
                return _autoSFPLocalIPEnable;
            }
            set
            {
                if (_autoSFPLocalIPEnable != value)
                {
                    _autoSFPLocalIPEnable = value;
                    OnPropertyChanged("AutoSFPLocalIPEnable");
                }
            }
        }
        /// <summary>
        /// Stored only when it differs from the current state, so two writes of false in a row
        /// raise no event.
        /// </summary>
        public bool AutoSFPSubnetMaskEnable
        {
            get
            {
                return _autoSFPSubnetMaskEnable;
            }
            set
            {
                if(_autoSFPSubnetMaskEnable != value)
                {
                    _autoSFPSubnetMaskEnable = value;
                    OnPropertyChanged("AutoSFPSubnetMaskEnable");
                }
            }
        }
        /// <summary>
        /// Independent of the local-IP and subnet flags: enabling one leaves the other two as they
        /// were.
        /// </summary>
        public bool AutoSFPGatewayEnable
        {
            get
            {
                return _autoSFPGatewayEnable;
            }
            set
            {
                if (_autoSFPGatewayEnable != value)
                {
                    _autoSFPGatewayEnable = value;
                    OnPropertyChanged("AutoSFPGatewayEnable");
                }
            }
        }
        /// <summary>
        /// Second-set counterpart of AutoSFPLocalIPEnable, with its own field and its own
        /// notification name.
        /// </summary>
        public bool AutoSFPLocalIPEnable2
        {
            get
            {
                return _autoSFPLocalIPEnable2;
            }
            set
            {
                if (_autoSFPLocalIPEnable2 != value)
                {
                    _autoSFPLocalIPEnable2 = value;
                    OnPropertyChanged("AutoSFPLocalIPEnable2");
                }
            }
        }
        /// <summary>
        /// Raises "AutoSFPSubnetMaskEnable2" only, so a binding to the first-set flag is not
        /// refreshed by this change.
        /// </summary>
        public bool AutoSFPSubnetMaskEnable2
        {
            get
            {
                return _autoSFPSubnetMaskEnable2;
            }
            set
            {
                if (_autoSFPSubnetMaskEnable2 != value)
                {
                    _autoSFPSubnetMaskEnable2 = value;
                    OnPropertyChanged("AutoSFPSubnetMaskEnable2");
                }
            }
        }
        /// <summary>
        /// Kept apart from AutoSFPGatewayEnable and from AutoSFPGateway2Valid, which is text rather
        /// than a flag.
        /// </summary>
        public bool AutoSFPGatewayEnable2
        {
            get
            {
                return _autoSFPGatewayEnable2;
            }
            set
            {
                if (_autoSFPGatewayEnable2 != value)
                {
                    _autoSFPGatewayEnable2 = value;
                    OnPropertyChanged("AutoSFPGatewayEnable2");
                }
            }
        }
        /// <summary>
        /// Shares no field with AutoST20227EnableIsChecked, so a caller that wants both flags in
        /// step must set both of them.
        /// </summary>
        public bool AutoST20227Enable
        {
            get
            {
                return _autoST20227Enable;
            }
            set
            {
                if (_autoST20227Enable != value)
                {
                    _autoST20227Enable = value;
                    OnPropertyChanged("AutoST20227Enable");
                }
            }
        }
        /// <summary>
        /// Changing this flag leaves AutoST20227Enable unchanged, and each one notifies under its
        /// own name.
        /// </summary>
        public bool AutoST20227EnableIsChecked
        {
            get
            {
                return _autoST20227EnableIsChecked;
            }
            set
            {
                if (_autoST20227EnableIsChecked != value)
                {
                    _autoST20227EnableIsChecked = value;
                    OnPropertyChanged("AutoST20227EnableIsChecked");
                }
            }
        }
        /// <summary>
        /// A flag whose change notifies under "IsAutoStream1"; no other property is updated when it
        /// flips.
        /// </summary>
        public bool IsAutoStream1
        {
            get
            {
                return _isAutoStream1;
            }
            set
            {
                if (_isAutoStream1 != value)
                {
                    _isAutoStream1 = value;
                    OnPropertyChanged("IsAutoStream1");
                }
            }
        }
        /// <summary>
        /// Setting this does not change AutoModeVideo or AutoModeAudio; it only stores and
        /// announces the flag.
        /// </summary>
        public bool AutoModeEnable
        {
            get
            {
                return _autoModeEnable;
            }
            set
            {
                if (_autoModeEnable != value)
                {
                    _autoModeEnable = value;
                    OnPropertyChanged("AutoModeEnable");
                }
            }
        }
        /// <summary>
        /// Independent of AutoPayloadType: the flag changes without touching the payload text.
        /// </summary>
        public bool AutoPayloadTypeEnable
        {
            get
            {
                return _autoPayloadTypeEnable;
            }
            set
            {
                if (_autoPayloadTypeEnable != value)
                {
                    _autoPayloadTypeEnable = value;
                    OnPropertyChanged("AutoPayloadTypeEnable");
                }
            }
        }
        /// <summary>
        /// Paired with AutoSFPSpeedEnableEIP by name only. The two flags have separate fields and
        /// are set separately.
        /// </summary>
        public bool AutoSFPSpeedEnable
        {
            get
            {
                return _autoSFPSpeedEnable;
            }
            set
            {
                if (_autoSFPSpeedEnable != value)
                {
                    _autoSFPSpeedEnable = value;
                    OnPropertyChanged("AutoSFPSpeedEnable");
                }
            }
        }
        /// <summary>
        /// Raises "AutoSFPSpeedEnableEIP" only when the value flips, without affecting
        /// AutoSFPSpeedEnable.
        /// </summary>
        public bool AutoSFPSpeedEnableEIP
        {
            get
            {
                return _autoSFPSpeedEnableEIP;
            }
            set
            {
                if (_autoSFPSpeedEnableEIP != value)
                {
                    _autoSFPSpeedEnableEIP = value;
                    OnPropertyChanged("AutoSFPSpeedEnableEIP");
                }
            }
        }
        /// <summary>
        /// A flag kept apart from the AutoSFPMode collection; toggling it does not change the
        /// collection's contents.
        /// </summary>
        public bool AutoSFPModeEnable
        {
            get
            {
                return _autoSFPModeEnable;
            }
            set
            {
                if (_autoSFPModeEnable != value)
                {
                    _autoSFPModeEnable = value;
                    OnPropertyChanged("AutoSFPModeEnable");
                }
            }
        }
        /// <summary>
        /// Separate from AutoSFPVideoInput: setting the flag leaves that collection untouched.
        /// </summary>
        public bool AutoSFPVideoInputEnable
        {
            get
            {
                return _autoSFPVideoInputEnable;
            }
            set
            {
                if (_autoSFPVideoInputEnable != value)
                {
                    _autoSFPVideoInputEnable = value;
                    OnPropertyChanged("AutoSFPVideoInputEnable");
                }
            }
        }
        /// <summary>
        /// Separate from AutoSFPVideoStart and AutoSFPVideoEnd, which keep their numbers while this
        /// flag changes.
        /// </summary>
        public bool AutoSFPVideoEnable
        {
            get
            {
                return _autoSFPVideoEnable;
            }
            set
            {
                if (_autoSFPVideoEnable != value)
                {
                    _autoSFPVideoEnable = value;
                    OnPropertyChanged("AutoSFPVideoEnable");
                }
            }
        }
        /// <summary>
        /// Separate from AutoSFPModStart and AutoSFPModEnd. Only the flag itself is stored and
        /// notified.
        /// </summary>
        public bool AutoSFPModEnable
        {
            get
            {
                return _autoSFPModEnable;
            }
            set
            {
                if (_autoSFPModEnable != value)
                {
                    _autoSFPModEnable = value;
                    OnPropertyChanged("AutoSFPModEnable");
                }
            }
        }
        /// <summary>
        /// No check ties this value to AutoSFPVideoEnd, so a start of 10 with an end of 4 is stored
        /// without complaint, and any reader of the pair must handle that order itself.
        /// </summary>
        public int AutoSFPVideoStart
        {
            get
            {
                return _autoSFPVideoStart;
            }
            set
            {
                if (_autoSFPVideoStart != value)
                {
                    _autoSFPVideoStart = value;
                    OnPropertyChanged("AutoSFPVideoStart");
                }
            }
        }
        /// <summary>
        /// Accepted whatever AutoSFPVideoStart holds, including a smaller value, because the setter
        /// compares only with its own field.
        /// </summary>
        public int AutoSFPVideoEnd
        {
            get
            {
                return _autoSFPVideoEnd;
            }
            set
            {
                if(_autoSFPVideoEnd != value)
                {
                    _autoSFPVideoEnd = value;
                    OnPropertyChanged("AutoSFPVideoEnd");
                }
            }
        }
        /// <summary>
        /// Like the video range, this start value is not checked against AutoSFPModEnd.
        /// </summary>
        public int AutoSFPModStart
        {
            get
            {
                return _autoSFPModStart;
            }
            set
            {
                if (_autoSFPModStart != value)
                {
                    _autoSFPModStart = value;
                    OnPropertyChanged("AutoSFPModStart");
                }
            }
        }
        /// <summary>
        /// Notifies on any change, even when the new end falls below AutoSFPModStart.
        /// </summary>
        public int AutoSFPModEnd
        {
            get
            {
                return _autoSFPModEnd;
            }
            set
            {
                if (_autoSFPModEnd != value)
                {
                    _autoSFPModEnd = value;
                    OnPropertyChanged("AutoSFPModEnd");
                }
            }
        }
        /// <summary>
        /// The comparison is by reference, so this property notifies only when a different
        /// collection instance is assigned, even one with identical contents. An in-place change
        /// such as AutoSFPSpeed[1] = true raises no "AutoSFPSpeed" event and reaches the view only
        /// through the collection's own change events.
        /// </summary>
        public ObservableCollection<bool> AutoSFPSpeed
        {
            get
            {
                return _autoSFPSpeed;
            }
            set
            {
                if(_autoSFPSpeed != value)
                {
                    _autoSFPSpeed = value;
                    OnPropertyChanged("AutoSFPSpeed");
                }
            }
        }
        /// <summary>
        /// The same reference rule applies: replacing items inside the current collection does not
        /// pass through this setter.
        /// </summary>
        public ObservableCollection<bool> AutoSFPSpeedEIP
        {
            get
            {
                return _autoSFPSpeedEIP;
            }
            set
            {
                if (_autoSFPSpeedEIP != value)
                {
                    _autoSFPSpeedEIP = value;
                    OnPropertyChanged("AutoSFPSpeedEIP");
                }
            }
        }
        /// <summary>
        /// Assigning the collection that is already held does nothing, while assigning a fresh copy
        /// notifies even when its values match.
        /// </summary>
        public ObservableCollection<bool> AutoSFPMode
        {
            get
            {
                return _autoSFPMode;
            }
            set
            {
                if (_autoSFPMode != value)
                {
                    _autoSFPMode = value;
                    OnPropertyChanged("AutoSFPMode");
                }
            }
        }
        /// <summary>
        /// Swapping in a new instance notifies under "AutoSFPVideoInput", and bindings then follow
        /// the new collection rather than the old one.
        /// </summary>
        public ObservableCollection<bool> AutoSFPVideoInput
        {
            get
            {
                return _autoSFPVideoInput;
            }
            set
            {
                if (_autoSFPVideoInput != value)
                {
                    _autoSFPVideoInput = value;
                    OnPropertyChanged("AutoSFPVideoInput");
                }
            }
        }
        /// <summary>
        /// Plain text with no link to the AutoSFPSpeed collection; changing one does not recompute
        /// the other.
        /// </summary>
        public string AutoSFPSpeedActive
        {
            get
            {
                return _autoSFPSpeedActive;
            }
            set
            {
                if (_autoSFPSpeedActive != value)
                {
                    _autoSFPSpeedActive = value;
                    OnPropertyChanged("AutoSFPSpeedActive");
                }
            }
        }
        /// <summary>
        /// Independent of AutoSFPSpeedActive and of AutoSFPSpeedEIP, and stored as given.
        /// </summary>
        public string AutoSFPSpeedActiveEIP
        {
            get
            {
                return _autoSFPSpeedActiveEIP;
            }
            set
            {
                if (_autoSFPSpeedActiveEIP != value)
                {
                    _autoSFPSpeedActiveEIP = value;
                    OnPropertyChanged("AutoSFPSpeedActiveEIP");
                }
            }
        }
        /// <summary>
        /// Stored as text, so any string is accepted and compared ordinally.
        /// </summary>
        public string AutoSFPModeActive
        {
            get
            {
                return _autoSFPModeActive;
            }
            set
            {
                if (_autoSFPModeActive != value)
                {
                    _autoSFPModeActive = value;
                    OnPropertyChanged("AutoSFPModeActive");
                }
            }
        }
        /// <summary>
        /// Not derived from AutoSFPVideoInput here; callers set it separately.
        /// </summary>
        public string AutoSFPVideoInputActive
        {
            get
            {
                return _autoSFPVideoInputActive;
            }
            set
            {
                if (_autoSFPVideoInputActive != value)
                {
                    _autoSFPVideoInputActive = value;
                    OnPropertyChanged("AutoSFPVideoInputActive");
                }
            }
        }
        /// <summary>
        /// Notifies only when the collection instance is replaced; toggling one element in place
        /// goes through the collection's own events instead.
        /// </summary>
        public ObservableCollection<bool> IsAutoModeVideoChecked
        {
            get
            {
                return _isAutoModeVideoChecked;
            }
            set
            {
                if (_isAutoModeVideoChecked != value)
                {
                    _isAutoModeVideoChecked = value;
                    OnPropertyChanged("IsAutoModeVideoChecked");
                }
            }
        }

        /// <summary>
        /// Distinct instance slot from IsAutoModeVideoChecked, so the two streams can hold separate
        /// check states.
        /// </summary>
        public ObservableCollection<bool> IsAutoModeVideoStr2Checked
        {
            get
            {
                return _isAutoModeVideoStr2Checked;
            }
            set
            {
                if (_isAutoModeVideoStr2Checked != value)
                {
                    _isAutoModeVideoStr2Checked = value;
                    OnPropertyChanged("IsAutoModeVideoStr2Checked");
                }
            }
        }

        /// <summary>
        /// As with the video collections, an element change does not call this setter.
        /// </summary>
        public ObservableCollection<bool> IsAutoModeAudioChecked
        {
            get
            {
                return _isAutoModeAudioChecked;
            }
            set
            {
                if (_isAutoModeAudioChecked != value)
                {
                    _isAutoModeAudioChecked = value;
                    OnPropertyChanged("IsAutoModeAudioChecked");
                }
            }
        }

        /// <summary>
        /// Enums compare by underlying value, so reassigning the current mode is silent; a value
        /// cast from an int outside the defined members is still stored and notified.
        /// </summary>
        public eIpVideoMode AutoModeVideo
        {
            get
            {
                return _autoModeVideo;
            }
            set
            {
                if (_autoModeVideo != value)
                {
                    _autoModeVideo = value;
                    OnPropertyChanged("AutoModeVideo");
                }
            }
        }

        /// <summary>
        /// Independent of AutoModeVideo. Changing the audio mode raises only "AutoModeAudio".
        /// </summary>
        public eIpAudioMode AutoModeAudio
        {
            get
            {
                return _autoModeAudio;
            }
            set
            {
                if (_autoModeAudio != value)
                {
                    _autoModeAudio = value;
                    OnPropertyChanged("AutoModeAudio");
                }
            }
        }

        /// <summary>
        /// Kept as text, so "96" and " 96" differ and each would notify; no numeric check happens
        /// here.
        /// </summary>
        public string AutoPayloadType
        {
            get
            {
                return _autoPayloadType;
            }
            set
            {
                if (_autoPayloadType != value)
                {
                    _autoPayloadType = value;
                    OnPropertyChanged("AutoPayloadType");
                }
            }
        }

        /// <summary>
        /// Stored as a string without any range check, even though it names a channel.
        /// </summary>
        public string AutoAudioChannel
        {
            get
            {
                return _autoAudioChannel;
            }
            set
            {
                if (_autoAudioChannel != value)
                {
                    _autoAudioChannel = value;
                    OnPropertyChanged("AutoAudioChannel");
                }
            }
        }

        /// <summary>
        /// Creates one RelayCommand per command property, passing only an execute handler and no
        /// can-execute predicate. Each method-group delegate targets this instance. Calling the
        /// method again replaces every command with a new object, and bindings to properties that
        /// raise no notification keep the old one.
        /// </summary>
        private void InitializeCommands()
        {
            // The mode and channel commands are created first, but no command here depends on
            // another, so the order of these assignments has no effect.
            ShowModesCmd = new RelayCommand(ExecuteShowModesCmd);
            ChangeModeCmd = new RelayCommand(ExecuteChangeModeCmd);
            ChangeAudioChannelCmd = new RelayCommand(ExecuteChangeAudioChannelCmd);
            DefaultSettingsCmd = new RelayCommand(ExecuteSetDefaultsCmd);
            AutoCompleteCmd = new RelayCommand(ExecuteAutoCompleteCmd);
            AutoCompleteBoardCmd = new RelayCommand(ExecuteAutoCompleteBoardCmd);
            ExportXLSXCmd = new RelayCommand(ExecuteExportXLSXCmd);
            RestoreSettingsCmd = new RelayCommand(ExecuteRestoreSettingsCmd);
            ApplySettingsCmd = new RelayCommand(ExecuteApplySettingsCmd);
            ClearCmd = new RelayCommand(ExecuteClearCmd);
            ResetBoardCmd = new RelayCommand(ExecuteResetBoardCmd);
            ChangeIPDisplayCmd = new RelayCommand(ExecuteChangeIPDisplayCmd);
            ChangeVideoBoardCmd = new RelayCommand(ExecuteChangeVideoBoardCmd);
            ChangeIPSettingModeCmd = new RelayCommand(ExecuteChangeIPSettingModeCmd);
            ChangeStaticRouteCmd = new RelayCommand(ExecuteChangeStaticRouteCmd);
            // Several command names here differ from their handler names; the pairing in each line
            // is what decides which method runs.
            CmdReceiveTransmitIPAddress = new RelayCommand(ExecuteCmdReceiveTransmitIPAddress);
            CmdUDPPort = new RelayCommand(ExecuteCmdUDPPort);
            CmdIGMPv3SSMIPAddress = new RelayCommand(ExecuteCmdIGMPv3SSMAddress);
            CmdReceiveTransmitIPEnable = new RelayCommand(ExecuteCmdReceiveTransmitIPEnable);
            CmdUDPPortEnable = new RelayCommand(ExecuteCmdUDPPortEnable);
            CmdIGMPv3SSMIPAddressEnable = new RelayCommand(ExecuteCmdIGMPv3SSMIPAddressEnable);
            CmdAutoSFPLocalIPEnable = new RelayCommand(ExecuteCmdSFPLocalIPEnable);
            CmdAutoSFPSubnetMaskEnable = new RelayCommand(ExecuteCmdSFPSubnetMaskEnable);
            CmdAutoSFPGatewayEnable = new RelayCommand(ExecuteCmdSFPGatewayEnable);
            CmdST20227 = new RelayCommand(ExecuteCmdST20227);
            ChangeBoardDHCPModeCmd = new RelayCommand(ExecuteChangeBoardDHCPModeCmd);
            ChangeBoardSFPSpeedCmd = new RelayCommand(ExecuteChangeBoardSFPSpeedCmd);
            ChangeVideoInputStreamFormatCmd = new RelayCommand(ExecuteChangeVideoInputStreamFormatCmd);
            ChangeSfpStreamModeCmd = new RelayCommand(ExecuteChangeSfpStreamModeCmd);
            SFPDoneCmd = new RelayCommand(ExecuteSFPDoneCmd);
            VideoInputStreamFormatDoneCmd = new RelayCommand(ExecuteVideoInputStreamFormatDoneCmd);
            DHCPModeDoneCmd = new RelayCommand(ExecuteDHCPModeDoneCmd);
            ModeDoneCmd = new RelayCommand(ExecuteModeDoneCmd);
            ChangeOctetCmd = new RelayCommand(ExecuteChangeOctetCmd);
            OctetDoneCmd = new RelayCommand(ExecuteOctetDoneCmd);
            CmdSFPLocalIP = new RelayCommand(ExecuteCmdSFPLocalIP);
            CmdSFPSubnetMask = new RelayCommand(ExecuteCmdSFPSubnetMask);
            CmdSFPGateway = new RelayCommand(ExecuteCmdSFPGateway);
            // The enter, board-enter and cancel commands each get their own handler, so the
            // auto-setting input can be confirmed or abandoned through separate bindings.
            AutoEnterCmd = new RelayCommand(ExecuteAutoEnterCmd);
            AutoBoardEnterCmd = new RelayCommand(ExecuteAutoBoardEnterCmd);
            AutoCancelCmd = new RelayCommand(ExecuteAutoCancelCmd);
            // The range start and end commands are separate objects, so a view can bind each edge
            // to its own control.
            CmdAutoRangeStart = new RelayCommand(ExecuteCmdAutoRangeStart);
            CmdAutoRangeEnd = new RelayCommand(ExecuteCmdAutoRangeEnd);
            CmdAutoReceiveTransmitIPAddress = new RelayCommand(ExecuteCmdAutoReceiveTransmitIPAddress);
            CmdAutoReceiveTransmitOctet = new RelayCommand(ExecuteCmdAutoReceiveTransmitOctet);
            CmdAutoReceiveTransmitInc = new RelayCommand(ExecuteCmdAutoReceiveTransmitInc);
            CmdAutoUDPPort = new RelayCommand(ExecuteCmdAutoUDPPort);
            CmdAutoUDPPortInc = new RelayCommand(ExecuteCmdAutoUDPPortInc);
            CmdAutoIGMPv3SSMIPAddress = new RelayCommand(ExecuteCmdAutoIGMPv3SSMAddress);
            CmdAutoIGMPv3SSMOctet = new RelayCommand(ExecuteCmdAutoIGMPv3SSMOctet);
            CmdAutoIGMPv3SSMInc = new RelayCommand(ExecuteCmdAutoIGMPv3SSMInc);
            CmdST20227Enable = new RelayCommand(ExecuteCmdST20227Enable);
            CmdST20227EnableIsChecked = new RelayCommand(ExecuteCmdST20227EnableIsChecked);
            CmdAutoMode = new RelayCommand(ExecuteCmdAutoMode);
            CmdAutoModeEnable = new RelayCommand(ExecuteCmdAutoModeEnable);
            CmdPayloadType = new RelayCommand(ExecuteCmdPayloadType);
            CmdAutoPayloadType = new RelayCommand(ExecuteCmdAutoPayloadType);
            CmdAutoPayloadTypeEnable = new RelayCommand(ExecuteCmdAutoPayloadTypeEnable);
            CmdAutoAudioChannel = new RelayCommand(ExecuteCmdAutoAudioChannel);
            CmdAutoStreamNum = new RelayCommand(ExecuteCmdAutoStreamNum);
            CmdAutoSFPLocalIP = new RelayCommand(ExecuteCmdAutoSFPLocalIP);
            CmdAutoSFPLocalIPOctet = new RelayCommand(ExecuteCmdAutoSFPLocalIPOctet);
            CmdAutoSFPLocalIPInc = new RelayCommand(ExecuteCmdAutoSFPLocalIPInc);
            CmdAutoSFPSubnetMask = new RelayCommand(ExecuteCmdAutoSFPSubnetMask);
            CmdAutoSFPSubnetMaskOctet = new RelayCommand(ExecuteCmdAutoSFPSubnetMaskOctet);
            CmdAutoSFPSubnetMaskInc = new RelayCommand(ExecuteCmdAutoSFPSubnetMaskInc);
            CmdAutoSFPGateway = new RelayCommand(ExecuteCmdAutoSFPGateway);
            CmdAutoSFPGatewayOctet = new RelayCommand(ExecuteCmdAutoSFPGatewayOctet);
            CmdAutoSFPGatewayInc = new RelayCommand(ExecuteCmdAutoSFPGatewayInc);
            CmdAutoSFPSpeedEnable = new RelayCommand(ExecuteCmdAutoSFPSpeedEnable);
            CmdAutoSFPSpeed = new RelayCommand(ExecuteCmdAutoSFPSpeed);
            CmdAutoSFPSpeedEnableEIP = new RelayCommand(ExecuteCmdAutoSFPSpeedEnableEIP);
            CmdAutoSFPSpeedEIP = new RelayCommand(ExecuteCmdAutoSFPSpeedEIP);
            CmdAutoSFPModeEnable = new RelayCommand(ExecuteCmdAutoSFPModeEnable);
            CmdAutoSFPVideoInputEnable = new RelayCommand(ExecuteCmdAutoSFPVideoInputEnable);
            CmdAutoSFPVideoEnable = new RelayCommand(ExecuteCmdAutoSFPVideoEnable);
            CmdAutoSFPModEnable = new RelayCommand(ExecuteCmdAutoSFPModEnable);
            CmdAutoSFPMode = new RelayCommand(ExecuteCmdAutoSFPMode);
            CmdAutoSFPVideoInput = new RelayCommand(ExecuteCmdAutoSFPVideoInput);
            CmdAutoSFPVideoStart = new RelayCommand(ExecuteCmdAutoSFPVideoStart);
            CmdAutoSFPModStart = new RelayCommand(ExecuteCmdAutoSFPModStart);
            CmdAutoSFPVideoEnd = new RelayCommand(ExecuteCmdAutoSFPVideoEnd);
            CmdAutoSFPModEnd = new RelayCommand(ExecuteCmdAutoSFPModEnd);
            // The last group of commands is created the same way as the rest; none of them is
            // reused from an earlier line.
            CmdSelectInput = new RelayCommand(ExecuteCmdSelectInput);
            CmdBoardDHCPMode = new RelayCommand(ExecuteCmdBoardDHCPMode);
            CmdBoardSFPSpeed = new RelayCommand(ExecuteCmdBoardSFPSpeed);
            CmdSfpStreamMode = new RelayCommand(ExecuteCmdSfpStreamMode);
            CmdVideoInputStreamFormat = new RelayCommand(ExecuteCmdVideoInputStreamFormat);  
        }

        // Commands 
        public ICommand AutoCompleteCmd { get; set; }
        /// <summary>
        /// Plain auto-properties with public setters and no change notification, so a binding reads
        /// them once; they need to be assigned by InitializeCommands before the view binds, and a
        /// later replacement would not reach it.
        /// </summary>
        public ICommand AutoCompleteBoardCmd { get; set; }
        public ICommand ExportXLSXCmd { get; set; }
        public ICommand RestoreSettingsCmd { get; set; }
        public ICommand ResetBoardCmd { get; set; }
        public ICommand ApplySettingsCmd { get; set; }
        public ICommand ClearCmd { get; set; }
        public ICommand ShowModesCmd { get; set; }
        public ICommand ChangeModeCmd { get; set; }
        /// <summary>
        /// Like the other command properties, this can be replaced from outside because its setter
        /// is public, and nothing in this file guards against a null assignment.
        /// </summary>
        public ICommand ChangeAudioChannelCmd { get; set;}
    }
}
