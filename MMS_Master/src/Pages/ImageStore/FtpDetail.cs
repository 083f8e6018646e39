/*
 * Describes one image transfer between a source directory and a destination directory, identified
 * by a numeric image ID. It builds the full file paths of the image and of its audio companion.
 * File names are the ID padded to four digits plus an extension that ImageStore_Library works out
 * for that ID in each directory, so source and destination extensions are looked up separately.
 * When the destination is a temporary path, OrigDestination reports the final target instead.
 * DownloadFail is the only flag callers can change after construction.
 */
using System;
using SharedEnums;


namespace MMS_Master.Pages.ImageStore
{
    public class FtpDetail
    {
        private string _origDestination;

        public bool DownloadFail { get; set; }
       
        public bool IsSourceTempPath { get; private set; }

        public bool IsDestinationTempPath { get; private set; }

        public UInt32 ImageID { get; private set; }

        public eImageComponents ImageComponents { get; private set; }

        private string Source { get; set; }

        public string ImageSourceFull
        {
            get
            {                
                string extension = ImageStore_Library.DetermineImageIdExt(Source, this.ImageID);
                // Source paths use "//" as the separator. ImageID 12 becomes "0012", while IDs
                // above 9999 keep all their digits.
                string retStr = string.Format("{0}//{1}{2}", this.Source, this.ImageID.ToString("0000"), extension);
                // Collapses a backslash left at the end of Source: "dir\" plus "//0012" would read
                // "dir\//0012" and becomes "dir//0012".
                retStr = retStr.Replace("\\//", "//");
                return retStr;
            }
        }

        public string AudioSourceFull
        {
            get
            {                
                string extension = ImageStore_Library.DetermineImageIdExt(Source, this.ImageID);
                // The audio file shares the image's number and takes the extension that
                // GetAssociatedAudioExt pairs with the image extension.
                string audioExtension = ImageStore_Library.GetAssociatedAudioExt(extension);
                string retStr = string.Format("{0}//{1}{2}", this.Source, this.ImageID.ToString("0000"), audioExtension);
                retStr = retStr.Replace("\\//", "//");
                return retStr;
            }
        }

        public string Destination { get; private set; }

        public string ImageDestinationFull
        {
            get
            {
                string extension = ImageStore_Library.DetermineImageIdExt(Destination, this.ImageID);
                string retStr = string.Format("{0}\\{1}{2}", this.Destination, this.ImageID.ToString("0000"), extension);
                // Every doubled backslash in the result becomes one, such as the pair formed when
                // Destination already ends in a backslash.
                retStr = retStr.Replace("\\\\", "\\");
                return retStr;
            }
        }

        public string AudioDestinationFull
        {
            get
            {
                string extension = ImageStore_Library.DetermineImageIdExt(Destination, this.ImageID);
                string audioExtension = ImageStore_Library.GetAssociatedAudioExt(extension);
                string retStr = string.Format("{0}\\{1}{2}", this.Destination, this.ImageID.ToString("0000"), audioExtension);
                retStr = retStr.Replace("\\\\", "\\");
                return retStr;
            }
        }

        public string OrigDestination
        {
            get
            {
                // Without a temporary destination, the stored original is ignored and Destination
                // itself is reported.
                return this.IsDestinationTempPath ? this._origDestination : this.Destination;
            }
            private set
            {
                this._origDestination = value;
            }
        }

        public bool HasAudio
        {
            get
            {
                bool retVal = false;
                // Only the three component sets listed first count as having audio; every other
                // value gives false.
                switch (this.ImageComponents)
                {
                    case eImageComponents.Video_Audio:
                    case eImageComponents.KFill_AudioAlpha:
                    case eImageComponents.KFill_AudioFillKey:
                        retVal = true;
                        break;

                    case eImageComponents.Video_Alpha:
                    case eImageComponents.Video_Key:
                    default:
                        break; // audio not present : retVal = false
                }

                return retVal;
            }
        }

        public int NumAudioChsInStream
        {
            get
            {
                // This is 0 in this class, whatever ImageComponents holds.
                return 0;
            }
        }

        public FtpDetail(UInt32 imageID, eImageComponents imageComponents, bool isSourceTempPath,
                         string sourceDirectoryPath, bool isDestinationTempPath, string destination, string origDestination)
        {
            this.DownloadFail = false;
            this.ImageID = imageID;
            this.ImageComponents = imageComponents;
            this.Source = sourceDirectoryPath;
            this.Destination = destination;
            this.OrigDestination = origDestination;
            this.IsDestinationTempPath = isDestinationTempPath;
            this.IsSourceTempPath = isSourceTempPath;
        }
    }
}
