/*
 * Holds one clip thumbnail in the image store list, fetches its bitmap in the background and
 * tracks whether it is the selected clip. Setting ThumbnailUrl clears IsThumbnailUpdated and
 * queues GetThumbnail on the thread pool. GetThumbnail replaces any live download manager with a
 * new one for the parsed URL. The completion handler stores the bitmap, copies it to every output
 * showing the same image ID and then disposes the manager. The constructor subscribes to the
 * parent's PropertyChanged so IsChecked follows the parent's ClipID; Dispose detaches that handler
 * and ResubscribePropertyChanged adds it again.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Threading;
using UIShared.UIResources;
using SharedEnums;

namespace MMS_Master.Pages.ImageStore.Image
{
    public class ClipThumbnailModel : ImageModel
    {
        private string thumbnailUrl;
       private int markThumb;
       private BitmapSource bitmapSource;
       private ImageStore_ViewModel parent;
       /// <summary>
       /// Current download manager. It is non-null only while a download is pending, and it is
       /// cleared both on replacement and in the completion handler.
       /// </summary>
       private AviHttpManager httpManager;

       public string ThumbnailUrl
       {
          set 
          { 
             // The setter has no equality check, so assigning the same URL again still clears the
             // flag and starts a fresh download.
             thumbnailUrl = value;
             IsThumbnailUpdated = false;
             OnPropertyChanged("ThumbnailUrl");

             //Start Get Thumbnail
             ThreadPool.QueueUserWorkItem(
                 delegate(object a)
                 {
                     // GetThumbnail runs on a pool thread, not on the thread that set the URL.
                     GetThumbnail();
                 });
          }
          get { return thumbnailUrl; }
       }
       public BitmapSource BitMapSource
       {
          set
          {
             if (bitmapSource != value)
             {
                bitmapSource = value;
                // Freezing makes the bitmap read-only and usable across threads, which UI binding
                // needs when this setter runs on a non-UI thread.
                bitmapSource.Freeze();
                OnPropertyChanged("BitMapSource");
             }
          }
          get {return bitmapSource;}
       }
       public int MarkThumb
       {
          set
          {
             if (markThumb != value)
             {
                markThumb = value;
                OnPropertyChanged("MarkThumb");
             }
          }

          get { return markThumb; }
       }

       /// <summary>
       /// False whenever the URL changes, and true once a completed download has been applied.
       /// </summary>
       public bool IsThumbnailUpdated = false;

        //Constructor
        public ClipThumbnailModel(uint imageID, ImageStore_ViewModel parent)
        {
            ImageID = imageID;
            this.parent = parent;
            // The parent's event holds a reference to this instance until Dispose removes the
            // handler.
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        public void ResubscribePropertyChanged()
        {
            // Calling this while already subscribed attaches a second handler, so
            // OnParentPropertyChanged would then run twice per change.
            parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        public void GetThumbnail()
        {
            Uri source;
            if (Uri.TryCreate(ThumbnailUrl, UriKind.RelativeOrAbsolute, out source))
            {
                // Only one download manager exists at a time. A download still in progress is
                // dropped so that the current URL is fetched. A URL that fails to parse starts
                // nothing.
                if (httpManager != null && !httpManager.IsDispose)
                {
                    httpManager.ThumbnailDownloadEvent -= new AviHttpManager.ThumbnailDownloadHandler(OnThumbnailDownloadEvent);
                    httpManager.Dispose();
                    httpManager = null;
                }
                // After the block above, httpManager is either null or already disposed, so a
                // valid URL always gets a new manager here. The result arrives only through
                // ThumbnailDownloadEvent.
                if (httpManager == null || (httpManager !=null && httpManager.IsDispose))
                {
                    httpManager = new AviHttpManager(ImageID, source);
                    httpManager.ThumbnailDownloadEvent += new AviHttpManager.ThumbnailDownloadHandler(OnThumbnailDownloadEvent);
                }
            }
        }

        private void OnThumbnailDownloadEvent(uint imageID, BitmapSource imageSource, AviHttpManager.DownloadEventType downloadType)
        {
            if (downloadType == AviHttpManager.DownloadEventType.Completed)
            {
                BitMapSource = imageSource;
                IsThumbnailUpdated = true;

                //Update Output image
                var img = parent.ImageStoreOutputList.FindAll(x => x.DisplayImageID == imageID);

                if (img != null)
                {
                    foreach (ImageStoreOuputModel x in img)
                    {
                        x.ImageSource = imageSource;
                        x.IsThumbnailUpdate = true;
                    }
                }
            }
            else //NoThumb, failed
            {
                // Any result other than Completed shows the NoThumb bitmap and leaves
                // IsThumbnailUpdated unchanged.
                BitMapSource = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/NoThumb.png");
            }

            // The manager is released after every result, so the next GetThumbnail starts with
            // none.
            if(httpManager!= null)
            {
                httpManager.ThumbnailDownloadEvent -= new AviHttpManager.ThumbnailDownloadHandler(OnThumbnailDownloadEvent);
                httpManager.Dispose();
                httpManager = null;
            }
        }
        public void UpdateImageComponentIcon(eImageComponents imageComponents)
        {
            // Component values that are not listed leave Icon unchanged.
            switch (imageComponents)
            {
                case eImageComponents.VideoAudioMatteKey: Icon = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/AllStreams.png"); break;
                case eImageComponents.AudioOnly: Icon = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/AudioOnly.png"); break;
                case eImageComponents.VideoAndAudioKey: Icon = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/AudioVideo.png"); break;
                case eImageComponents.VideoAndMatteKey: Icon = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/VideoAndKey.png"); break;
                case eImageComponents.VideoOnly: Icon = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/VideoOnly.png"); break;
            }
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("ClipID"))
            {
                // IsChecked is true exactly when this clip's ImageID equals the parent's ClipID.
                // Other property names are ignored.
                IsChecked = ImageID == parent.ClipID;
            }
        }

        public void Dispose()
        {
            // A new delegate with the same target and method compares equal, so this removes the
            // handler added in the constructor.
            parent.PropertyChanged -= new PropertyChangedEventHandler(OnParentPropertyChanged);
        }
    }
}
