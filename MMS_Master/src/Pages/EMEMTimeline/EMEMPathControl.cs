/*
 * Declares instance state for a partial page class derived from PageBase, and runs no code of its
 * own. It holds fourteen string lists in two sets of seven that pair up by matching suffix. It
 * also holds a keypad of type SWR_Num_Input, an MMS_Knob_Control reference, a boolean flag and a
 * DeviceProperty reference.
 */
#region Using directives

using System;
using System.Windows.Media; 
using System.Windows.Media.Animation;
using Devices;
using Devices.CplParameters;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Collections.Generic;
using System.Media;
using System.Windows.Threading;
using System.Windows;
using LogNut;
using SharedEnums;
using System.Windows.Interop;
using Panel_Control;
using Parameter_Group;
using System.Windows.Media.Effects;
using System.Drawing.Imaging;
using WindowState = System.Windows.WindowState;
using System.Windows.Media.Media3D;
using MMS_Master.CustomControls;

#endregion


namespace MMS_Master.Pages.EMEMTimeline
{
        public partial class EMEMPathControl : PageBase
        {
            #region ----- Members -----
            /// <summary>
            /// None of these lists has an initializer, so each holds null until something assigns
            /// it and must be checked before use.
            /// </summary>
            private List<String> selectedFullABUPathName;
            private List<String> selectedFullKeyerPathName;
            private List<String> selectedFullSimpleKeyerPathName;
            private List<String> selectedFullTranPathName;
            private List<String> selectedFullWipePathName;
            private List<String> selectedFullGlobalTEPathName;
            private List<String> selectedFullTEPathName;
            private List<String> selectedHalfABUPathName;
            private List<String> selectedHalfKeyerPathName;
            private List<String> selectedHalfSimpleKeyerPathName;
            private List<String> selectedHalfTranPathName;
            private List<String> selectedHalfWipePathName;
            private List<String> selectedHalfGlobalTEPathName;
            private List<String> selectedHalfTEPathName;
            #endregion

			#region ----- Private Fields -----

			private SWR_Num_Input _keypad;
			/// <summary>
			/// Starts as false, the C# default for an unassigned bool field.
			/// </summary>
			private bool isKnobHardwareUsed;
			private MMS_Knob_Control currentKeypadKnob;
			/// <summary>
			/// Has no access modifier, so C# makes it private like the fields around it; it holds
			/// null until assigned.
			/// </summary>
			DeviceProperty lastPropertySubscribed;

			#endregion
        }
}
