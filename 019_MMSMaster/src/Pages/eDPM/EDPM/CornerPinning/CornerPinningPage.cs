using System.Windows;
using System.Windows.Controls;
using GeneralSwitcherDID;
using KnobPkg;

using UIShared.Widgets;
using LogNut;
using CPLSharedLib;
using WidgetCommCon;
using SlideTrisTopLevel;
using SlideSupportPkg;
using KeyFramesShared;
using ComboPositionShared;
using UcppCommon;
using BaseComponent_HPkg;
using UserSettingIDsShared;
using ThumbWheelScaleShared;
using SharedEnums;
using MMS_Master;
using MMS_Master.Pages.UserPrefs.UserSettings;
using ErrorHandling;

using CPLClientSharedLib;
using System.Windows.Controls.Primitives;
using CPLClientDotNet;

namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
	/// <summary>
	/// This is raised when a parameter group changes and passes whether it can be driven by
	/// joystick.
	/// </summary>
	public delegate void ParameterGroupChangedHandler(bool joyable, int pouType);
}
