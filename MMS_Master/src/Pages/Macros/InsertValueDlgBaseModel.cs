/*
 * Base view model for value-insert dialogs, holding PID, DID, description and value strings that
 * each raise PropertyChanged on every assignment, even when the value is unchanged. Its static
 * helpers read a description or a default value from a component by exact runtime type; types that
 * do not match give an empty string.
 */
using System;
using System.ComponentModel;
using Devices;

namespace MMS_Master.Pages.Macros
{
    public class InsertValueDlgBaseModel : INotifyPropertyChanged
    {
        #region Private Properties
        private string pid;
        private string did;
        private string description;
        private string _value;
        #endregion

        #region Constructor 
        /// <summary>
        /// Protected, so only derived dialog models create instances; the empty try block does no
        /// work.
        /// </summary>
        protected InsertValueDlgBaseModel()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Raises a change on every set without an equality check, unlike the selection flags of
        /// the Gui wrappers.
        /// </summary>
        public string PID
        {
            get
            {
                return pid;
            }
            set
            {
                pid = value;
                OnPropertyChanged("PID");
            }
        }

        public string DID
        {
            get
            {
                return did;
            }
            set
            {
                did = value;
                OnPropertyChanged("DID");
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
                OnPropertyChanged("Description");
            }
        }

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                OnPropertyChanged("Value");
            }
        }

        #endregion Public Properties

        #region Public Methods
        public static string GetDescriptionFromIComponent(IComponent component)
        {
            // The type test is exact, so subclasses of PidInfo or EidInfo fall through to the
            // empty string; a null component throws NullReferenceException at GetType.
            if (component.GetType() == typeof(PidInfo))
            {
                return ((PidInfo)component).Description;
            }
            else if (component.GetType() == typeof(EidInfo))
            {
                return ((EidInfo)component).Description;
            }

            return "";
        }

        public static string GetDefaultValueFromIComponent(IComponent component)
        {
            // Only a PidInfo carries a default value; EidInfo and other components give an empty
            // string.
            if (component.GetType() == typeof(PidInfo))
            {
                return ((PidInfo)component).DefaultValue;
            }

            return "";
        }

        public static string GetDefaultValueFromIComponent(IComponent component, E_CPLDataType dataType)
        {
            if (component.GetType() == typeof(PidInfo))
            {
                PidInfo info = (PidInfo)component;

                string defaultValue = info.DefaultValue;

                // Percent types are scaled by 100 before formatting; for example, a default of
                // "0.25" becomes 25 and then "25". Convert.ToSingle uses the current culture and
                // throws FormatException for non-numeric text.
                if (dataType == E_CPLDataType.ePercent
                    || dataType == E_CPLDataType.eSPercent)
                {
                    float value = Convert.ToSingle(defaultValue);

                    value = value * 100;

                    defaultValue = Convert.ToString(value);
                }

                // Final display formatting is delegated to the integer dialog model for the given
                // data type.
                return CustomControls.InsertIntDialogBoxModel.GetInputValueForDisplay(dataType, defaultValue);
            }

            return "";
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion //INotifyPropertyChanged Members
    }
}
