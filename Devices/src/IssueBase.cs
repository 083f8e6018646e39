using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CplClient;
using LogNut;
using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Base class that handles subscribing, unsubscribing and keeping an observable collection of objects.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class IssueBase<T>
    {
        #region Private Variables

        protected E_SubscribeFlags flag;
        protected CPLSubscription issueSub;
        protected ObservableCollection<T> itemList;
        protected Dictionary<E_DID, T> dictionary;
       

        #endregion
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public IssueBase()
        {
            // A failure here is only logged, so the object can still be built with issueSub,
            // itemList or dictionary left null and later calls will fail on them.
            try
            {
                // Create the subscription
                issueSub = CPLProvider.Instance.CreateSubscription();
                itemList = new ObservableCollection<T>();
                dictionary = new Dictionary<E_DID, T>();

                // Subscribe to changes in the surface switcher type
                ((INotifyPropertyChanged)Frame.Instance.Surface_Global.WhatSuiteAmI).PropertyChanged += OnWhatSuiteAmIPropertyChanged;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Property accessor to  SuiteSwitcherTypes for the current surface.
        /// </summary>
        public SuiteIDType CurrentSuite
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the protected flag field, which the Subscribe parameter of the same name does
        /// not set.
        /// </summary>
        public E_SubscribeFlags Flags
        {
            get
            {
                return flag;
            }
        }
        
       
        public Dictionary<E_DID, T> DictionaryList
        {
            get { return dictionary; }
            set { dictionary = value; }
        }
        #endregion

        #region Methods and Functions
        /// <summary>
        /// Virtual Method to Subscribe.  Classes that extend may override this method.
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="did"></param>
        /// <param name="flag"></param>
        public virtual void Subscribe(E_PID pid, E_DID did, E_SubscribeFlags flag)
        {
            try
            {
                // Each call adds to the same issueSub created in the constructor, so all
                // subscriptions of this instance are released together by Unsubscribe.
                issueSub.Subscribe(pid, did, flag);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Virtual method to Unsubscribe.  Classes that extend may override this method.
        /// </summary>
        public virtual void Unsubscribe()
        {
            try
            {
                // Drops every subscription made through this one shared object, not just a single
                // pid/did pair; a failure is logged and not rethrown.
                issueSub.Unsubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Event handler.  This method handles the PropertyChanged event raised from the control surface 
        /// when the suite id is read from a controller. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnWhatSuiteAmIPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // CurrentSuite keeps its previous value when the surface or its suite property is
                // null.
                if (Frame.Instance.Surface_Global != null && Frame.Instance.Surface_Global.WhatSuiteAmI.Property != null)
                {
                    // Converts the raw suite value through int into SuiteIDType; a value with no
                    // matching enum member is still stored, as Enum.ToObject does not validate.
                    CurrentSuite = (SuiteIDType)Enum.ToObject(typeof(SuiteIDType), (int)Frame.Instance.Surface_Global.WhatSuiteAmI.Property);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // Unlike the other handlers this one rethrows after logging, so the exception
                // reaches whoever raised PropertyChanged.
                throw;
            }
        }

        #endregion
    }
}
