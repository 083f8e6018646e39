/*
 * Keeps a local mirror of one ME bank's transition state and drives that bank's transitions
 * through the Frame.Instance singleton. Subscribe attaches handlers to each partition's and each
 * keyer's device properties. Each change is parsed into a PartitionState or into a per-keyer
 * dictionary, and StateChanged then reports whether transition or key state moved. The getters
 * read only this mirror and fall back to defaults for keyers that have never been reported. The
 * Set, Cut and Auto methods write to the frame directly and leave the mirror to the change
 * handlers. A second path, sub_Receive and the Process methods, decodes raw CPL reports by DID
 * nibbles into the same state.
 */
using Devices;
using SharedEnums;
using System.Collections.Generic;

namespace Devices.ksp
{
  /// <summary>
  /// Bound to one ME bank fixed at construction. All frame access indexes Frame.Instance.ME by that
  /// bank's integer value.
  /// </summary>
  public class TransitionManager
  {
    public delegate void StateChangeEvent(object sender, CPLStateEventType type);
    /// <summary>
    /// Raised with CPLStateEventType.Transition after partition updates and with KeyState after
    /// keyer updates.
    /// </summary>
    public event StateChangeEvent StateChanged;
    private MEBank me;
    /// <summary>
    /// The partition each keyer is assigned to, filled from key-partition reports. A key that is
    /// missing reads as Primary.
    /// </summary>
    private Dictionary<Keyer, Partition> keyPartitions;
    /// <summary>
    /// The partition each keyer is visible on, filled from air-state reports. A key that is missing
    /// reads as Primary.
    /// </summary>
    private Dictionary<Keyer, Partition> keyVisibility;
    /// <summary>
    /// Filled from PID_MEKeyTransInProgress reports. A key that is missing reads as false.
    /// </summary>
    private Dictionary<Keyer, bool> keyCutStates;
    /// <summary>
    /// Filled from PID_MEPartitionAutoTransInProcess reports that arrive on keyer DIDs. A key that
    /// is missing reads as false.
    /// </summary>
    private Dictionary<Keyer, bool> keyTransInProgressStates;
    /// <summary>
    /// Seeded with Primary and Secondary only, so a lookup for any other Partition value, including
    /// Both, yields null.
    /// </summary>
    private Dictionary<Partition, PartitionState> partitions;

    /// <summary>
    /// Maps Key1 through Key8 one to one. Background or any other element throws, so callers must
    /// rule those out before calling.
    /// </summary>
    public static Keyer TransElementToKeyer(TransitionElement element)
    {
      switch (element)
      {
        case TransitionElement.Key1: return Keyer.Key1;
        case TransitionElement.Key2: return Keyer.Key2;
        case TransitionElement.Key3: return Keyer.Key3;
        case TransitionElement.Key4: return Keyer.Key4;
        case TransitionElement.Key5: return Keyer.Key5;
        case TransitionElement.Key6: return Keyer.Key6;
        case TransitionElement.Key7: return Keyer.Key7;
        case TransitionElement.Key8: return Keyer.Key8;
        default: throw new System.Exception("Element out of range");
      }
    }

    /// <summary>
    /// Turns a rate into the whole part, the delimiter and a two-digit frame count. The fraction is
    /// scaled by half of the enum's integer value and rounded as a decimal with the default
    /// round-to-even rule. Example with an enum value of 60: a rate of 1.5 gives 1, then 0.5 × 30 =
    /// 15, so the result is "1:15" for delimiter ":". A fraction that lands on 2.5 frames rounds to
    /// 2. SetAutoTransRate performs the reverse conversion.
    /// </summary>
    public static string FormatFrameRateString(float rate, eVideoFrameRate frameRate, string delimiter)
    {
      // A frame rate whose integer value is 999 yields an empty string instead of a number.
      if ((int)frameRate == 999)
      {
        return string.Empty;
      }
      int whole = (int)rate;
      // The halving is integer division, so an odd enum value loses its remainder; for example, 59
      // scales by 29.
      int frames = (int) System.Math.Round((decimal)((rate - whole) * ((int)frameRate / 2)));
      return whole.ToString("0") + delimiter + frames.ToString("00");
    }

