/*
 * Keeps one shared model of network shares: ShareDriveList re-reads UNCConverter's list on every
 * get, while MenuShareDriveList holds only shares made by AddShare. AddShare, DeleteShare and
 * DeleteAllShare change shares through ShareManager and then update that second list to match.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace MMS_Master
{
    public class ShareManagerModel : INotifyPropertyChanged
    {
        private static ShareManagerModel instance;
        /// <summary>
        /// Built lazily on first access and then returned on every later access, so all callers
        /// share one menu list.
        /// </summary>
        public static ShareManagerModel Instance
        {
            get
            {
                if (instance == null)
                    instance = new ShareManagerModel();

                return instance;
            }
        }

        private List<ShareDrive> shareDriveList = new List<ShareDrive>();
        public List<ShareDrive> ShareDriveList
        {
            get
            {
                // The cached field is overwritten from UNCConverter on each read, so callers
                // always get the converter's current list.
                shareDriveList = UNCConverter.ShareDriveList;
                return shareDriveList; 
            }
        }

        private List<ShareDrive> menuShareDriveList = new List<ShareDrive>();
        public List<ShareDrive> MenuShareDriveList 
        { 
            get
            {
                return menuShareDriveList;
            }
        }
      
        public void DeleteAllShare()
        {
            // Each share is deleted through ShareManager before the list is cleared, because
            // removing items inside this foreach would break the enumeration.
            foreach (ShareDrive share in menuShareDriveList)
            {
                ShareManager.DeleteShare(string.Empty, share.ShareName);
            }
            menuShareDriveList.Clear();
        }

        public void DeleteShare(ShareDrive share)
        {
            ShareManager.DeleteShare(string.Empty, share.ShareName);
            menuShareDriveList.Remove(share);
        }

        public void AddShare(string server, string path, string shareName, string shareDesc)
        {
            menuShareDriveList.Add(ShareManager.CreateShare(server, path, shareName, shareDesc));
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so a subscriber leaving between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
