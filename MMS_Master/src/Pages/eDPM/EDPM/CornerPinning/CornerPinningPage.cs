/*
 * Declares a delegate for parameter group change notices that passes a joyable flag and an integer
 * type.
 */
using System.Windows;
using System.Windows.Controls;

using LogNut;
using SharedEnums;
using MMS_Master;

using System.Windows.Controls.Primitives;

namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
	public delegate void ParameterGroupChangedHandler(bool joyable, int pouType);
}
