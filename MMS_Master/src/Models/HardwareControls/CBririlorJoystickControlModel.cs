/*
 * Turns joystick and knob rotations into relative parameter changes on the control system for
 * whichever device is currently delegated. The current menu, set through NotifySelectedMenuChange,
 * together with the delegated device ID and the wipe device ID, decides whether a control counts
 * as default. They also decide which target receives its motion: wipe position and size, iDPM
 * source locate, or 2DPM key glow. Setting DelegatedDID drops the old subscriptions and subscribes
 * to two enable parameters, whose updates set the flags used to pick between the iDPM and 2DPM
 * targets. Instance() returns the most recently constructed object.
 */
using CplClient;
using Devices;
using EMS.Interfaces.Pages;
using MMS_Master.Pages;
using SharedEnums;
using System;
using System.Linq;
using UIShared.ViewModel;

namespace MMS_Master.Models.HardwareControls
{
    public class CBririlorJoystickControlModel : IJoystickControlModel
    {
        /// <summary>
        /// Overwritten by each constructor call; Instance() returns null until one exists.
        /// </summary>
        private static IJoystickControlModel _instance = null;
        private CPLSubscription _iDPMSub = null;
        private CPLSubscription _2DPMSub = null;

        /// <summary>
        /// Becomes true on the first DelegatedDID change after InitializeControls; until then, only
        /// wipe-menu delegations send values.
        /// </summary>
        private bool _defaultEnabled = false;
        private bool _initialized = false;

        private bool _isJoyableMenu = false;
        private string _selectedMenu = string.Empty;
        private E_DID _delegatedDID = 0;
        private E_DID _delegatedWipeDID = 0;
        /// <summary>
        /// Set by the DelegatedWipeDID setter when a part-transition wipe resolves to its secondary
        /// fill.
        /// </summary>
        private bool _isSecondaryWipe = false;
        private bool _iDPM = false;
        private bool _2DPM = false;

        public CBririlorJoystickControlModel()
        {
            _instance = this;
            _defaultEnabled = false;
            _initialized = false;
        }

        /// <summary>
        /// DelegatedDID is assigned while _initialized is still false, so this first delegation
        /// subscribes but doesn't turn on default handling.
        /// </summary>
        public void InitializeControls(E_DID delegatedDID, string selectedMenu)
        {
            DelegatedDID = delegatedDID;
            NotifySelectedMenuChange(selectedMenu);

            _initialized = true;
        }

        public static IJoystickControlModel Instance()
        {
            return _instance;
        }

        public void NotifySelectedMenuChange(string selectedMenu) // Only use this for menus currently being shown
        {
            _selectedMenu = selectedMenu;

            // Exact, case-sensitive matches; these menus keep the joystick for themselves only
            // when the current page is also joyable.
            _isJoyableMenu = _selectedMenu == "SWR:iDPM:Transform" ||
                             selectedMenu == "eDPM:eDPM:Transform" ||
                             selectedMenu == "eDPM:eDPM:CornerPinning" ||
                             selectedMenu == "eDPM:eDPM:Lighting" ||
                             selectedMenu == "eDPM:eDPM:Borderline" ||
                             selectedMenu == "SWR:iDPM:Borderline" ||
                             selectedMenu == "SWR:iDPM:CornerPinning" ||
                             selectedMenu == "SWR:iDPM:Lighting" ||
                             selectedMenu == "SWR:Keyer:Mode";
        }

        public bool IsDefaultControl(IKnobControl control, PageBase currentPage)
        {
            // A control is default only when it is a source joystick and the joyable menu and
            // joyable page aren't both active; for example, menu "SWR:iDPM:Transform" on a joyable
            // page gives false.
            bool result = (!_isJoyableMenu ||
                           currentPage == null ||
                           !currentPage.IsJoyablePage) &&
                          control != null &&
                          control.IsSourceJoystick;
            // Sending is a side effect of this query. Wipe-menu delegations send even before
            // _defaultEnabled; otherwise iDPM takes precedence over 2DPM, with the wipe target as
            // the fallback.
            if (result &&
                (_defaultEnabled ||
                 IsWipeMenuDelegations()))
            {
                if (IsWipeMenuDelegations())
                {
                    IncWipePositionAndSize(control);
                }
                else
                {
                    if (IDPM)
                    {
                        InciDPMSourceLocate(control);
                    }
                    else if (TwoDPM)
                    {
                        Inc2DPMPostXform(control);
                    }
                    else
                    {
                        IncWipePositionAndSize(control);
                    }
                }
            }
            
            return result;
        }

