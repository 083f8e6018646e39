/*
 * Wraps one panel device value so it can be bound through INotifyPropertyChanged and used as an
 * IProperty. Writing Property does not store anything. It runs the linked PanelDeviceFunction with
 * a Parameter named by valueName that carries the written value. The cached state changes only
 * when SetProperty is called, which then raises PropertyChanged. The constructors either build the
 * function from an id and preset parameters or keep a function passed in.
 */
using System;
using System.ComponentModel;

using CplClient;
using EMS.Interfaces;
using System.Xml.Schema;
using System.Windows;

using System.Windows.Threading;


using Devices.CPLClientDotNet;
using SharedEnums;

namespace Devices
{
    public class PanelDeviceProperty : INotifyPropertyChanged, IProperty
    {
        private string sID;
        private PanelDeviceFunction function;
        private string valueName;
        private object stateValue;

        public PanelDeviceFunction Function
        {
            get { return function; }
            set { function = value; }
        }
        public string ValueName
        {
            get { return valueName; }
            set { valueName = value; }
        }
        public string SID
        {
            get { return sID; }
            set { sID = value; }
        }

		/// <summary>
		/// Allows the set to send the SetFunction
		/// </summary>
		public object Property
		{
			get { return stateValue; }
			// The written value never reaches stateValue, so reading Property straight after a
			// write still returns the previous state until SetProperty is called.
			set
			{
                // Function can be null if it was assigned null or passed as null to the
                // four-argument constructor; the string-only constructors always create a
                // function.
                if (function != null)
                {
                    function.Execute(new Parameter(valueName, value));
                }
			}
		}

		/// <summary>
		/// The notification name "Property" must match the public property name or bindings will
		/// not refresh.
		/// </summary>
		internal void SetProperty(object value)
		{
			stateValue = value;
			OnPropertyChanged("Property");
		}

        /// <summary>
        /// Chains with null fid, valuename and presets, so a PanelDeviceFunction is still
        /// constructed and the null guard in Property does not skip the call.
        /// </summary>
        public PanelDeviceProperty(string sid)
            : this(sid, null, null, null)
        {
        }

       public PanelDeviceProperty(string sid, string fid, string valuename)
           : this(sid,fid,valuename,null)
        {
        }
       public PanelDeviceProperty(string sid, string fid, string valuename, Parameter[] presetparameters)
        {
            sID = sid;
            valueName = valuename;
            function = new PanelDeviceFunction(fid, presetparameters);
        }
       public PanelDeviceProperty(string sid, PanelDeviceFunction func, string valuename)
       {
           sID = sid;
           valueName = valuename;
           // The reference itself is stored, so Execute runs on the caller's instance.
           function = func;
       }
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local first means a handler removed by another thread
            // between the check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #region IProperty Members

        /// <summary>
        /// NOT IMPLEMENTED - DO NOT CALL
        /// </summary>
        public string Name
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// NOT IMPLEMENTED - DO NOT CALL
        /// </summary>
        public E_PID PID
        {
            // This member returns P_NONE instead of throwing, so reading PID is the one member in
            // this region that can be called.
            get { return E_PID.P_NONE; }
        }

        /// <summary>
        /// NOT IMPLEMENTED - DO NOT CALL
        /// </summary>
        public E_DID DID
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// NOT IMPLEMENTED - DO NOT CALL
        /// </summary>
        public E_Cpl2SetType SetType
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// NOT IMPLEMENTED - DO NOT CALL
        /// </summary>
        public void Reset(E_SubscribeFlags flag)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// NOT IMPLEMENTED - DO NOT CALL
        /// </summary>
        public void SetDefaultProperty(Type type)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
