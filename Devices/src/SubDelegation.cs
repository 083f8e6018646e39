/*
 * Carries the settings of one sub-delegation behind the ISubDelegation interface: a DID enum
 * value, three integers, six parameter-group strings, a type string and an untyped value. Each is
 * a read-write property that stores and returns its field with no validation or conversion.
 */
using EMS.Interfaces.Pages;
using SharedEnums;

namespace Devices
{
    public class SubDelegation:ISubDelegation
    {
        /// <summary>
        /// No field has an initializer, so a new instance reports the enum's zero value for DID, 0
        /// for Keyer, Background and ME, and null for every string and for TIDValue.
        /// </summary>
        SharedEnums.E_DID did;
        int keyer;
        int background;
        int me;
        string parameterGroup1;
        string parameterGroup2;
        string parameterGroup3;
        string parameterGroup4;
        string parameterGroup5;
        string parameterGroup6;
        string spopType;
        object tidValue;
        #region ISubDelegation Members

        public SharedEnums.E_DID DID
        {
            get
            {
                return did;
            }
            set
            {
                did = value;
            }
        }

        /// <summary>
        /// Any int is accepted, including negatives, so callers that need a range must check it
        /// themselves.
        /// </summary>
        public int Keyer
        {
            get
            {
                return keyer;
            }
            set
            {
                keyer = value;
            }
        }

        public int Background
        {
            get
            {
                return background;
            }
            set
            {
                background = value;
            }
        }

        public int ME
        {
            get
            {
                return me;
            }
            set
            {
                me = value;
            }
        }

        /// <summary>
        /// The six parameter-group properties are independent slots: setting one never changes
        /// another, and null or empty strings are stored as given.
        /// </summary>
        public string ParameterGroup1
        {
            get
            {
                return parameterGroup1;
            }
            set
            {
                parameterGroup1 = value;
            }
        }

        public string ParameterGroup2
        {
            get
            {
                return parameterGroup2;
            }
            set
            {
                parameterGroup2 = value;
            }
        }

        public string ParameterGroup3
        {
            get
            {
                return parameterGroup3;
            }
            set
            {
                parameterGroup3 = value;
            }
        }

        public string ParameterGroup4
        {
            get
            {
                return parameterGroup4;
            }
            set
            {
                parameterGroup4 = value;
            }
        }

        public string ParameterGroup5
        {
            get
            {
                return parameterGroup5;
            }
            set
            {
                parameterGroup5 = value;
            }
        }

        public string ParameterGroup6
        {
            get
            {
                return parameterGroup6;
            }
            set
            {
                parameterGroup6 = value;
            }
        }
        /// <summary>
        /// This string is stored apart from POPDelegation's POPType enum, and nothing here keeps
        /// the two in step.
        /// </summary>
        public string SpopType
        {
            get
            {
                return spopType;
            }
            set
            {
                spopType = value;
            }
        }
        /// <summary>
        /// Typed as object, so any value can be stored; a value type is boxed on set, and readers
        /// must cast it back to the type the writer used.
        /// </summary>
        public object TIDValue
        {
            get
            {
                return tidValue;
            }
            set
            {
                tidValue = value;
            }
        }

        #endregion
    }
}