    /// <summary>
    /// The key dictionaries start empty, so the getters return their defaults until the first
    /// report arrives.
    /// </summary>
    public TransitionManager(MEBank me)
    {
      this.me = me;
      keyCutStates = new Dictionary<Keyer, bool>();
      keyTransInProgressStates = new Dictionary<Keyer, bool>();
      keyPartitions = new Dictionary<Keyer, Partition>();
      keyVisibility = new Dictionary<Keyer, Partition>();
      partitions = new Dictionary<Partition, PartitionState>();
      partitions.Add(Partition.Primary, new PartitionState(Partition.Primary));
      partitions.Add(Partition.Secondary, new PartitionState(Partition.Secondary));
    }

    /// <summary>
    /// Attaches the partition handlers, then the keyer handlers, then turns on LeverArmEnable for
    /// every partition of this bank. A second call attaches each handler again, so every change
    /// would raise StateChanged twice; pair each call with Unsubscribe. An exception partway
    /// through is only logged, and any handlers already attached stay attached.
    /// </summary>
    public void Subscribe()
    {
      try
      {
        SubscribeToMEPartitionProperties();
        SubscribeToMEKeyerBusProperties();

        for (int partition = 0; partition < Frame.Instance.ME[(int)me].Partitions.Count; partition++)
        {
          Frame.Instance.ME[(int)me].Partitions[partition].LeverArmEnable.Property = true;
        }
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }
    }

    /// <summary>
    /// For each partition, routes five properties to OnMEPartitionPropertyChange. The as cast
    /// yields null for a property that is not a DeviceProperty. The += on that null then throws,
    /// and Subscribe logs the exception.
    /// </summary>
    private void SubscribeToMEPartitionProperties()
    {
      for (int partition = 0; partition < Frame.Instance.ME[(int)me].Partitions.Count; partition++)
      {
        (Frame.Instance.ME[(int)me].Partitions[partition].TransitionElements as Devices.CplParameters.DeviceProperty).PropertyChanged += this.OnMEPartitionPropertyChange;
        (Frame.Instance.ME[(int)me].Partitions[partition].TransitionType as Devices.CplParameters.DeviceProperty).PropertyChanged += this.OnMEPartitionPropertyChange;
        (Frame.Instance.ME[(int)me].Partitions[partition].LeverArm as Devices.CplParameters.DeviceProperty).PropertyChanged += this.OnMEPartitionPropertyChange;
        (Frame.Instance.ME[(int)me].Partitions[partition].AutoTransitionInProcess as Devices.CplParameters.DeviceProperty).PropertyChanged += this.OnMEPartitionPropertyChange;
        (Frame.Instance.ME[(int)me].Partitions[partition].AutoTransitionRate as Devices.CplParameters.DeviceProperty).PropertyChanged += this.OnMEPartitionPropertyChange;
      }
    }

    /// <summary>
    /// For each keyer, routes four properties to OnMEKeyerPropertyChange. A report whose PID falls
    /// outside that handler's four cases is logged there and still raises KeyState.
    /// </summary>
    private void SubscribeToMEKeyerBusProperties()
    {
      for (int key = 0; key < Frame.Instance.ME[(int)me].Keyers.Count; key++)
      {
        (Frame.Instance.ME[(int)me].Keyers[key].TransitionInProcess as Devices.CplParameters.DeviceProperty).PropertyChanged += this.OnMEKeyerPropertyChange;
        (Frame.Instance.ME[(int)me].Keyers[key].AirState as Devices.CplParameters.DeviceProperty).PropertyChanged += this.OnMEKeyerPropertyChange;
        (Frame.Instance.ME[(int)me].Keyers[key].LevelAssign as Devices.CplParameters.DeviceProperty).PropertyChanged += this.OnMEKeyerPropertyChange;
        (Frame.Instance.ME[(int)me].Keyers[key].SplitAssign as Devices.CplParameters.DeviceProperty).PropertyChanged += this.OnMEKeyerPropertyChange;
      }
    }

    /// <summary>
    /// Detaches the same four keyer properties that SubscribeToMEKeyerBusProperties attached, using
    /// the same loop over this bank's keyers.
    /// </summary>
    private void UnSubscribeToMEKeyerBusProperties()
    {
      for (int key = 0; key < Frame.Instance.ME[(int)me].Keyers.Count; key++)
      {
        (Frame.Instance.ME[(int)me].Keyers[key].TransitionInProcess as Devices.CplParameters.DeviceProperty).PropertyChanged -= this.OnMEKeyerPropertyChange;
        (Frame.Instance.ME[(int)me].Keyers[key].AirState as Devices.CplParameters.DeviceProperty).PropertyChanged -= this.OnMEKeyerPropertyChange;
        (Frame.Instance.ME[(int)me].Keyers[key].LevelAssign as Devices.CplParameters.DeviceProperty).PropertyChanged -= this.OnMEKeyerPropertyChange;
        (Frame.Instance.ME[(int)me].Keyers[key].SplitAssign as Devices.CplParameters.DeviceProperty).PropertyChanged -= this.OnMEKeyerPropertyChange;
      }
    }

