/*
 * Holds one scaler channel's values for the configuration pages to bind to. Each of the four
 * setters stores a new value and raises a change notification under the property's own name only
 * when the value differs, so writing back an unchanged reading notifies nothing.
 */
namespace MMS_Master.Models.EngSetup
{
    /// <summary>
    /// One scaler channel of the modular IO configuration pages: an IO entry with its channel
    /// number, the video standard seen on its input and the board mode.
    /// </summary>
    public class ModIOConfigModel : IOConfigModel
    {
        private int _channel;
        /// <summary>
        /// Both names start empty rather than null, so a binding shows a blank until a value is
        /// set.
        /// </summary>
        private string _inVideoStd = string.Empty;
        private string _boardModeName = string.Empty;
        private int _boardMode;

        /// <summary>
        /// The index goes only to the base IO entry; channel and board mode start at 0 until set.
        /// </summary>
        public ModIOConfigModel(int index) : base(index)
        {
        }

        public int Channel
        {
            get { return _channel; }
            set
            {
                if (_channel != value)
                {
                    _channel = value;
                    OnPropertyChanged("Channel");
                }
            }
        }

        public string InVideoStd
        {
            get { return _inVideoStd; }
            set
            {
                if (_inVideoStd != value)
                {
                    _inVideoStd = value;
                    OnPropertyChanged("InVideoStd");
                }
            }
        }

        public string BoardModeName
        {
            get { return _boardModeName; }
            set
            {
                if (_boardModeName != value)
                {
                    _boardModeName = value;
                    OnPropertyChanged("BoardModeName");
                }
            }
        }

        public int BoardMode
        {
            get { return _boardMode; }
            set
            {
                if (_boardMode != value)
                {
                    _boardMode = value;
                    OnPropertyChanged("BoardMode");
                }
            }
        }
    }
}
