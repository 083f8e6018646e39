/*
 * Presents the four crop edges of a wipe control (top, right, left, bottom) as one parameter group
 * on the corner-pinning page, copying device state into four text values and binding five knobs to
 * it. The constructor stores the parent view model, subscribes to its PropertyChanged, and reads
 * the field labels from localization. Update reads from the corner-pin device when
 * parent.IsDPMSelected is true and from the master key otherwise, then rebinds the knobs.
 * UpdateKnobDisplay sets knob titles, ranges and visibility and then calls UpdateKnobProperty;
 * both return at once unless IsChecked.
 */
using Devices;
using Devices.CplParameters;
using Devices.Shared;
using LogNut;
using MMS_Master.Localization;
using MMS_Master.Pages.Shared;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.Windows;

namespace MMS_Master.Pages.iDPM.CornerPinning
{
   public class iDPMEdgeParamModel : ParamGroupBaseModel
   {
      /// <summary>
      /// Maps each edge to the parameter id that the device state is indexed by; every lookup in
      /// this class goes through this table.
      /// </summary>
      private Dictionary<Edge, E_PID> ResizerEdgeDic = new Dictionary<Edge, E_PID>
      {
         { Edge.Top, E_PID.iSysWipeControl_Crop_Top },
         { Edge.Right, E_PID.iSysWipeControl_Crop_Right },
         { Edge.Left, E_PID.iSysWipeControl_Crop_Left },
         { Edge.Bottom, E_PID.iSysWipeControl_Crop_Bottom },
         { Edge.ViewThruOpacity, E_PID.iSysWipeControl_ViewThruOpacity }
      };

      
      /// <summary>
      /// Param Name for iDPM
      ///  </summary>
      public string Title { get; private set; }
      public string Field1 { get; private set; }
      public string Field2 { get; private set; }
      public string Field3 { get; private set; }
      public string Field4 { get; private set; }
      
      private string value1;
      private string value2;
      private string value3;
      private string value4;

      /// <summary>
      /// Returns the horizontal pair, Left then Right.
      /// </summary>
      public List<E_PID> GetEdgePanList()
      {
         var dic = ResizerEdgeDic;
         List<E_PID> rtnList = new List<E_PID>();
         rtnList.Add(dic[Edge.Left]);
         rtnList.Add(dic[Edge.Right]);
         return rtnList;
      }

      /// <summary>
      /// Returns the vertical pair, Top then Bottom.
      /// </summary>
      public List<E_PID> GetEdgeScanList()
      {
         var dic = ResizerEdgeDic;
         List<E_PID> rtnList = new List<E_PID>();
         rtnList.Add(dic[Edge.Top]);
         rtnList.Add(dic[Edge.Bottom]);
         return rtnList;
      }

      public override iDPMFrFeature PathControlType
      {
         get { return iDPMFrFeature.CornerPinning; }
      }

      /// <summary>
      /// Iterator, so the ids are yielded afresh on each enumeration in the order Top, Right, Left,
      /// Bottom.
      /// </summary>
      public IEnumerable<E_PID> PostList
      {
         get
         {
            yield return ResizerEdgeDic[Edge.Top];
            yield return ResizerEdgeDic[Edge.Right];
            yield return ResizerEdgeDic[Edge.Left];
            yield return ResizerEdgeDic[Edge.Bottom];
         }
      }

      public IEnumerable<E_PID> EveList
      {
         get
         {
            yield return ResizerEdgeDic[Edge.Top];
            yield return ResizerEdgeDic[Edge.Right];
            yield return ResizerEdgeDic[Edge.Left];
            yield return ResizerEdgeDic[Edge.Bottom];
         }
      }

      /// <summary>
      /// Setters raise PropertyChanged only when the string actually differs, so repeated Update
      /// calls with unchanged state send no notifications.
      /// </summary>
      public string Value1
      {
         get
         {
            return value1;
         }
         set
         {
            if (value1 == value) return;
            value1 = value;
            OnPropertyChanged("Value1");
         }
      }

      public string Value2
      {
         get
         {
            return value2;
         }
         set
         {
            if (value2 == value) return;
            value2 = value;
            OnPropertyChanged("Value2");
         }
      }

      public string Value3
      {
         get
         {
            return value3;
         }
         set
         {
            if (value3 == value) return;
            value3 = value;
            OnPropertyChanged("Value3");
         }
      }

      public string Value4
      {
         get
         {
            return value4;
         }
         set
         {
            if (value4 == value) return;
            value4 = value;
            OnPropertyChanged("Value4");
         }
      }

