using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using SharedEnums;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    /// <summary>
    /// Frame video mode, SFP label, board chooser visibilities and small helpers of the IP page.
    /// </summary>
    public partial class VideoIPControlVM
    {
        private eFrameVideoMode videoMode;

        /// <summary>
        /// Set false when the configuration export could not write its files.
        /// </summary>
        private bool success = true;

        public eFrameVideoMode VideoMode
        {
            get { return videoMode; }
            set
            {
                if (videoMode == value) return;
                videoMode = value;
                OnPropertyChanged("VideoMode");
            }
        }

        /// <summary>
        /// SFP or QSFP, after the kind of port the selected board has.
        /// </summary>
        public string SFPLabel
        {
            get { return sfpLabel; }
            set
            {
                if (sfpLabel == value) return;
                sfpLabel = value;
                OnPropertyChanged("SFPLabel");
            }
        }

        public Visibility IsBoardSFPSpeed25G100GChooserVisible
        {
            get { return isBoardSFPSpeed25G100GChooserVisible; }
            set
            {
                if (isBoardSFPSpeed25G100GChooserVisible == value) return;
                isBoardSFPSpeed25G100GChooserVisible = value;
                OnPropertyChanged("IsBoardSFPSpeed25G100GChooserVisible");
            }
        }

        public Visibility IsBoardVideoInputStreamFormatChooserVisible
        {
            get { return isBoardVideoInputStreamFormatChooserVisible; }
            set
            {
                if (isBoardVideoInputStreamFormatChooserVisible == value) return;
                isBoardVideoInputStreamFormatChooserVisible = value;
                OnPropertyChanged("IsBoardVideoInputStreamFormatChooserVisible");
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// An error message stays up as long as the range errors do (10 s), a warning 5 s.
        /// </summary>
        private void DisplayWindowMsg(string message, eMessageType messageType)
        {
            DisplayWindowMsg(message, messageType == eMessageType.Error ? 10 : 5);
        }

        private static void PanelDelay(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        private void EraseMessageBoxString()
        {
            MMS_Window_Model.GetInstance().StaticMessage = string.Empty;
        }

        /// <summary>
        /// A TICO stream keeps its mode on the first row of its group of four.
        /// </summary>
        private bool CheckIfTICO(int listNum, int systemIndex)
        {
            int groupStart = systemIndex - systemIndex % 4;
            if (groupStart < 0 || groupStart >= ListOfIPLists[listNum].Count) return false;
            string mode = ListOfIPLists[listNum][groupStart].Mode;
            return mode != null && IsModeTICO(mode);
        }

        /// <summary>
        /// Shows the TICO group brackets on the four rows of the group holding systemIndex in the
        /// mode row list (top, upper centre, lower centre, bottom) and brings the two option rows
        /// of the same direction (2 and 4 for list 0, 3 and 5 otherwise) in step.
        /// </summary>
        private void UpdateTICOBrackets(string modeText, int systemIndex, int listNum)
        {
            int groupStart = systemIndex - systemIndex % 4;
            bool isTico = modeText != null && IsModeTICO(modeText);
            int bcRow = (listNum == 0 ? 2 : 3);
            int spRow = (listNum == 0 ? 4 : 5);

            for (int i = groupStart; i < groupStart + 4 && i < ListOfIPLists[listNum].Count; i++)
            {
                ListOfIPLists[listNum][i].IsTopBracketVisible = isTico && (i % 4 == 0);
                ListOfIPLists[listNum][i].IsUpperCenterBracketVisible = isTico && (i % 4 == 1);
                ListOfIPLists[listNum][i].IsLowerCenterBracketVisible = isTico && (i % 4 == 2);
                ListOfIPLists[listNum][i].IsBottomBracketVisible = isTico && (i % 4 == 3);

                if (i < ListOfIPLists[bcRow].Count) CheckTICOBrackets(bcRow, i, 0);
                if (i < ListOfIPLists[spRow].Count) CheckTICOBrackets(spRow, i, 0);
            }
        }

        /// <summary>
        /// A quad-link frame video mode carries each picture as four streams; every other mode
        /// as one.
        /// </summary>
        private static bool IsSingleStream(eFrameVideoMode frameVideoMode)
        {
            return !isQuadLinkFrameVideoMode(frameVideoMode);
        }

        /// <summary>
        /// The channel count an audio mode names: mono 1, stereo 2, "_Nch" or a trailing "_N"
        /// N; 0 for modes that name none.
        /// </summary>
        private static int getNumberOfChannels(eIpAudioMode audioMode)
        {
            // A mode has several names; the first-commit one (kL...) ends in its channel count.
            string name = (Enum.GetNames(typeof(eIpAudioMode)).FirstOrDefault(n => n.StartsWith("kL") && Enum.Parse(typeof(eIpAudioMode), n).Equals(audioMode)) ?? audioMode.ToString()).ToLowerInvariant();
            if (name.EndsWith("_mono")) return 1;
            if (name.EndsWith("_stereo")) return 2;
            Match match = Regex.Match(name, @"_(\d+)(ch)?$");
            return match.Success ? int.Parse(match.Groups[1].Value) : 0;
        }

        private static DocumentFormat.OpenXml.Spreadsheet.Stylesheet CreateStyleSheet()
        {
            return IPConfigSheetStyle.Create();
        }
    }
}