    /// <summary>
    /// Detaches the same five partition properties that SubscribeToMEPartitionProperties attached.
    /// </summary>
    private void UnSubscribeToMEPartitionProperties()
    {
      for (int partition = 0; partition < Frame.Instance.ME[(int)me].Partitions.Count; partition++)
      {
        (Frame.Instance.ME[(int)me].Partitions[partition].TransitionElements as Devices.CplParameters.DeviceProperty).PropertyChanged -= this.OnMEPartitionPropertyChange;
        (Frame.Instance.ME[(int)me].Partitions[partition].TransitionType as Devices.CplParameters.DeviceProperty).PropertyChanged -= this.OnMEPartitionPropertyChange;
        (Frame.Instance.ME[(int)me].Partitions[partition].LeverArm as Devices.CplParameters.DeviceProperty).PropertyChanged -= this.OnMEPartitionPropertyChange;
        (Frame.Instance.ME[(int)me].Partitions[partition].AutoTransitionInProcess as Devices.CplParameters.DeviceProperty).PropertyChanged -= this.OnMEPartitionPropertyChange;
        (Frame.Instance.ME[(int)me].Partitions[partition].AutoTransitionRate as Devices.CplParameters.DeviceProperty).PropertyChanged -= this.OnMEPartitionPropertyChange;
      }
    }

    /// <summary>
    /// Updates the PartitionState named by bits 4–7 of the property's DID, choosing the field by
    /// PID. If that nibble is not Primary or Secondary, no partition is found and nothing is
    /// stored, yet StateChanged still fires. The event also fires after an unexpected PID is
    /// logged. Parse errors are not caught here and propagate to whatever raised PropertyChanged.
    /// </summary>
    private void OnMEPartitionPropertyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      Devices.CplParameters.DeviceProperty deviceProperty = sender as Devices.CplParameters.DeviceProperty;
      if (deviceProperty != null)
      {
        PartitionState partition = GetPartitionForDID(deviceProperty.DID);
        if (partition != null)
        {
          switch (deviceProperty.PID)
          {
            case E_PID.eTransitionElements_0:
              // The value goes through ToString and short.Parse, so non-integer text throws
              // FormatException and a value outside the short range throws OverflowException.
              partition.NextTransitionBits = short.Parse(deviceProperty.Property.ToString());
              break;
            case E_PID.eTransitionType_0:
              partition.NextTransitionType = (TransitionType)short.Parse(deviceProperty.Property.ToString());
              break;
            case E_PID.eLeverArmPosition_0:
              // The frame reports the fraction SetLeverArmPosition sends (0.5 for 50 percent).
              partition.TransitionProgress = (CplClient.Percent)(System.Convert.ToSingle(deviceProperty.Property) * 100);
              break;
            case E_PID.eAutoTransitionInProcess_0:
              // Convert.ToBoolean on a string accepts only "True" or "False" in any case; a
              // numeric text such as "1" throws.
              partition.TransitionInProgress = System.Convert.ToBoolean(deviceProperty.Property.ToString());
              break;
            case E_PID.eAutoTransitionRate_0:
              // float.Parse uses the current culture, so the value's decimal separator must match
              // that culture.
              partition.AutoTransRate = float.Parse(deviceProperty.Property.ToString());
              break;
            default:
                LogNut.LogManager.LogError("Unexpected subscription update for PID: " + deviceProperty.PID);
              break;
          }
        }

        // Raised whether or not a partition was found and whether or not the PID was handled.
        if (StateChanged != null)
        {
          StateChanged(this, CPLStateEventType.Transition);
        }
      }
    }