      /// <summary>
      /// The parent must be non-null, as it is dereferenced to subscribe; a missing localization
      /// path makes SelectSingleNode return null and InnerText throw.
      /// </summary>
      public iDPMEdgeParamModel(CornerCropParam cropEdge, string name, iDPMCornerPinning_ViewModel parent)
      {
         this.parent = parent;
         Title = name;
         Type = cropEdge;
         this.parent.PropertyChanged += OnParentPropertyChanged;

         var loc = LocalizationMgr.Instance;
         // Field1 to Field4 follow the same Top, Right, Left, Bottom order as Value1 to Value4.
         Field1 = loc.SelectSingleNode("//MMS_Master/iDPM/CornerPin/Top").InnerText;
         Field2 = loc.SelectSingleNode("//MMS_Master/iDPM/CornerPin/Right").InnerText;
         Field3 = loc.SelectSingleNode("//MMS_Master/iDPM/CornerPin/Left").InnerText;
         Field4 = loc.SelectSingleNode("//MMS_Master/iDPM/CornerPin/Bottom").InnerText;
      }

      public override void Update()
      {
         if (IsUpdateValid)
         {
            var dic = ResizerEdgeDic;
            // The cast to DeviceBase gives access to State on the corner-pin device; both branches
            // yield a state indexed by E_PID.
            var state = parent.IsDPMSelected ? ((DeviceBase)parent.MasterKey.CornerPin).State : parent.MasterKey.State;
            Value1 = GetValueFromProperty(state[dic[Edge.Top]]);
            Value2 = GetValueFromProperty(state[dic[Edge.Right]]);
            Value3 = GetValueFromProperty(state[dic[Edge.Left]]);
            Value4 = GetValueFromProperty(state[dic[Edge.Bottom]]);
            // Rebinds the knobs after the values are refreshed; that call does nothing when this
            // group is not checked.
            UpdateKnobProperty();
         }
      }

      public override void UpdateKnobDisplay()
      {
         if (!IsChecked) return;
         var loc = LocalizationMgr.Instance;

         // Indexes 0 to 4 are used directly, so the parent must supply at least five knobs.
         var knobs = parent.Knob;
         knobs[0].Title = loc.SelectSingleNode("//MMS_Master/iDPM/CornerPin/EdgeTop").InnerText;
         knobs[1].Title = loc.SelectSingleNode("//MMS_Master/iDPM/CornerPin/EdgeRight").InnerText;
         // The middle knob is titled with the EdgeAll text, between Right and Left.
         knobs[2].Title = loc.SelectSingleNode("//MMS_Master/iDPM/CornerPin/EdgeAll").InnerText;
         knobs[3].Title = loc.SelectSingleNode("//MMS_Master/iDPM/CornerPin/EdgeLeft").InnerText;
         knobs[4].Title = loc.SelectSingleNode("//MMS_Master/iDPM/CornerPin/EdgeBottom").InnerText;

         // Each non-null knob gets a step of 1 and a range of -999999 to 999999.
         foreach (var cropKnob in knobs)
         {
            if (null != cropKnob)
            {
               cropKnob.Interval = 1;
               cropKnob.ValueMax = 999999;
               cropKnob.ValueMin = -999999;
            }
         }
         knobs[0].IsVisible = System.Windows.Visibility.Visible;
         knobs[1].IsVisible = System.Windows.Visibility.Visible;
         knobs[2].IsVisible = System.Windows.Visibility.Visible;
         knobs[3].IsVisible = System.Windows.Visibility.Visible;
         knobs[4].IsVisible = System.Windows.Visibility.Visible;
         knobs[3].IsEnabled = true;

         // Turns off the keypad for the third knob control, the one under the EdgeAll title.
         parent.KnobControls[2].KeypadShowIsEnable = false;

         // Binding runs last so the knobs already carry their titles and ranges when they take
         // their state entries.
         UpdateKnobProperty();
      }

      public override void UpdateKnobProperty()
      {
         if (!IsChecked) return;

         var knobs = parent.Knob;
         var dic = ResizerEdgeDic;
         var state = parent.IsDPMSelected? ((DeviceBase)parent.MasterKey.CornerPin).State : parent.MasterKey.State;
         knobs[0].Prop = state[dic[Edge.Top]];
         knobs[1].Prop = state[dic[Edge.Right]];
         // The middle knob is bound to the same Top entry as knob 0.
         knobs[2].Prop = state[dic[Edge.Top]];
         knobs[3].Prop = state[dic[Edge.Left]];
         knobs[4].Prop = state[dic[Edge.Bottom]];
      }

      /// <summary>
      /// Keys of ResizerEdgeDic; only Top, Right, Left and Bottom are looked up by the members
      /// here.
      /// </summary>
      public enum Edge
      {
         Top,
         Right,
         Left,
         Bottom,
         ViewThruOpacity,
      }
   }
}
