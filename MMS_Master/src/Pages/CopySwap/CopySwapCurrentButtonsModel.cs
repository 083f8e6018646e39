using System.Windows.Controls;

namespace MMS_Master.Pages.CopySwap
{
    /// <summary>
    ///     ViewModel for the current From and To buttons on the CopySwapBuses Page.
    /// </summary>
    public class CopySwapCurrentButtonsModel:PageModelBase
    {
        /// <summary>
        ///     Storage for <see cref="CurrAuxButton"/>.
        /// </summary>
        private CopySwapAuxModel _currAuxButton;
        /// <summary>
        ///     Storage for <see cref="CurrTabItem"/>.
        /// </summary>
        private TabItem _currTabItem;
        /// <summary>
        ///     Aux button that was most recently pressed.
        /// </summary>
        public CopySwapAuxModel CurrAuxButton {
            get { return _currAuxButton; }
            // CopySwapOperationConverter reads this as values[2] or values[6]. It is only
            // dereferenced when both tabs are Aux tabs.
            set {
                if (_currAuxButton == value) return;
                _currAuxButton = value;
                OnPropertyChanged("CurrAuxButton");
            } 
        }
        /// <summary>
        ///     TabItem that shows which bus was most recently pressed.
        /// </summary>
        public TabItem CurrTabItem
        {
            get { return _currTabItem; }
            // The converter reads only this tab's Name. Text containing "ME" or "Aux" decides
            // which same-bus check applies.
            set
            {
                if (_currTabItem == value) return;
                _currTabItem = value;
                OnPropertyChanged("CurrTabItem");
            }
        }
    }
}
