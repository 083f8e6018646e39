/*
 * Describes one named device parameter: an untyped object value identified by PID and DID, a
 * settable set type, and change notification through INotifyPropertyChanged.
 */
using System;
using System.ComponentModel;
using SharedEnums;

namespace Devices
{
    public interface IProperty : INotifyPropertyChanged
    {
        string Name { get; }
        object Property { get; set; }
        E_PID PID { get; }
        E_DID DID { get; }
        E_Cpl2SetType SetType { get; set; }
 
        void SetDefaultProperty(Type type);
    }
}
