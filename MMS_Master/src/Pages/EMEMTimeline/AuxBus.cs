/*
 * Drives the aux bus and path selection display of the EMEM timeline's path control. AuxBusModel
 * reads one entry of SystemResources.Frame.AuxVVKs, chosen by AuxIndex, to set a localized name, a
 * bitmap and an assignment value. It recomputes that value and its checked state whenever its
 * parent PathControlModel reports a change to FirstSelectedLevelName or SelectedLevelName. The
 * converters turn transition types, like-level enums, layer-setting strings and path lists into
 * images, Visibility, bool, or "Master"/"Assigned"/"NotAssigned" text for WPF bindings; every one
 * of them logs exceptions and returns Binding.DoNothing, and their ConvertBack returns
 * Binding.DoNothing. The factory wraps a control in an UpdateAuxBusMessage, whose UpdateUI asks
 * the PathControlModel singleton to refresh its aux bus property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using UIShared.ViewModel;
using System.Windows.Media;
using System.Globalization;
using System.ComponentModel;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EMEMTimeline
{
  #region AuxBusModel
  /// <summary>
  /// Observable state for one aux bus; every property setter raises PropertyChanged only when the
  /// stored value actually changes, so repeated refreshes with equal values cause no rebinding.
  /// </summary>
  public class AuxBusModel : ModelBase
  {
    #region Fields

    /// <summary>
    /// Backing field for Value; UpdateCheckedChanged fills it with "Master", "Assigned" or
    /// "NotAssigned", and it stays null until that first succeeds with a non-null aux flag.
    /// </summary>
    private string chkValue;
    private bool isChecked;
    private string imageName;
    private ImageSource imageSource;
    /// <summary>
    /// Model whose FirstSelectedLevelName decides whether this bus is Master and checked; its
    /// PropertyChanged is subscribed in the constructor.
    /// </summary>
    private PathControlModel parent;

    #endregion

    #region Properties

    /// <summary>
    /// Index into SystemResources.Frame.AuxVVKs, read by Update and UpdateCheckedChanged on every
    /// call.
    /// </summary>
    public int AuxIndex { get; private set; }
    /// <summary>
    /// Identifier compared with parent.FirstSelectedLevelName; a match makes this bus Master and
    /// checked.
    /// </summary>
    public string Field { get; private set; }
    public ImageSource ImageSource
    {
      get { return imageSource; }
      set
      {
        if (imageSource != value)
        {
          imageSource = value;
          OnPropertyChanged("ImageSource");
        }
      }
    }
    public string ImageName
    {
      get { return imageName; }
      set
      {
        // String inequality compares text, so reassigning the same localized name raises no
        // notification.
        if (imageName != value)
        {
          imageName = value;
          OnPropertyChanged("ImageName");
        }
      }
    }
    public string Value
    {
      get { return chkValue; }
      set
      {
        if (chkValue != value)
        {
          chkValue = value;
          OnPropertyChanged("Value");
        }
      }
    }
    public bool IsChecked
    {
      get { return isChecked; }
      set
      {
        if (isChecked != value)
        {
          isChecked = value;
          OnPropertyChanged("IsChecked");
        }
      }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// The parent is dereferenced immediately to subscribe, so a null parent throws here; after
    /// construction, parent property changes drive UpdateCheckedChanged without any explicit call.
    /// </summary>
    public AuxBusModel(int index, string field, PathControlModel parent)
    {
      this.Field = field;
      this.AuxIndex = index;
      this.parent = parent;
      this.parent.PropertyChanged += OnParentPropertyChanged;
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Refreshes the image and name from the aux entry's TypeSet and HoldSet, then recomputes the
    /// assignment; when TypeSet.Property is null, image and name keep their previous values but the
    /// assignment is still refreshed.
    /// </summary>
    public void Update()
    {
      if (SystemResources.Frame.AuxVVKs[AuxIndex].TypeSet.Property != null)
      {
        // The hold flag only switches between the normal and hold bitmap sets; the localized name
        // is the same in both branches.
        bool isHold = Convert.ToBoolean(SystemResources.Frame.AuxVVKs[AuxIndex].HoldSet.Property);

        if (!isHold)
        {
          // Types 1, 2, and 3 or 4 share one mapping; any other type leaves ImageName and
          // ImageSource unchanged. Example: type 2 with hold false gives the SLinear name and
          // SLinear.png.
          switch (Convert.ToInt16(SystemResources.Frame.AuxVVKs[AuxIndex].TypeSet.Property))
          {
            case 1:
              ImageName = MMS_Master.Localization.LocalizationMgr.Instance
                .SelectSingleNode("//MMS_Master/EMEM/PathControl/Linear").InnerText;
              ImageSource = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/Linear.png");
              break;
            case 2:
              ImageName = MMS_Master.Localization.LocalizationMgr.Instance
                .SelectSingleNode("//MMS_Master/EMEM/PathControl/SLinear").InnerText;
              ImageSource = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/SLinear.png");
              break;
            case 3:
            case 4:
              ImageName = MMS_Master.Localization.LocalizationMgr.Instance
                .SelectSingleNode("//MMS_Master/EMEM/PathControl/Curve").InnerText;
              ImageSource = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/Curve.png");
              break;
          }
        }
        else
        {
          // Same mapping as the non-hold switch but with hold bitmaps. Example: type 4 with hold
          // true gives the Curve name and HoldCurvePic.png.
          switch (Convert.ToInt16(SystemResources.Frame.AuxVVKs[AuxIndex].TypeSet.Property))
          {
            case 1:
              ImageName = MMS_Master.Localization.LocalizationMgr.Instance
                .SelectSingleNode("//MMS_Master/EMEM/PathControl/Linear").InnerText;
              ImageSource = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/HoldLinPic.png");
              break;
            case 2:
              ImageName = MMS_Master.Localization.LocalizationMgr.Instance
                .SelectSingleNode("//MMS_Master/EMEM/PathControl/SLinear").InnerText;
              ImageSource = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/HoldSLinPic.png");
              break;
            case 3:
            case 4:
              ImageName = MMS_Master.Localization.LocalizationMgr.Instance
                .SelectSingleNode("//MMS_Master/EMEM/PathControl/Curve").InnerText;
              ImageSource = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/HoldCurvePic.png");
              break;
          }
        }
      }

      // Runs whether or not TypeSet was set, so the assignment state is always refreshed by
      // Update.
      UpdateCheckedChanged();
    }

    /// <summary>
    /// Value depends on both the aux entry's IsChecked flag and the parent's first selected level,
    /// while IsChecked depends only on whether that level equals Field.
    /// </summary>
    public void UpdateCheckedChanged()
    {
      if (SystemResources.Frame.AuxVVKs[AuxIndex].IsChecked.Property != null)
      {
        // Example: flag true, FirstSelectedLevelName "A" and Field "A" gives "Master"; the same
        // with Field "B" gives "Assigned"; a false flag or an empty level name gives
        // "NotAssigned". A null flag leaves Value untouched.
        if (Convert.ToBoolean(SystemResources.Frame.AuxVVKs[AuxIndex].IsChecked.Property)
          && !string.IsNullOrEmpty(parent.FirstSelectedLevelName))
        {
          this.Value = parent.FirstSelectedLevelName.Equals(Field)
          ? "Master" : "Assigned";
        }
        else
        {
          this.Value = "NotAssigned";
        }
      }

      // The static string.Equals accepts a null level name, returning true only when both strings
      // match exactly, including both being null.
      this.IsChecked = string.Equals(parent.FirstSelectedLevelName, Field);
    }

    #endregion

    #region Event Delegates

    /// <summary>
    /// Both property names lead to the same recomputation, which reads only FirstSelectedLevelName
    /// from the parent.
    /// </summary>
    private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName.Equals("FirstSelectedLevelName")
        || e.PropertyName.Equals("SelectedLevelName"))
      {
        UpdateCheckedChanged();
      }
    }

    #endregion
  }
  #endregion

  #region Converters (MultiValue)
  /// <summary>
  /// Multi-binding form of the image choice in AuxBusModel.Update: values[0] is the transition type
  /// and values[1] the hold flag. An unmapped type returns null rather than DoNothing, which clears
  /// the target image.
  /// </summary>
  public class PathImageConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        if (Converters.IsValueValid(values))
        {
          short transType = System.Convert.ToInt16(values[0]);
          bool isHold = System.Convert.ToBoolean(values[1]);

          ImageSource img = null;

          if (!isHold)
          {
            switch (transType)
            {
              //Linear
              case 1:
                img = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/Linear.png");
                break;
              //S-Linear
              case 2:
                img = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/SLinear.png");
                break;
              case 3:
              case 4:
                img = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/Curve.png");
                break;
            }
          }
          else
          {
            switch (transType)
            {
              //Linear
              case 1:
                img = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/HoldLinPic.png");
                break;
              //S-Linear
              case 2:
                img = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/HoldSLinPic.png");
                break;
              case 3:
              case 4:
                img = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/HoldCurvePic.png");
                break;
            }
          }

          return img;
        }

        // Inputs rejected by Converters.IsValueValid leave the target's current value in place.
        return Binding.DoNothing;
      }
      catch (Exception e)
      {
        LogNut.LogManager.LogException(e);
        return Binding.DoNothing;
      }
    }

    /// <summary>
    /// One-way converter; writes from the target are ignored.
    /// </summary>
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      return new object[] { Binding.DoNothing };
    }
  }

  /// <summary>
  /// Returns whether values[1], read as a string, equals the ConverterParameter; values[0] takes
  /// part only in the validity check. A non-string values[1] becomes null and yields false.
  /// </summary>
  public class IsCheckedConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        if (Converters.IsValueValid(values))
        {
          string value1 = values[1] as string;
          // The parameter must be a string: a non-string throws InvalidCastException and a null
          // one throws on Equals, and both end in the catch returning DoNothing.
          string value2 = (string)parameter;

          if (value2.Equals(value1))
            return true;

          return false;
        }

        return Binding.DoNothing;
      }
      catch (Exception e)
      {
        LogNut.LogManager.LogException(e);
        return Binding.DoNothing;
      }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      return new object[] { Binding.DoNothing };
    }
  }

  public class PathGroupIsCheckedConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        if (Converters.IsValueValid(values))
        {
          // Inputs are branches, sub-levels and the transition type; which of the two strings is
          // compared depends on the type.
          string branches = values[0] as string;
          string subLevels = values[1] as string;
          int transType = System.Convert.ToInt32(values[2]);
          string compareValue = (string)parameter;
          
          string cVal = string.Empty;
          // Types 0 and 3 compare the branches string, every other type the sub-levels string.
          // Example: type 1, sub-levels "X", parameter "X" gives true.
          if (transType == 0 || transType == 3)
            cVal = branches;
          else
            cVal = subLevels;

          if (compareValue.Equals(cVal))
            return true;

          return false;
        }

        return Binding.DoNothing;
      }
      catch (Exception e)
      {
        LogNut.LogManager.LogException(e);
        return Binding.DoNothing;
      }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      return new object[] { Binding.DoNothing };
    }
  }

  /// <summary>
  /// Binding form of AuxBusModel.UpdateCheckedChanged's Value logic: values[0] is the selected
  /// level name, values[1] the checked flag, and the parameter plays the role of Field.
  /// </summary>
  public class ValueConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        if (Converters.IsValueValid(values))
        {
          string value1 = values[0] as string;
          bool isChecked = System.Convert.ToBoolean(values[1]);
          string cVal = (string)parameter;

          // Example: checked true, values[0] "A", parameter "A" gives "Master"; parameter "B"
          // gives "Assigned"; unchecked or an empty name gives "NotAssigned".
          if (isChecked && !string.IsNullOrEmpty(value1))
          {
            if (cVal.Equals(value1))
              return "Master";

            return "Assigned";
          }

          return "NotAssigned";
        }

        return Binding.DoNothing;
      }
      catch (Exception e)
      {
        LogNut.LogManager.LogException(e);
        return Binding.DoNothing;
      }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      return new object[] { Binding.DoNothing };
    }
  }

  /// <summary>
  /// Like ValueConverter, but both the compared string and the checked flag are picked by
  /// transition type from a branch pair and a sub-level pair.
  /// </summary>
  public class PathGroupValueConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        if (Converters.IsValueValid(values))
        {
          string branches = values[0] as string;
          string subLevels = values[1] as string;
          bool isBranchChecked = System.Convert.ToBoolean(values[2]);
          bool isSubLevelChecked = System.Convert.ToBoolean(values[3]);
          int transType = System.Convert.ToInt32(values[4]);
          string cVal = (string)parameter;

          string comparedValue = string.Empty;
          bool isChecked = false;

          // Types 0 and 3 use values[0] with values[2]; every other type uses values[1] with
          // values[3].
          if (transType == 0 || transType == 3)
          {
            comparedValue = branches;
            isChecked = isBranchChecked;
          }
          else
          {
            comparedValue = subLevels;
            isChecked = isSubLevelChecked;
          }

          // No empty check on the compared string here, so a checked path with an empty or null
          // value gives "Assigned" unless the parameter equals it.
          if (isChecked)
          {
            if (cVal.Equals(comparedValue))
              return "Master";

            return "Assigned";
          }

          return "NotAssigned";
        }

        return Binding.DoNothing;
      }
      catch (Exception e)
      {
        LogNut.LogManager.LogException(e);
        return Binding.DoNothing;
      }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      return new object[] { Binding.DoNothing };
    }
  }

  /// <summary>
  /// Shows the full or half ME row chosen by the parameter: values[0] is the layer setting,
  /// values[1] the like-level, values[2] the transition type.
  /// </summary>
  public class MESubLevelVisibilityConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        if (Converters.IsValueValid(values))
        {
          string layerSetting = values[0] as string;
          // The direct cast needs a boxed E_LikeLevelInfo or its underlying type; anything else
          // throws and ends in DoNothing.
          SharedEnums.E_LikeLevelInfo likeLevels = (SharedEnums.E_LikeLevelInfo)values[1];
          int tranType = System.Convert.ToInt32(values[2]);
          string val = parameter as string;

          // A LikeMENone level or an empty layer setting collapses both rows before the parameter
          // is examined.
          if (likeLevels != SharedEnums.E_LikeLevelInfo.LikeMENone
            && !string.IsNullOrEmpty(layerSetting))
          {
            // Example: type 3 with layer "Layer1" shows "FullME"; type 1 shows "HalfME"; a layer
            // containing "Bkgd" or "Aux" collapses both. An unknown parameter leaves the target
            // unchanged.
            switch (val)
            {
              case "FullME":
                if ((tranType == 0 || tranType == 3)
                  && !layerSetting.Contains("Bkgd")
                  && !layerSetting.Contains("Aux"))
                  return Visibility.Visible;

                return Visibility.Collapsed;

              case "HalfME":
                if (tranType == 1 && !layerSetting.Contains("Bkgd") && !layerSetting.Contains("Aux"))
                  return Visibility.Visible;

                return Visibility.Collapsed;

              default:
                return Binding.DoNothing;
            }
          }

          return Visibility.Collapsed;
        }

        return Binding.DoNothing;
      }
      catch (Exception e)
      {
        LogNut.LogManager.LogException(e);
        return Binding.DoNothing;
      }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      return new object[] { Binding.DoNothing };
    }
  }

  /// <summary>
  /// Shows one path row, named by the parameter, when the selected path string contains that path's
  /// marker; seven inputs carry the layer, the two path strings, three like values and the
  /// transition type.
  /// </summary>
  public class PathGroupVisibilityConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        if (Converters.IsValueValid(values))
        {
          string layerSetting = values[0] as string;
          string branches = values[1] as string;
          string subLevels = values[2] as string;
          SharedEnums.E_LikeSubLevelInfo likeSubLevel = (SharedEnums.E_LikeSubLevelInfo)values[3];
          SharedEnums.E_LikeSubLevelInfo likeBranch = (SharedEnums.E_LikeSubLevelInfo)values[4];
          SharedEnums.E_LikeLevelInfo likeLevels = (SharedEnums.E_LikeLevelInfo)values[5];
          int transType = System.Convert.ToInt32(values[6]);
          string val = parameter as string;

          string cVal = string.Empty;
          SharedEnums.E_LikeSubLevelInfo likeInfo = SharedEnums.E_LikeSubLevelInfo.NONE;
          // Types 0 and 3 use values[1] with the like value from values[3]; other types use
          // values[2] with the like value from values[4].
          if (transType == 0 || transType == 3) 
          {
            cVal = branches;
            likeInfo = likeSubLevel;
          }
          else
          {
            cVal = subLevels;
            likeInfo = likeBranch;
          }

          // Every row collapses unless the chosen like value and the level like value are both set
          // and the chosen path and layer strings are non-empty.
          if (likeInfo != SharedEnums.E_LikeSubLevelInfo.LikeNone
            && likeLevels != SharedEnums.E_LikeLevelInfo.LikeMENone
            && !string.IsNullOrEmpty(cVal) && !string.IsNullOrEmpty(layerSetting))
          {
            switch (val)
            {
              case "ABUPath":
                if (cVal.Contains("ABUPath"))
                  return Visibility.Visible;

                return Visibility.Collapsed;

              // Full keyer needs the "FullKeyerPath" marker, a layer that is neither Bkgd nor Aux,
              // and LikeABus; the half keyer below needs "SimpleKeyerPath" and LikeCut instead.
              case "FullKeyerPath":
                if (cVal.Contains("FullKeyerPath"))
                {
                  if (!layerSetting.Contains("Bkgd")
                    && !layerSetting.Contains("Aux")
                    && likeInfo == SharedEnums.E_LikeSubLevelInfo.LikeABus)
                    return Visibility.Visible;

                  return Visibility.Collapsed;
                }

                return Visibility.Collapsed;

              case "HalfKeyerPath":
                if (cVal.Contains("SimpleKeyerPath"))
                {
                  if (!layerSetting.Contains("Bkgd")
                    && !layerSetting.Contains("Aux")
                    && likeInfo == SharedEnums.E_LikeSubLevelInfo.LikeCut)
                    return Visibility.Visible;

                  return Visibility.Collapsed;
                }

                return Visibility.Collapsed;

              // Both tran rows match the same "TranPath" marker and differ by type: full for 0 or
              // 3 outside Bkgd and Aux layers, half for type 1 on any layer.
              case "FullTranPath":
                if (cVal.Contains("TranPath"))
                {
                  if ((transType == 0 || transType == 3)
                    && !layerSetting.Contains("Bkgd")
                    && !layerSetting.Contains("Aux"))
                    return Visibility.Visible;

                  return Visibility.Collapsed;
                }

                return Visibility.Collapsed;

              case "HalfTranPath":
                if (cVal.Contains("TranPath"))
                {
                  if (transType == 1)
                    return Visibility.Visible;

                  return Visibility.Collapsed;
                }

                return Visibility.Collapsed;
              
              case "WipePath":
                if (cVal.Contains("WipePath"))
                    return Visibility.Visible;

                return Visibility.Collapsed;

              case "GlobalTEPath":
                if (cVal.Contains("GlobalTEPath"))
                    return Visibility.Visible;

                return Visibility.Collapsed;

              // "GlobalTEPath" contains "TEPath", so it is excluded here. Example: "GlobalTEPath"
              // shows only the GlobalTEPath row, while "TEPath" shows only this one.
              case "TEPath":
                if (cVal.Contains("TEPath") && !cVal.Contains("GlobalTEPath"))
                    return Visibility.Visible;

                return Visibility.Collapsed;

              default:
                return Binding.DoNothing;
            }
          }

          return Visibility.Collapsed;
        }

        return Binding.DoNothing;
      }
      catch (Exception e)
      {
        LogNut.LogManager.LogException(e);
        return Binding.DoNothing;
      }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      return new object[] { Binding.DoNothing };
    }
  }

  /// <summary>
  /// Shows the Bkgd or Aux row, chosen by the parameter, when the layer setting contains that word
  /// and the level like value is not LikeMENone; other parameters collapse.
  /// </summary>
  public class NonMEPathGroupVisibilityConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        // There is no IsValueValid check, so a null layer setting throws at Contains and the catch
        // returns DoNothing.
        string layerSetting = values[0] as string;
        SharedEnums.E_LikeLevelInfo likeLevel = (SharedEnums.E_LikeLevelInfo)values[1];
        string val = parameter as string;

        if (likeLevel != SharedEnums.E_LikeLevelInfo.LikeMENone)
        {
          switch (val)
          {
            case "Bkgd":
              if (layerSetting.Contains("Bkgd"))
                return Visibility.Visible;
              break;

            case "Aux":
              if (layerSetting.Contains("Aux"))
                return Visibility.Visible;
              break;

            default:
              return Visibility.Collapsed;
          }

          return Visibility.Collapsed;
        }

        return Visibility.Collapsed;
      }
      catch (Exception e)
      {
        LogNut.LogManager.LogException(e);
        return Binding.DoNothing;
      }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      return new object[] { Binding.DoNothing };
    }
  }

  /// <summary>
  /// Flags a mismatch between selected levels. values[6] holds the like-level keys in play and
  /// values[7] the transition type.
  /// </summary>
  public class MisMatchedSubLevelVisibilityConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        if (Converters.IsValueValid(values))
        {
          string layerSetting = values[0] as string;
          string branches = values[1] as string;
          string subLevels = values[2] as string;
          SharedEnums.E_LikeSubLevelInfo likeSubLevel = (SharedEnums.E_LikeSubLevelInfo)values[3];
          SharedEnums.E_LikeSubLevelInfo likeBranch = (SharedEnums.E_LikeSubLevelInfo)values[4];
          SharedEnums.E_LikeLevelInfo likeLevels = (SharedEnums.E_LikeLevelInfo)values[5];
          System.Collections.Hashtable hash = values[6] as System.Collections.Hashtable;
          int tranType = System.Convert.ToInt32(values[7]);

          // More than one key is a mismatch at once; a single key is examined further only when it
          // is LikeProgramTrans or LikePreview, and an empty table collapses.
          if (hash.Count > 1)
            return Visibility.Visible;
          else if ((hash.Count == 1 && hash.Contains(SharedEnums.E_LikeLevelInfo.LikeProgramTrans))
            || (hash.Count == 1 && hash.Contains(SharedEnums.E_LikeLevelInfo.LikePreview)))
          {
            if (!string.IsNullOrEmpty(layerSetting))
            {
              // Types 0 and 3 test the branches string with the sub-level like value; other types
              // test sub-levels with the branch like value, mirroring
              // PathGroupVisibilityConverter.
              if (tranType == 0 || tranType == 3)
              {
                if (branches != string.Empty)
                {
                  // Example: branches "ABUPath" with a LikeNone sub-level like value shows the
                  // mismatch, while a set like value with a non-LikeMENone level collapses it.
                  if (likeSubLevel == SharedEnums.E_LikeSubLevelInfo.LikeNone
                    || likeLevels == SharedEnums.E_LikeLevelInfo.LikeMENone)
                    return Visibility.Visible;

                  return Visibility.Collapsed;
                }

                return Visibility.Collapsed;
              }
              else
              {
                if (subLevels != string.Empty)
                {
                  if (likeBranch == SharedEnums.E_LikeSubLevelInfo.LikeNone
                    || likeLevels == SharedEnums.E_LikeLevelInfo.LikeMENone)
                    return Visibility.Visible;

                  return Visibility.Collapsed;
                }

                return Visibility.Collapsed;
              }
            }
          }

          return Visibility.Collapsed;
        }

        return Binding.DoNothing;
      }
      catch (Exception e)
      {
        LogNut.LogManager.LogException(e);
        return Binding.DoNothing;
      }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      return new object[] { Binding.DoNothing };
    }
  }

  /// <summary>
  /// Decides whether a path type can be chosen. Eleven inputs cover the layer, path strings, the
  /// layer each path belongs to, Bkgd and Aux strings, three like values and the transition type.
  /// </summary>
  public class PathTypeIsEnabledConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        if (Converters.IsValueValid(values))
        {
          string layerSetting = values[0] as string;
          string branches = values[1] as string;
          string subLevels = values[2] as string;
          string branchesLayer = values[3] as string;
          string subLevelsLayer = values[4] as string;
          string bkgd = values[5] as string;
          string aux = values[6] as string;
          SharedEnums.E_LikeLevelInfo likeTransType = (SharedEnums.E_LikeLevelInfo)values[7];
          SharedEnums.E_LikeSubLevelInfo likeBranch = (SharedEnums.E_LikeSubLevelInfo)values[8];
          SharedEnums.E_LikeSubLevelInfo likeSubLevel = (SharedEnums.E_LikeSubLevelInfo)values[9];
          int tranType = System.Convert.ToInt32(values[10]);

          // A LikeMENone level like value enables every path type regardless of the other inputs.
          if (likeTransType == SharedEnums.E_LikeLevelInfo.LikeMENone)
            return true;

          if (!string.IsNullOrEmpty(layerSetting))
          {
            // The first two branches exclude Bkgd and Aux layers, so those layers reach their own
            // branches; a layer containing both words is judged by bkgd only.
            if ((tranType == 0 || tranType == 3) && !layerSetting.Contains("Bkgd") && !layerSetting.Contains("Aux"))
            {
              // Example: type 0 with a set branch like value is enabled only when both branches
              // and branchesLayer are non-empty.
              if (likeBranch == SharedEnums.E_LikeSubLevelInfo.LikeNone)
                return true;

              if (branches != string.Empty)
              {
                if (branchesLayer != string.Empty)
                  return true;

                return false;
              }

              return false;
            }
            else if (tranType == 1 && !layerSetting.Contains("Bkgd") && !layerSetting.Contains("Aux"))
            {
              if (likeSubLevel == SharedEnums.E_LikeSubLevelInfo.LikeNone)
                return true;

              if (subLevels != string.Empty)
              {
                if (subLevelsLayer != string.Empty)
                  return true;

                return false;
              }

              return false;
            }
            else if (layerSetting.Contains("Bkgd"))
            {
              if (bkgd != string.Empty)
                return true;

              return false;
            }
            else if (layerSetting.Contains("Aux"))
            {
              if (aux != string.Empty)
                return true;

              return false;
            }

            return false;
          }

          return false;
        }

        return Binding.DoNothing;
      }
      catch (Exception e)
      {
        LogNut.LogManager.LogException(e);
        return Binding.DoNothing;
      }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      return new object[] { Binding.DoNothing };
    }
  }

  /// <summary>
  /// Checks the select-all button when the selected path list holds the full count for the current
  /// like kind. A count below the total gives false and exactly the total gives true; a larger
  /// count returns DoNothing, except for LikeKeyerOn.
  /// </summary>
  public class PathGroupSelectAllButtonIsCheckedConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        if (Converters.IsValueValid(values))
        {
          SharedEnums.E_LikeLevelInfo likeTransType = (SharedEnums.E_LikeLevelInfo)values[0];
          SharedEnums.E_LikeSubLevelInfo likeSubLevel = (SharedEnums.E_LikeSubLevelInfo)values[1];
          SharedEnums.E_LikeSubLevelInfo likeBranch = (SharedEnums.E_LikeSubLevelInfo)values[2];
          List<string> subLevelPaths = values[3] as List<string>;
          List<string> branchPaths = values[4] as List<string>;

          if (likeTransType == SharedEnums.E_LikeLevelInfo.LikeProgramTrans)
          {
            if (likeSubLevel == SharedEnums.E_LikeSubLevelInfo.LikePostKeyType)
            {
              // IsExtrasOn is read from the window model singleton, not from a binding input, so
              // changing it alone does not re-run this conversion.
              if (MMS_Window_Model.GetInstance().IsExtrasOn)
              {
                if (subLevelPaths.Count < 6)
                  return false;
                else if (subLevelPaths.Count == 6)
                  return true;
              }
              else
              {
                if (subLevelPaths.Count < 1)
                  return false;
                else if (subLevelPaths.Count == 1)
                  return true;
              }
            }
            else if (likeSubLevel == SharedEnums.E_LikeSubLevelInfo.LikeABus)
            {
              // Example: ProgramTrans with LikeABus gives false for 14 paths, true for 15, and
              // leaves the button unchanged for 16.
              if (subLevelPaths.Count < 15)
                return false;
              else if (subLevelPaths.Count == 15)
                return true;
            }
            else if (likeSubLevel == SharedEnums.E_LikeSubLevelInfo.LikeCut)
            {
              if (subLevelPaths.Count < 4)
                return false;
              else if (subLevelPaths.Count == 4)
                return true;
            }
            else if (likeSubLevel == SharedEnums.E_LikeSubLevelInfo.LikeDissolve)
            {
              if (subLevelPaths.Count < 4)
                return false;
              else if (subLevelPaths.Count == 4)
                return true;
            }
            else if (likeSubLevel == SharedEnums.E_LikeSubLevelInfo.LikeDVE)
            {
              if (subLevelPaths.Count < 5)
                return false;
              else if (subLevelPaths.Count == 5)
                return true;
            }
            else if (likeSubLevel == SharedEnums.E_LikeSubLevelInfo.LikeWipe)
            {
              if (subLevelPaths.Count < 12)
                return false;
              else if (subLevelPaths.Count == 12)
                return true;
            }
            else if (likeSubLevel == SharedEnums.E_LikeSubLevelInfo.LikeKeyerOn)
            {
              // LikeKeyerOn compares with >=, so any count at or above the threshold is true; the
              // threshold is 22 with extras on and 23 with them off.
              if (MMS_Window_Model.GetInstance().IsExtrasOn)
              {
                if (subLevelPaths.Count < 22)
                  return false;
                else if (subLevelPaths.Count >= 22)
                  return true;
              }
              else
              {
                if (subLevelPaths.Count < 23)
                  return false;
                else if (subLevelPaths.Count >= 23)
                  return true;
              }
            }
          }
          else if (likeTransType == SharedEnums.E_LikeLevelInfo.LikePreview)
          {
            // Preview levels use the branch like value and the branch path list instead of the
            // sub-level ones.
            if (likeBranch == SharedEnums.E_LikeSubLevelInfo.LikePostKeyType)
            {
              if (MMS_Window_Model.GetInstance().IsExtrasOn)
              {
                if (branchPaths.Count < 7)
                  return false;
                else if (branchPaths.Count == 7)
                  return true;
              }
              else
              {
                if (branchPaths.Count < 1)
                  return false;
                else if (branchPaths.Count == 1)
                  return true;
              }
            }
            else if (likeBranch == SharedEnums.E_LikeSubLevelInfo.LikeABus)
            {
              if (branchPaths.Count < 3)
                return false;
              else if (branchPaths.Count == 3)
                return true;
            }
            else if (likeBranch == SharedEnums.E_LikeSubLevelInfo.LikeCut)
            {
              if (branchPaths.Count < 3)
                return false;
              else if (branchPaths.Count == 3)
                return true;
            }
            else if (likeBranch == SharedEnums.E_LikeSubLevelInfo.LikeDissolve)
            {
              if (branchPaths.Count < 1)
                return false;
              else if (branchPaths.Count == 1)
                return true;
            }
          }
        }

        // Reached for invalid inputs, other level like values, unmatched like kinds, and counts
        // above an exact total.
        return Binding.DoNothing;
      }
      catch (Exception e)
      {
        LogNut.LogManager.LogException(e);
        return Binding.DoNothing;
      }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      return new object[] { Binding.DoNothing };
    }
  }
  #endregion

  #region Converters (SingleValue)
  /// <summary>
  /// Single-value form of the non-hold image mapping; an unmapped type returns a null image.
  /// </summary>
  public class LevelImageConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        if (Converters.IsValueValid(value))
        {
          int tranType = System.Convert.ToInt32(value);
          ImageSource img = null;

          switch (tranType)
          {
            //Linear
            case 1:
              img = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/Linear.png");
              break;
            //S-Linear
            case 2:
              img = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/SLinear.png");
              break;
            case 3:
            case 4:
              img = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/Curve.png");
              break;
          }

          return img;
        }

        return Binding.DoNothing;
      }
      catch (Exception e)
      {
        LogNut.LogManager.LogException(e);
        return Binding.DoNothing;
      }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return Binding.DoNothing;
    }
  }

  /// <summary>
  /// Shows the level mismatch marker only when the like-level value is LikeMENone.
  /// </summary>
  public class MisMatchedLevelVisibilityConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        if (Converters.IsValueValid(value))
        {
          SharedEnums.E_LikeLevelInfo likeTransType = (SharedEnums.E_LikeLevelInfo)value;

          if (likeTransType == SharedEnums.E_LikeLevelInfo.LikeMENone)
            return Visibility.Visible;

          return Visibility.Collapsed;
        }

        return Binding.DoNothing;
      }
      catch (Exception e)
      {
        LogNut.LogManager.LogException(e);
        return Binding.DoNothing;
      }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return Binding.DoNothing;
    }
  }
  #endregion

  #region EMEMPathControlUIUpdateMessageFactory
  /// <summary>
  /// Builds UI update messages for the path control; each call sets the given control as the
  /// message's target.
  /// </summary>
  public class EMEMPathControlUIUpdateMessageFactory
  {
    #region Public Methods

    public UIUpdateMessage CreateAuxBusUIMessage(EMEMPathControl control)
    {
      return new UpdateAuxBusMessage() { TargetControl = control };
    }

    #endregion
  }
  #endregion

  #region UpdateAuxBusMessage
  /// <summary>
  /// UpdateUI does not read TargetControl and refreshes through the PathControlModel singleton.
  /// </summary>
  public class UpdateAuxBusMessage : UIUpdateMessage<EMEMPathControl>
  {
    #region Public Methods

    public override void UpdateUI()
    {
      PathControlModel.Instance.UpdateAuxBusProperty();
    }

    #endregion
  }
  #endregion
}
