/*
 * Keeps a bit mask in TotalValue that a dialog builds by toggling entries from Selection, a list
 * built on first read that pairs labels with single-bit values. SelectionCmd runs
 * ExecuteSelectionCmd with the command parameter, which adds or removes that value in TotalValue.
 * The TotalValue setter notifies bindings only when the number actually changes. DID and PID are
 * plain strings that raise notices, and NumberOfKeyer reads the keyer count from the frame's
 * resource model on every get.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using CsLib;

namespace MMS_Master.CustomControls
{
    public class Macro_TransitionElements_Dialog_Box_ViewModel : INotifyPropertyChanged
    {
        public int TotalValue
        {
            get { return _TotalValue; }
            set
            {
                if (_TotalValue == value)
                    return;

                _TotalValue = value;
                OnPropertyChanged("TotalValue");
            }
        }

        private int _TotalValue = 0;

        public string DID
        {
            get { return _DID; }
            set
            {
                if (_DID == value)
                    return;

                _DID = value;
                OnPropertyChanged("DID");
            }
        }
        private string _DID = string.Empty;

        public string PID
        {
            get { return _PID; }
            set
            {
                if (_PID == value)
                    return;

                _PID = value;
                OnPropertyChanged("PID");
            }
        }
        private string _PID = string.Empty;

        public List<SelectionPair> _Selection;
        public List<SelectionPair> Selection
        {
            get
            {
                if (_Selection == null)
                {
                    // Each Value is a distinct power of two (bits 0 to 5 and 7 to 10, with 64 not
                    // offered), so every subset sums to a unique TotalValue. The list is made once
                    // and the same instance is returned afterwards.
                    _Selection = new List<SelectionPair>()
                    {
                        new SelectionPair("Key 1", 2),     //1 bin
	                    new SelectionPair("Key 2", 4),     //2 bin
	                    new SelectionPair("Key 3", 8),     //3 bin
	                    new SelectionPair("Key 4", 16),    //4 bin
	                    new SelectionPair("Key 5", 128),   //7 bin
	                    new SelectionPair("Key 6", 256),   //8 bin
	                    new SelectionPair("Key 7", 512),   //9 bin
	                    new SelectionPair("Key 8", 1024),  //10 bin
	                    new SelectionPair("Background", 1),//0 bin
	                    new SelectionPair("Priority",32),  //5 bin
                     };
                }
                return _Selection;
            }
        }
        
        public int NumberOfKeyer
        {
            get
            {
                // This value is read fresh on each get and raises no change notice, so bindings
                // see a new count only when they re-read it.
                return SystemResources.Frame.ResourceModel.NumberOfMEKeyer;
            }
        }

        public class SelectionPair
        {
            public string Display { get; private set; }
            public int Value { get; private set; }

            public SelectionPair(string display, int value)
            {
                Display = display;
                Value = value;
            }
        }

        #region Propertychanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #region ICommand

        private ICommand _SelectionCmd;
        public ICommand SelectionCmd
        {
            get
            {
                if (_SelectionCmd == null)
                    _SelectionCmd = new RelayCommand(ExecuteSelectionCmd);
                return _SelectionCmd;
            }
        }

        private void ExecuteSelectionCmd(object o)
        {
            // A null parameter converts to 0, which makes the test below true and subtracts 0,
            // leaving TotalValue unchanged.
            int i = Convert.ToInt32(o);

            // The test is true only when every bit of i is already set. For single-bit values this
            // is a toggle: with TotalValue 6 and i 4, 6 & 4 is 4, so 4 is removed and TotalValue
            // becomes 2. With i 8 the bit is clear, so 8 is added and TotalValue becomes 14.
            bool gotBit = (TotalValue & i) == i;

            if (gotBit)
                TotalValue -= i;
            else
                TotalValue += i;
        }
        #endregion
    }
}