        private E_DID GetWipeDID(int index)
        {
            E_DID did = DelegatedDID;

            if (IsWipeMenuDelegations())
            {
                did = DelegatedWipeDID;
                // In the wipe menus the stored wipe DID is used as is, except for the size control
                // of a non-primary delegation, whose top byte is replaced.
                if (index == 2 &&
                    !IsWipeDelegationPrimary())
                {
                    did = (did & (E_DID)0x00FFFFFF) | (E_DID)0x08000000; // Set secondary
                }
            }
            else
            {
                // Keeps the low 24 bits and swaps the top byte for X and Y only, so 0x0F123456
                // becomes 0x92123456, while the size control keeps DelegatedDID unchanged.
                if (index == 0 ||
                    index == 1)
                {
                    did = (did & (E_DID)0x00FFFFFF) | unchecked((E_DID)0x92000000);
                }
            }

            return did;
        }

        private bool IsWipeDelegationPrimary()
        {
            // The top byte holds the type code. For example, 0x0F000000 gives 15, which the setter
            // below produces for both primary and secondary part wipes.
            uint didInt = (uint)DelegatedWipeDID;
            uint typeCode = (didInt & 0xFF000000) >> 24;

            return typeCode == 15 && !_isSecondaryWipe; // Primary portion
        }

        private bool IsWipeMenuDelegations()
        {
            // Needs both a wipe menu and a nonzero wipe DID; with a zero DID the delegated device
            // is used instead.
            return (_selectedMenu == "SWR:Wipes:Patterns" ||
                    _selectedMenu == "SWR:Wipes:Mattes") &&
                    (uint)DelegatedWipeDID != 0;
        }

        private void InciDPMSourceLocate(IKnobControl control)
        {
            E_PID pid = 0;
            // Index 0, 1 and 2 move the X, Y and size of the source locate on the delegated
            // device.
            if (control.Index == 0)
                pid = E_PID.Target_SourceLocate_Position_X;
            else if (control.Index == 1)
                pid = E_PID.Target_SourceLocate_Position_Y;
            else if (control.Index == 2)
                pid = E_PID.Target_SourceLocate_Size;

            SetParameter(pid, DelegatedDID, control);
        }

        private void Inc2DPMPostXform(IKnobControl control)
        {
            E_PID pid = 0;
            if (control.Index == 0)
                pid = E_PID.Target_VTrans_KeyGlow_Position_X;
            else if (control.Index == 1)
                pid = E_PID.Target_VTrans_KeyGlow_Position_Y;
            else if (control.Index == 2)
                pid = E_PID.Target_VTrans_KeyGlow_Size;

            SetParameter(pid, DelegatedDID, control);
        }

        private void IncWipePositionAndSize(IKnobControl control)
        {
            E_DID did = GetWipeDID(control.Index);
            E_PID pid = 0;
            // Any index past 2 returns without sending anything.
            if (control.Index == 0)
            {
                pid = E_PID.Pintura_Wipe_Position_X;
            }
            else if (control.Index == 1)
            {
                pid = E_PID.Pintura_Wipe_Position_Y;
            }
            else if (control.Index == 2)
            {
                if (IsWipeMenuDelegations() && 
                    IsWipeDelegationPrimary())
                {
                    // Do not change anything for the soft size 
                    return;
                }
                pid = E_PID.Pintura_Wipe_Size;
            }
            else
                return;

            SetParameter(pid, did, control);
        }

        private void SetParameter(E_PID pid, E_DID did, IKnobControl control)
        {
            // The product is negated, so positive rotation sends a negative change. For example,
            // rotation 0.5 with 100 ticks per rotation and a scale of 0.01 sends −0.5, applied
            // relative to the current value.
            double sign = -1.0d;
            double sf = CPLProvider.Instance.ScaleJoy(pid, did);
            // Controls that aren't source joysticks use the ordinary knob scale instead of the
            // joystick scale.
            if (!control.IsSourceJoystick)
                sf = CPLProvider.Instance.Scale(pid, did);

            double valueToSend = control.Rotation * control.TickPerRotation * sf * sign;

            Float valueFloat = (Float)valueToSend;

            Devices.CPLHelper.SetProperty(pid, did, valueFloat, E_Cpl2SetType.CPLSET_KNOB_RELATIVE);
        }

        private void OnDelegatedDIDChanged()
        {
            // Dropping the old subscriptions first stops updates for the previous device from
            // changing the flags; a zero DID leaves nothing subscribed.
            Unsubscribe();
            if ((uint)DelegatedDID != 0)
                Subscribe();
        }

