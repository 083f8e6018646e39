/*
 * Presents one corner-pinning setting, the view-through opacity, by mapping it to a single device
 * parameter ID and binding it to the parent view model's knobs. Update reads the value from either
 * the master key's state or its corner-pin device state, depending on whether DPM is selected, and
 * then refreshes the knob binding. When the group is checked, UpdateKnobDisplay shows only the
 * fourth knob, with a 0 to 100 range, and then calls UpdateKnobProperty to attach that state entry
 * to it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Devices.CplParameters;
using MMS_Master.Localization;
using MMS_Master.Pages.Shared;
using SharedEnums;

namespace MMS_Master.Pages.iDPM.CornerPinning;

public class iDPMViewThruParamModel : ParamGroupBaseModel
{
	public enum Edge
	{
		Top,
		Right,
		Left,
		Bottom,
		ViewThruOpacity
	}

	/// <summary>
	/// Holds only the ViewThruOpacity entry, so looking up any other Edge value throws
	/// KeyNotFoundException.
	/// </summary>
	private Dictionary<Edge, E_PID> ResizerEdgeDic = new Dictionary<Edge, E_PID>
	{
		{
			Edge.ViewThruOpacity,
			E_PID.CrnPinOpacity
		}
	};

	private string value1;

	public string Title { get; private set; }

	public string Field1 { get; private set; }

	public override iDPMFrFeature PathControlType => iDPMFrFeature.CornerPinning;

	public IEnumerable<E_PID> PostList
	{
		get
		{
			// PostList and EveList both yield just the one opacity ID.
			yield return ResizerEdgeDic[Edge.ViewThruOpacity];
		}
	}

	public IEnumerable<E_PID> EveList
	{
		get
		{
			yield return ResizerEdgeDic[Edge.ViewThruOpacity];
		}
	}

	public string Value1
	{
		get
		{
			return value1;
		}
		set
		{
			// Raises PropertyChanged only when the text actually changes, so repeated Update calls
			// with the same value trigger no binding refresh.
			if (value1 != value)
			{
				value1 = value;
				OnPropertyChanged("Value1");
			}
		}
	}

	public iDPMViewThruParamModel(CornerCropParam cropEdge, string name, iDPMCornerPinning_ViewModel parent)
	{
		base.parent = parent;
		Title = name;
		Type = cropEdge;
		this.parent.PropertyChanged += OnParentPropertyChanged;
		Field1 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/Opacity").InnerText;
	}

	public override void Update()
	{
		if (!IsUpdateValid)
		{
			return;
		}
		Dictionary<Edge, E_PID> resizerEdgeDic = ResizerEdgeDic;
		// Uses the corner-pin device's state when DPM is selected and the master key's state
		// otherwise; UpdateKnobProperty makes the same choice, so both read the same source.
		DeviceState deviceState = ((!parent.IsDPMSelected) ? parent.MasterKey.State : ((DeviceBase)parent.MasterKey.CornerPin).State);
		Value1 = GetValueFromProperty(deviceState[resizerEdgeDic[Edge.ViewThruOpacity]]);
		UpdateKnobProperty();
	}

	public override void UpdateKnobDisplay()
	{
		if (IsChecked)
		{
			List<iDPMCornerKnobModel> knob = parent.Knob;
			knob[3].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/ViewThruOpacity").InnerText;
			// Widens every non-null knob to ±999999 first; knob 3 is narrowed to 0 to 100
			// afterwards. Indexes 0 to 4 require at least five entries in the list.
			for (int i = 0; i < knob.Count; i++)
			{
				if (knob[i] != null)
				{
					knob[i].Interval = 1.0;
					knob[i].ValueMax = 999999.0;
					knob[i].ValueMin = -999999.0;
				}
			}
			knob[3].Interval = 1.0;
			knob[3].ValueMax = 100.0;
			knob[3].ValueMin = 0.0;
			knob[0].IsVisible = Visibility.Collapsed;
			knob[1].IsVisible = Visibility.Collapsed;
			knob[2].IsVisible = Visibility.Collapsed;
			knob[3].IsVisible = Visibility.Visible;
			knob[3].IsEnabled = true;
			knob[4].IsVisible = Visibility.Collapsed;
			UpdateKnobProperty();
		}
	}

	public override void UpdateKnobProperty()
	{
		if (IsChecked)
		{
			List<iDPMCornerKnobModel> knob = parent.Knob;
			Dictionary<Edge, E_PID> resizerEdgeDic = ResizerEdgeDic;
			DeviceState deviceState = ((!parent.IsDPMSelected) ? parent.MasterKey.State : ((DeviceBase)parent.MasterKey.CornerPin).State);
			// Unbinds every knob except knob 3, which alone tracks the opacity entry.
			knob[0].Prop = null;
			knob[1].Prop = null;
			knob[2].Prop = null;
			knob[3].Prop = deviceState[resizerEdgeDic[Edge.ViewThruOpacity]];
			knob[4].Prop = null;
		}
	}
}
