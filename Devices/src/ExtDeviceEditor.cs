/*
 * Exposes an editor over external device state: four per-suite name devices, one status device and
 * one peripheral setup device, all built in the constructor. The editor and each nested device
 * subscribe to change events of the global WhatSuiteAmI property. When it changes, the editor
 * re-reads the suite and raises PropertyChanged for DeviceName and Status, so bound views fetch
 * the name device for the current suite. Exceptions in the constructors and the handler are logged
 * and not rethrown.
 */
using System;
using SharedEnums;
using System.ComponentModel;
using Devices.CplParameters;
using EMS.Interfaces;
using Devices;
using LogNut;

namespace Devices
{
  public class ExtDeviceEditor : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Copies the event to a local before the null check, so a handler removed between the check
    /// and the call cannot cause a null invocation.
    /// </summary>
    protected void OnPropertyChanged(string name)
    {
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(name));
      }
    }

    /// <summary>
    /// Holds one name device per suite; the constructor fills indexes 0 to 3.
    /// </summary>
    private devName[] myName = new devName[4];
    public devName DeviceName 
    {
      get
      {
        // Indexed by the current suite, so the suite value must be 0 to 3 or this throws. The
        // suite is read at construction and updated on each suite change.
        return myName[(int)suite];
      }
    }

    private devStatus myStatus; 
    public devStatus Status
    {
      get
      {
        return myStatus;
      }
    }

    public sealed class devName : DeviceBase
    {
      /// <summary>
      /// Each instance gets its own device ID, offset from the generic device ID in steps of 16;
      /// for example, instance 2 maps to the generic ID plus 32.
      /// </summary>
      public devName(string Name, int instance)
        :
        base(Name, (E_DID)((int)E_DID.eDid_Device_Generic + (instance * 16)), true)
      {
        // If subscribing throws, the exception is logged and the device is still constructed,
        // without suite-change updates.
        try
        {
          (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged +=
           new PropertyChangedEventHandler(this.OnWhatSuiteAmIPropertyChanged);
        }
        catch (Exception ex)
        {
          LogManager.LogException(ex);
        }
      }

      public IProperty DeviceName
      {
        get
        {
          return this.State[E_PID.ePid_Device_Name];
        }
      }

    }

    public sealed class devStatus: DeviceBase
    {
      /// <summary>
      /// The status device ID comes from CPLHelper encoding a protocol type, not from an instance
      /// offset.
      /// </summary>
      public devStatus(string Name)
        :
        base(Name, CPLHelper.EncodeDIDProtocol((ProtocolType)2), true)
      {
        try
        {
          (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged +=
           new PropertyChangedEventHandler(this.OnWhatSuiteAmIPropertyChanged);
        }
        catch (Exception ex)
        {
          LogManager.LogException(ex);
        }
      }
      public IProperty DeviceStatus
      {
        get
        {
          return this.State[(E_PID)4570];
        }
      }

    }


    private peripheralSetupEditor peripheralSetupEditorIfOn;
    /// <summary>
    /// The devices are created before the editor subscribes and reads the suite; if any step
    /// throws, the later steps are skipped.
    /// </summary>
    public ExtDeviceEditor(string Name)
    {
      try
      {
        for (int x = 0; x < myName.Length; x++)
        {
          myName[x] = new devName(Name + "_Name" + x, x);
        }

        myStatus = new ExtDeviceEditor.devStatus(Name + "_Status");
        
        // Only instance 0 is created, so its ID equals the generic peripheral setup ID.
        peripheralSetupEditorIfOn = new peripheralSetupEditor(Name + "_PeriSetupEditor" + 0, 0);

        (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(dp_PropertyChanged);
        suite = (SuiteIDType)Frame.Instance.Surface_Global.WhatSuiteAmI.Property;
      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
      }
    }
    private void dp_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      try
      {
        suite = (SuiteIDType)Frame.Instance.Surface_Global.WhatSuiteAmI.Property;
        // Both names are raised on every suite change, although only the DeviceName getter reads
        // the suite.
        OnPropertyChanged("DeviceName");
        OnPropertyChanged("Status");
      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
      }
    }
    /// <summary>
    /// Keeps its default of 0 if the constructor's read fails.
    /// </summary>
    private SuiteIDType suite;

    public sealed class peripheralSetupEditor : DeviceBase
    {
      /// <summary>
      /// Uses the same 16-step ID offset scheme as devName, starting from the peripheral setup base
      /// ID.
      /// </summary>
      public peripheralSetupEditor(string Name, int instance)
        :
        base(Name, (E_DID)((int)E_DID.ePeripheralSetup_Device_Generic + (instance * 16)), true)
      {
        try
        {
          (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged +=
           new PropertyChangedEventHandler(this.OnWhatSuiteAmIPropertyChanged);
        }
        catch (Exception ex)
        {
          LogManager.LogException(ex);
        }
      }

      public IProperty PeripheralSetupEditorIfOn
      {
        get
        {
          return this.State[E_PID.ePid_ControlSubType];
        }
      }

    }
    /// <summary>
    /// Returns null if the constructor threw before creating this device.
    /// </summary>
    public peripheralSetupEditor PeripheralSetupEditorIfOn
    {
      get
      {
        return this.peripheralSetupEditorIfOn;
      }
    }


  }
}
