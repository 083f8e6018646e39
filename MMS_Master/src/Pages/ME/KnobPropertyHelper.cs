using System;
using Devices;
using LogNut;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.ME
{
	/// <summary>
	/// The knob handling of the pages whose knobs each show one Devices member: a knob turned sets
	/// the member it shows on the frame.
	/// </summary>
	public static class KnobPropertyHelper
	{
		public static void OnKnobValueSet(object sender, object value)
		{
			try
			{
				IProperty property = ((MMS_Knob_Control)sender).KnobProperty;
				if (property != null)
				{
					property.Property = value;
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
