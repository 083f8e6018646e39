using System.ComponentModel;
using Devices;
using SharedEnums;

namespace MMS_Master.Pages.ME
{
    /// <summary>
    /// One background bus of the selected ME on the transition page.
    /// </summary>
    public class BackgroundModel : INotifyPropertyChanged
    {
        private IBkgd _Bkgd;

        public BackgroundModel(int index, METrans_ViewModel parent)
        {
            Index = index;
            Parent = parent;
        }

        public int Index { get; private set; }

        public METrans_ViewModel Parent { get; private set; }

        /// <summary>
        /// The background bus at Index of the selected ME.
        /// </summary>
        public IBkgd Bkgd
        {
            get { return _Bkgd; }
            private set
            {
                _Bkgd = value;
                OnPropertyChanged("Bkgd");
            }
        }

        /// <summary>
        /// Takes the background bus at Index of the given ME.
        /// </summary>
        public void UpdateValue(MixEffectBase me)
        {
            Bkgd = (Index < me.Bkgds.Count) ? me.Bkgds[Index] : null;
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
