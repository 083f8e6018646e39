using System.ComponentModel;
using Devices;

namespace MMS_Master.Pages.CopySwap
{
    /// <summary>
    /// The source and destination of a keyer copy or swap: each an ME and a keyer of it.
    /// </summary>
    public class CopySwapKeyerModel
    {
        public CopySwapKeyerModel()
        {
            Source = new KeyerSide();
            Dest = new KeyerSide();
        }

        public KeyerSide Source { get; private set; }

        public KeyerSide Dest { get; private set; }

        /// <summary>
        /// One side of a keyer copy or swap.
        /// </summary>
        public class KeyerSide : INotifyPropertyChanged
        {
            private MixEffectBase masterME;
            private KeyerBase masterKeyer;

            public MixEffectBase MasterME
            {
                get { return masterME; }
                set
                {
                    masterME = value;
                    OnPropertyChanged("MasterME");
                }
            }

            public KeyerBase MasterKeyer
            {
                get { return masterKeyer; }
                set
                {
                    masterKeyer = value;
                    OnPropertyChanged("MasterKeyer");
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
            private void OnPropertyChanged(string name)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
                }
            }
        }
    }
}