    /// <summary>
    /// Updates per-keyer state, taking the keyer from bits 4–7 of the DID; for example, a DID
    /// ending in 0x31 gives keyer value 3. The ME nibble is not checked, because these handlers are
    /// attached only to this bank's keyers. Each case inserts the key on its first report and
    /// overwrites it on later ones.
    /// </summary>
    private void OnMEKeyerPropertyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      Devices.CplParameters.DeviceProperty deviceProperty = sender as Devices.CplParameters.DeviceProperty;
      if (deviceProperty != null)
      {
        Keyer key = (Keyer)(((int)deviceProperty.DID & 0xf0) >> 4);
        switch (deviceProperty.PID)
        {
          // Key trans-in-progress reports feed the cut-state map, not keyTransInProgressStates.
          case E_PID.PID_MEKeyTransInProgress:
            if (keyCutStates.ContainsKey(key))
            {
              // Convert.ToBoolean on the raw object treats a numeric value as true when it is
              // non-zero. A string value must read "True" or "False".
              keyCutStates[key] = System.Convert.ToBoolean(deviceProperty.Property);
            }
            else
            {
              keyCutStates.Add(key, System.Convert.ToBoolean(deviceProperty.Property));
            }
            break;
          case E_PID.PID_MEKeyKeyPartition:
            if (keyPartitions.ContainsKey(key))
            {
              // The text is parsed with int.Parse and cast to Partition, so an integer outside the
              // enum is stored unchanged.
              keyPartitions[key] = (Partition)int.Parse(deviceProperty.Property.ToString());
            }
            else
            {
              keyPartitions.Add(key, (Partition)int.Parse(deviceProperty.Property.ToString()));
            }
            break;
          case E_PID.PID_MEKeyAirState:
            if (keyVisibility.ContainsKey(key))
            {
              keyVisibility[key] = (Partition)int.Parse(deviceProperty.Property.ToString());
            }
            else
            {
              keyVisibility.Add(key, (Partition)int.Parse(deviceProperty.Property.ToString()));
            }
            break;
          // Partition auto-transition reports that arrive on a keyer DID are stored per key in
          // keyTransInProgressStates.
          case E_PID.PID_MEPartitionAutoTransInProcess:
            if (keyTransInProgressStates.ContainsKey(key))
            {
              keyTransInProgressStates[key] = System.Convert.ToBoolean(deviceProperty.Property);
            }
            else
            {
              keyTransInProgressStates.Add(key, System.Convert.ToBoolean(deviceProperty.Property));
            }
            break;
          default:
            LogNut.LogManager.LogError("Unexpected subscription update for PID: " + deviceProperty.PID);
            break;
        }
        // Fires KeyState even after the default branch has logged an unexpected PID.
        if (StateChanged != null)
        {
          StateChanged(this, CPLStateEventType.KeyState);
        }
      }
    }

    /// <summary>
    /// Detaches the partition handlers, then the keyer handlers. LeverArmEnable, which Subscribe
    /// turned on, is left as it is.
    /// </summary>
    public void Unsubscribe()
    {
      try
      {
        UnSubscribeToMEPartitionProperties();
        UnSubscribeToMEKeyerBusProperties();
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }
    }

    /// <summary>
    /// Returns the live PartitionState object, so callers see later updates. Returns null for Both
    /// or for any value that was not seeded.
    /// </summary>
    public PartitionState GetPartition(Partition partition)
    {
      if (partitions.ContainsKey(partition))
      {
        return partitions[partition];
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Returns false until a cut-state report for the key arrives. GetKeyTransInProgress below
    /// follows the same rule for its own map.
    /// </summary>
    public bool GetKeyCutState(Keyer key)
    {
      return keyCutStates.ContainsKey(key) && keyCutStates[key];
    }

    public bool GetKeyTransInProgress(Keyer key)
    {
      return keyTransInProgressStates.ContainsKey(key) && keyTransInProgressStates[key];
    }

    /// <summary>
    /// Defaults to Primary for a key that has no partition report yet.
    /// </summary>
    public Partition GetKeyPartition(Keyer key)
    {
      if (keyPartitions.ContainsKey(key))
      {
        return keyPartitions[key];
      }
      else
      {
        return Partition.Primary;
      }
    }

    /// <summary>
    /// Defaults to Primary for a key that has no air-state report yet.
    /// </summary>
    public Partition GetKeyVisibility(Keyer key)
    {
      if (keyVisibility.ContainsKey(key))
      {
        return keyVisibility[key];
      }
      else
      {
        return Partition.Primary;
      }
    }

    /// <summary>
    /// True if the key is visible on Both, visible on the requested partition, or assigned to it.
    /// Example: a key assigned to Secondary and visible on Primary is valid for either one. A key
    /// that has never been reported is valid only for Primary, because both lookups default to
    /// Primary.
    /// </summary>
    public bool KeyValidForPartition(Keyer key, Partition partition)
    {
      Partition visibility = GetKeyVisibility(key);
      Partition keyer = GetKeyPartition(key);
      return visibility == Partition.Both || visibility == partition || keyer == partition;
    }

    /// <summary>
    /// Builds a bit mask by OR-ing the short value of each chosen element, keeping Background and
    /// any key assigned to the target partition, and writes the mask to that partition's
    /// TransitionElements. Duplicates leave the mask unchanged, and an empty list writes 0. The
    /// cached PartitionState is not touched here. Example: for {Background, Key1} with Key1 on
    /// Secondary and partition Both, Primary receives Background alone and Secondary receives
    /// Background|Key1.
    /// </summary>
    public void SetNextTransitionElements(List<TransitionElement> elements, Partition partition)
    {
      try
      {
        if (partition != Partition.Both)
        {
          short transitionBits = 0;
          foreach (TransitionElement elem in elements)
          {
            // Background always participates in a transition
            if (elem == TransitionElement.Background || GetKeyPartition(TransitionManager.TransElementToKeyer(elem)) == partition)
            {
              transitionBits |= (short)elem;
            }
          }

          // The Partition value doubles as the index into Partitions, so Primary and Secondary
          // must match their positions in that list.
          Frame.Instance.ME[(int)me].Partitions[(int)partition].TransitionElements.Property = transitionBits;
        }
        else
        {
          // Both is split into one mask per partition, each holding Background plus the keys
          // assigned to that partition; Primary is written first.
          short transitionBits = 0;
          foreach (TransitionElement elem in elements)
          {
            // Background always participates in a transition
            if (elem == TransitionElement.Background || GetKeyPartition(TransitionManager.TransElementToKeyer(elem)) == Partition.Primary)
            {
              transitionBits |= (short)elem;
            }
          }
          Frame.Instance.ME[(int)me].Partitions[(int)Partition.Primary].TransitionElements.Property = transitionBits;

          transitionBits = 0;
          foreach (TransitionElement elem in elements)
          {
            // Background always participates in a transition
            if (elem == TransitionElement.Background || GetKeyPartition(TransitionManager.TransElementToKeyer(elem)) == Partition.Secondary)
            {
              transitionBits |= (short)elem;
            }
          }
          Frame.Instance.ME[(int)me].Partitions[(int)Partition.Secondary].TransitionElements.Property = transitionBits;
        }
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }      
    }

    /// <summary>
    /// Writes the type as a short to one partition, or writes the same value to Primary and then
    /// Secondary when partition is Both.
    /// </summary>
    public void SetTransitionType(TransitionType type, Partition partition)
    {
      try
      {
        if (partition != Partition.Both)
        {
          Frame.Instance.ME[(int)me].Partitions[(int)partition].TransitionType.Property = (short)type;
        }
        else
        {
          Frame.Instance.ME[(int)me].Partitions[(int)Partition.Primary].TransitionType.Property = (short)type;
          Frame.Instance.ME[(int)me].Partitions[(int)Partition.Secondary].TransitionType.Property = (short)type;
        }
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }      
    }

    /// <summary>
    /// Converts frames to the frame's rate value by dividing by half of the enum's integer value.
    /// Example: 45 frames with an enum value of 60 gives 45 / 30 = 1.5, and FormatFrameRateString
    /// turns 1.5 back into 1 and 15.
    /// </summary>
    public void SetAutoTransRate(int frames, eVideoFrameRate rate, Partition partition)
    {
      try
      {
        // Uses the same integer halving as FormatFrameRateString, so the two conversions stay
        // consistent for odd enum values.
        int frameConversion = (int)rate / 2;
        float trueRate = (float)frames / frameConversion;

        if (partition != Partition.Both)
        {
          Frame.Instance.ME[(int)me].Partitions[(int)partition].AutoTransitionRate.Property = trueRate;
        }
        else
        {
          Frame.Instance.ME[(int)me].Partitions[(int)Partition.Primary].AutoTransitionRate.Property = trueRate;
          Frame.Instance.ME[(int)me].Partitions[(int)Partition.Secondary].AutoTransitionRate.Property = trueRate;
        }
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }
    }

    /// <summary>
    /// For Both, triggers every partition in this bank's list, not only Primary and Secondary;
    /// otherwise it triggers only the partition indexed by the Partition value.
    /// </summary>
    public void AutoTrans(Partition partition)
    {
      try
      {
        if (Partition.Both == partition)
        {
          for (int i = 0; i < Frame.Instance.ME[(int)me].Partitions.Count; i++)
          {
            Frame.Instance.ME[(int)me].Partitions[i].PerformAutoTrans();
          }
        }
        else
        {
          Frame.Instance.ME[(int)me].Partitions[(int)partition].PerformAutoTrans();
        }
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }
    }

    /// <summary>
    /// Uses the same dispatch as AutoTrans but performs a cut instead.
    /// </summary>
    public void Cut(Partition partition)
    {
      try
      {
        if (Partition.Both == partition)
        {
          for (int i = 0; i < Frame.Instance.ME[(int)me].Partitions.Count; i++)
          {
            Frame.Instance.ME[(int)me].Partitions[i].PerformCut();
          }
        }
        else
        {
        Frame.Instance.ME[(int)me].Partitions[(int)partition].PerformCut();
        }
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }      
    }

    /// <summary>
    /// Scales a percentage to a fraction, so 50 becomes 0.5. OnMEPartitionPropertyChange multiplies
    /// the reported value by 100 to get back to a percentage.
    /// </summary>
    public void SetLeverArmPosition(int percent, Partition partition)
    {
      try
      {
        float position = (percent / 100f);
        if (Partition.Both != partition)
        {
          Frame.Instance.ME[(int)me].Partitions[(int)partition].LeverArm.Property = position;
        }
        else
        {
          Frame.Instance.ME[(int)me].Partitions[(int)Partition.Primary].LeverArm.Property = position;
          Frame.Instance.ME[(int)me].Partitions[(int)Partition.Secondary].LeverArm.Property = position;
        }
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }      
    }

    public void KeyCut(Keyer key)
    {
      try
      {
        // The null-conditional chain skips the cut without a log if Instance, ME or Keyers is
        // null. An out-of-range index still throws and is logged.
        Frame.Instance?.ME?[(int)me].Keyers?[(int)key].PerformCut();
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }      
    }

    public void KeyCut(Keyer key, CutType cutType)
    {
      try
      {
        // Same as KeyCut(key), but also passes the cut kind to the keyer.
        Frame.Instance?.ME?[(int)me].Keyers?[(int)key].PerformCut(cutType);
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }      
    }

    public void KeyAuto(Keyer key)
    {
      try
      {
        // Unlike KeyCut, there are no null checks here: a missing frame or bank throws
        // NullReferenceException, which is logged.
        Frame.Instance.ME[(int)me].Keyers[(int)key].PerformAutoTrans();
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }      
    }

    public void KeyAuto(Keyer key, AutoTransType transType)
    {
      try
      {
        // Same as KeyAuto(key), but also passes the auto transition setting to the keyer.
        Frame.Instance.ME[(int)me].Keyers[(int)key].PerformAutoTrans(transType);
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }      
    }

    /// <summary>
    /// Dispatches a raw CPL report by PID to the matching Process method. Reports tagged
    /// PID_MEPartitionTransInProgress are stored as next-transition bits. Any exception is logged.
    /// </summary>
    private void sub_Receive(object sender, CplClient.EventNameEventArgs e)
    {
      try
      {
        switch (e.PID)
        {
          case E_PID.PID_MEPartitionTransInProgress:
            ProcessTransitionBits(e.DID, e.Value);
            break;
          case E_PID.PID_MEPartitionTransType:
            ProcessTransitionType(e.DID, e.Value);
            break;
          case E_PID.PID_MEPartitionTransProgress:
            ProcessTransProgress(e.DID, e.Value);
            break;
          case E_PID.PID_MEPartitionAutoTransInProcess:
            // The top byte of the DID chooses the route: 0x03 goes to the partition handler and
            // 0x08 to the keyer handler. Any other top byte is dropped without a log.
            if (((int)e.DID & 0xFF000000L) == 0x03000000L)
            {
              ProcessTransInProgress(e.DID, e.Value);
            }
            else if (((int)e.DID & 0xFF000000L) == 0x08000000L)
            {
              ProcessKeyTransInProgress(e.DID, e.Value);
            }
            break;
          case E_PID.PID_MEPartitionAutoTransRate:
            ProcessAutoTransRate(e.DID, e.Value);
            break;
          case E_PID.PID_MEKeyTransInProgress:
            ProcessKeyCutState(e.DID, e.Value);
            break;
          case E_PID.PID_MEKeyKeyPartition:
            ProcessKeyPartition(e.DID, e.Value);
            break;
          case E_PID.PID_MEKeyAirState:
            ProcessKeyVisibility(e.DID, e.Value);
            break;
          default:
            LogNut.LogManager.LogError("Unexpected subscription update for PID: " + e.PID);
            break;
        }
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }      
    }

    /// <summary>
    /// Applies the report only when the DID's low nibble names this bank, and stores the mask in
    /// the partition named by bits 4–7. For example, a DID ending in 0x12 means bank value 2 and
    /// partition value 1. Unlike OnMEPartitionPropertyChange, StateChanged fires only when a
    /// partition was found.
    /// </summary>
    private void ProcessTransitionBits(E_DID DID, object value)
    {
      try
      {
        MEBank me = (MEBank)((int)DID & 0x0f);
        if (me == this.me)
        {
          PartitionState partition = GetPartitionForDID(DID);
          if (partition != null)
          {
            partition.NextTransitionBits = short.Parse(value.ToString());

            if (StateChanged != null)
            {
              StateChanged(this, CPLStateEventType.Transition);
            }
          }
        }
        else
        {
          LogNut.LogManager.LogError("Unexpected ME bank in subscription report. Report is for: " + me + ", expected: " + this.me);
        }
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }      
    }

    /// <summary>
    /// Uses the same bank and partition checks as ProcessTransitionBits. The type is parsed with
    /// int.Parse rather than the short.Parse used by the property handler.
    /// </summary>
    private void ProcessTransitionType(E_DID DID, object value)
    {
      try
      {
        MEBank me = (MEBank)((int)DID & 0x0f);
        if (me == this.me)
        {
          PartitionState partition = GetPartitionForDID(DID);
          if (partition != null)
          {
            partition.NextTransitionType = (TransitionType)int.Parse(value.ToString());

            if (StateChanged != null)
            {
              StateChanged(this, CPLStateEventType.Transition);
            }
          }
        }
        else
        {
          LogNut.LogManager.LogError("Unexpected ME bank in subscription report. Report is for: " + me + ", expected: " + this.me);
        }
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }      
   }

    /// <summary>
    /// The value is cast straight from object, so it must already be a boxed CplClient.Percent; any
    /// other type throws InvalidCastException, which is logged. Unlike the lever-arm handler, no
    /// scaling by 100 is done here.
    /// </summary>
    private void ProcessTransProgress(E_DID DID, object value)
    {
      try
      {
        MEBank me = (MEBank)((int)DID & 0x0f);
        if (me == this.me)
        {
          PartitionState partition = GetPartitionForDID(DID);
          if (partition != null)
          {
            partition.TransitionProgress = (CplClient.Percent)value;

            if (StateChanged != null)
            {
              StateChanged(this, CPLStateEventType.Transition);
            }
          }
        }
        else
        {
          LogNut.LogManager.LogError("Unexpected ME bank in subscription report. Report is for: " + me + ", expected: " + this.me);
        }
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }      
    }

    /// <summary>
    /// bool.Parse accepts only "True" or "False", so a numeric report throws and is logged.
    /// </summary>
    private void ProcessTransInProgress(E_DID DID, object value)
    {
      try
      {
        MEBank me = (MEBank)((int)DID & 0x0f);
        if (me == this.me)
        {
          PartitionState partition = GetPartitionForDID(DID);
          if (partition != null)
          {
            partition.TransitionInProgress = bool.Parse(value.ToString());

            if (StateChanged != null)
            {
              StateChanged(this, CPLStateEventType.Transition);
            }
          }
        }
        else
        {
          LogNut.LogManager.LogError("Unexpected ME bank in subscription report. Report is for: " + me + ", expected: " + this.me);
        }
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }      
    }

    /// <summary>
    /// Takes the key from bits 4–7 of the DID, updates keyTransInProgressStates and raises
    /// KeyState. It parses the value the same way as ProcessTransInProgress.
    /// </summary>
    private void ProcessKeyTransInProgress(E_DID DID, object value)
    {
      try
      {
        MEBank me = (MEBank)((int)DID & 0x0f);
        if (me == this.me)
        {
          Keyer key = (Keyer)(((int)DID & 0xf0) >> 4);
          bool transInProgress = bool.Parse(value.ToString());
          if (keyTransInProgressStates.ContainsKey(key))
          {
            keyTransInProgressStates[key] = transInProgress;
          }
          else
          {
            keyTransInProgressStates.Add(key, transInProgress);
          }

          if (StateChanged != null)
          {
            StateChanged(this, CPLStateEventType.KeyState);
          }
        }
        else
        {
          LogNut.LogManager.LogError("Unexpected ME bank in subscription report. Report is for: " + me + ", expected: " + this.me);
        }
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }
    }

    /// <summary>
    /// float.Parse uses the current culture. A parse failure is logged and leaves the previous rate
    /// in place.
    /// </summary>
    private void ProcessAutoTransRate(E_DID DID, object value)
    {
      try
      {
        MEBank me = (MEBank)((int)DID & 0x0f);
        if (me == this.me)
        {
          PartitionState partition = GetPartitionForDID(DID);
          if (partition != null)
          {
            partition.AutoTransRate = float.Parse(value.ToString());

            if (StateChanged != null)
            {
              StateChanged(this, CPLStateEventType.Transition);
            }
          }
        }
        else
        {
          LogNut.LogManager.LogError("Unexpected ME bank in subscription report. Report is for: " + me + ", expected: " + this.me);
        }
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }      
    }

    /// <summary>
    /// Parses with int.Parse and compares to zero, so "0" is false, any other integer is true, and
    /// "True" throws. This differs from the Convert.ToBoolean used by OnMEKeyerPropertyChange.
    /// </summary>
    private void ProcessKeyCutState(E_DID DID, object value)
    {
      try
      {
        MEBank me = (MEBank)((int)DID & 0x0f);
        if (me == this.me)
        {
          Keyer key = (Keyer)(((int)DID & 0xf0) >> 4);
          bool cutState = (int.Parse(value.ToString()) != 0);
          if (keyCutStates.ContainsKey(key))
          {
            keyCutStates[key] = cutState;
          }
          else
          {
            keyCutStates.Add(key, cutState);
          }

          if (StateChanged != null)
          {
            StateChanged(this, CPLStateEventType.KeyState);
          }
        }
        else
        {
          LogNut.LogManager.LogError("Unexpected ME bank in subscription report. Report is for: " + me + ", expected: " + this.me);
        }
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }      
    }

    /// <summary>
    /// The parsed integer is cast to Partition unchanged and inserted or overwritten for the key
    /// named by bits 4–7 of the DID.
    /// </summary>
    private void ProcessKeyPartition(E_DID DID, object value)
    {
      try
      {
        MEBank me = (MEBank)((int)DID & 0x0f);
        if (me == this.me)
        {
          Keyer key = (Keyer)(((int)DID & 0xf0) >> 4);
          Partition partition = (Partition)int.Parse(value.ToString());
          if (keyPartitions.ContainsKey(key))
          {
            keyPartitions[key] = partition;
          }
          else
          {
            keyPartitions.Add(key, partition);
          }

          if (StateChanged != null)
          {
            StateChanged(this, CPLStateEventType.KeyState);
          }
        }
        else
        {
          LogNut.LogManager.LogError("Unexpected ME bank in subscription report. Report is for: " + me + ", expected: " + this.me);
        }
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }      
    }

    /// <summary>
    /// Same as ProcessKeyPartition, but fills keyVisibility, which GetKeyVisibility and
    /// KeyValidForPartition read.
    /// </summary>
    private void ProcessKeyVisibility(E_DID DID, object value)
    {
      try
      {
        MEBank me = (MEBank)((int)DID & 0x0f);
        if (me == this.me)
        {
          Keyer key = (Keyer)(((int)DID & 0xf0) >> 4);
          Partition visibility = (Partition)int.Parse(value.ToString());
          if (keyVisibility.ContainsKey(key))
          {
            keyVisibility[key] = visibility;
          }
          else
          {
            keyVisibility.Add(key, visibility);
          }

          if (StateChanged != null)
          {
            StateChanged(this, CPLStateEventType.KeyState);
          }
        }
        else
        {
          LogNut.LogManager.LogError("Unexpected ME bank in subscription report. Report is for: " + me + ", expected: " + this.me);
        }
      }
      catch (System.Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }      
    }

    /// <summary>
    /// Reads bits 4–7 of the DID as a Partition. Only the values for Primary and Secondary find a
    /// state; any other value returns null.
    /// </summary>
    private PartitionState GetPartitionForDID(E_DID DID)
    {
      Partition partition = (Partition)(((int)DID & 0xf0) >> 4);
      return GetPartition(partition);
    }
  }
}