        public void Subscribe()
        {
            SubscribeiDPMParams();
            Subscribe2DPMParams();
        }

        private void SubscribeiDPMParams()
        {
            // Each call creates a fresh subscription; system changes to the global graphics enable
            // then drive the IDPM flag.
            _iDPMSub = CPLProvider.Instance.CreateSubscription();
            _iDPMSub.Receive += UpdateiDPM;
            _iDPMSub.Subscribe(E_PID.Target_Global_Graphics_Enable, DelegatedDID, E_SubscribeFlags.CPLSUB_SYSTEM_CHANGE);
        }

        private void Subscribe2DPMParams()
        {
            // System changes to the key glow enable on the delegated device drive the TwoDPM flag.
            _2DPMSub = CPLProvider.Instance.CreateSubscription();
            _2DPMSub.Receive += Update2DPM;
            _2DPMSub.Subscribe(E_PID.Target_VTrans_KeyGlow_Enable, DelegatedDID, E_SubscribeFlags.CPLSUB_SYSTEM_CHANGE);
        }

        public void Unsubscribe()
        {
            UnsubscribeiDPMParams();
            Unsubscribe2DPMParams();
        }

        private void UnsubscribeiDPMParams()
        {
            // Nothing to release before the first Subscribe.
            if (_iDPMSub == null)
                return;

            _iDPMSub.Receive -= UpdateiDPM;
            _iDPMSub.Unsubscribe();
        }

        private void Unsubscribe2DPMParams()
        {
            if (_2DPMSub == null)
                return;

            _2DPMSub.Receive -= Update2DPM;
            _2DPMSub.Unsubscribe();
        }

        private void UpdateiDPM(object sender, EventNameEventArgs e)
        {
            if (e == null)
                return;

            // Null arguments are ignored; otherwise the reported enable value becomes the flag
            // that IsDefaultControl reads.
            IDPM = Convert.ToBoolean(e.Value);
        }

        private void Update2DPM(object sender, EventNameEventArgs e)
        {
            if (e == null)
                return;

            TwoDPM = Convert.ToBoolean(e.Value);
        }

        public E_DID DelegatedDID
        {
            get { return _delegatedDID; }
            set
            {
                if (_delegatedDID != value)
                {
                    _delegatedDID = value;
                    // Only changes made after InitializeControls turn on default handling, and
                    // this setter never turns it off again.
                    if (_initialized)
                        _defaultEnabled = true;

                    OnDelegatedDIDChanged();
                }
            }
        }
        
        public E_DID DelegatedWipeDID
        {
            get { return _delegatedWipeDID; }
            set
            {
                // The check compares the raw value with the stored DID, which may already be
                // converted, so reassigning the same part-transition DID runs the conversion again
                // and gives the same result.
                if (_delegatedWipeDID != value)
                {
                    E_DID didUsed = value;
                    _isSecondaryWipe = false;

                    // Need to manually delegate to a primary RGB+Alpha did rather than Alpha did to get smooth parameter updates
                    if (((int)didUsed & 0xff000000) >> 24 == (int)E_CompType.Part_Trans_Wipe)
                    {
                        // Convert to primary or secondary part wipe DID from PT fill's DIDs
                        int branchType; // PBPF
                        int numInst,
                            fillNum;
                        CPLHelper.GetPartTransWipeID(didUsed, out branchType, out numInst, out fillNum, false);

                        if (numInst == 0) // Primary
                        {
                            // Re-encoded with type code 15, which IsWipeDelegationPrimary later
                            // reads back from the top byte.
                            didUsed = CPLHelper.DIDEncoder(15, 0, 0, fillNum, branchType);
                        }
                        else // Secondary; 0b0010 == 0x2 in HWCT
                        {
                            didUsed = CPLHelper.DIDEncoder(15, 0, 0, fillNum + 2, branchType);
                            _isSecondaryWipe = true;
                        }
                    }
                    _delegatedWipeDID = didUsed;
                }
            }
        }

        /// <summary>
        /// Private flags without notifications; they are written only by the subscription handlers
        /// and read by IsDefaultControl.
        /// </summary>
        private bool IDPM
        {
            get { return _iDPM; }
            set
            {
                if (_iDPM != value)
                {
                    _iDPM = value;
                }
            }
        }

        private bool TwoDPM
        {
            get { return _2DPM; }
            set
            {
                if (_2DPM != value)
                {
                    _2DPM = value;
                }
            }
        }
    }
}
