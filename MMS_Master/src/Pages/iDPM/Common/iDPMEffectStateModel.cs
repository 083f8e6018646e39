using System;
using System.Collections.Generic;
using System.Linq;
using Devices;
using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.Shared;
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.Common
{
    /// <summary>
    /// Activity of each DPM effect (one per effect button, see ButtonIndex) over the items the
    /// pages have assigned: no item with the effect on, some, or all. A change raises
    /// PropertyChanged with the button's name.
    /// </summary>
    public class iDPMEffectStateModel : ModelBase
    {
        private static readonly object syncLock = new object();
        private static iDPMEffectStateModel _instance;

        private readonly Dictionary<ButtonIndex, iDPMState> states = new Dictionary<ButtonIndex, iDPMState>();

        public static iDPMEffectStateModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    return _instance ?? (_instance = new iDPMEffectStateModel());
                }
            }
        }

        private iDPMEffectStateModel()
        {
            foreach (ButtonIndex button in Enum.GetValues(typeof(ButtonIndex)))
            {
                states[button] = iDPMState.kNoEffect;
            }
        }

        public iDPMState GetState(ButtonIndex button)
        {
            return states[button];
        }

        private void SetState(ButtonIndex button, iDPMState state)
        {
            if (states[button] != state)
            {
                states[button] = state;
                OnPropertyChanged(button.ToString());
            }
        }

        /// <summary>
        /// isDPM is false when the items are resizers: only corner pinning (the resizer's edge
        /// pinning) applies to them, and the other effects report no effect.
        /// </summary>
        public void UpdateiDPMEffectState(List<iDPMMECommonModel> assignedList, bool isDPM = true)
        {
            UpdateEffectState(assignedList == null ? null : assignedList.Cast<DPMCommonModel>(), isDPM);
        }

        public void UpdateeDPMEffectState(List<eDPMBusCommonModel> assignedList, bool isDPM)
        {
            UpdateEffectState(assignedList == null ? null : assignedList.Cast<DPMCommonModel>(), isDPM);
        }

        /// <summary>
        /// The eDPM pages report a button's state directly.
        /// </summary>
        public void SeteDPMEffectState(ButtonIndex button, iDPMState state)
        {
            SetState(button, state);
        }

        private void UpdateEffectState(IEnumerable<DPMCommonModel> items, bool isDPM)
        {
            List<DPMCommonModel> list = (items == null) ? new List<DPMCommonModel>() : items.Where(i => i != null).ToList();

            foreach (ButtonIndex button in states.Keys.ToList())
            {
                int on = list.Count(item => IsEffectOn(item, button, isDPM));

                iDPMState state;
                if (on == 0)
                    state = iDPMState.kNoEffect;
                else if (on < list.Count)
                    state = iDPMState.kEffectOnSomeEfxOn;
                else
                    state = iDPMState.kEffectOnAllEfxOn;

                SetState(button, state);
            }
        }

        private static bool IsOn(IProperty prop)
        {
            return prop != null && prop.Property != null && Convert.ToDouble(prop.Property) != 0;
        }

        /// <summary>
        /// The device states each effect button stands for; they are the ones the pages watch
        /// for effect on/off changes.
        /// </summary>
        private static bool IsEffectOn(DPMCommonModel item, ButtonIndex button, bool isDPM)
        {
            if (!isDPM)
            {
                return button == ButtonIndex.CornerPinning && item.Resizer != null && IsOn(item.Resizer.Edge.EdgePinOn);
            }

            DPM dpm = item.DPMDevice;
            if (dpm == null)
                return false;

            switch (button)
            {
                case ButtonIndex.Border:
                    return dpm.OutsideBorder != null && IsOn(dpm.OutsideBorder.Mode);
                case ButtonIndex.Borderline:
                    return IsOn(dpm.DropShadow.Enable) || IsOn(dpm.Glow.Mode);
                case ButtonIndex.FilmLook:
                    return IsOn(dpm.Strobe.Enable) || IsOn(dpm.Freeze.State);
                case ButtonIndex.Kurl:
                    return IsOn(dpm.Kurl.Mode);
                case ButtonIndex.SplitMirror:
                    return IsOn(dpm.SplitsMirrors.Mode);
                case ButtonIndex.Defocus:
                    return IsOn(dpm.Defocus.VideoMode);
                case ButtonIndex.Lighting:
                    return dpm.Lighting.Lights.Any(light => IsOn(light.Light.LightControls.LightType));
                case ButtonIndex.OutputRecursive:
                    return IsOn(dpm.OutputRecursive.Mode);
                case ButtonIndex.CornerPinning:
                    return dpm.CornerPin != null && IsOn(dpm.CornerPin.CornerPinOn);
                default:
                    return false;
            }
        }
    }
}
