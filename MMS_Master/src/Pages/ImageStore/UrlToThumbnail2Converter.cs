/*
 * Turns a thumbnail URL, an image ID and a completion flag from a WPF multi-binding into an image.
 * It serves a cached image from ThumbnailCache when it can; otherwise it queues a download and
 * returns a placeholder. Queued work goes through a private message pump. Each message runs
 * GetHttpThumbnail on the UI dispatcher and then waits a configured delay, and a message for a URL
 * already waiting is dropped. GetHttpThumbnail starts a BitmapImage download only for URLs of this
 * suite. Its completion and failure handlers store the image, or an error image, in ThumbnailCache
 * under the ID and suite parsed from the URL. They then raise ThumbnailDownloadEvent through the
 * singleton so listeners can refresh their bindings.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Data;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Configuration;
using Devices;

namespace MMS_Master.Pages.ImageStore
{
    public class UrlToThumbnail2Converter : IMultiValueConverter
    {
        private static Devices.Frame Frame { get { return SystemResources.Frame; } }

        /// <summary>
        /// Created on the first read of Instance, with no locking.
        /// </summary>
        private static UrlToThumbnail2Converter instance;
        
        private ThumbnailDownloaderMessagePump _thumbnailDownloader = new ThumbnailDownloaderMessagePump();
        /// <summary>
        /// Captured when the singleton is built, so Application.Current must exist by then.
        /// GetHttpThumbnail and the failure handling are marshalled onto this dispatcher.
        /// </summary>
        private System.Windows.Threading.Dispatcher dispatcherUIThread = Application.Current.Dispatcher;


        protected UrlToThumbnail2Converter()
        { }

        public static UrlToThumbnail2Converter Instance
        {
            get
            {
                if(instance == null)
                {
                    instance = new UrlToThumbnail2Converter();
                }

                return instance;
            }
        }

        /// <summary>
        /// url is the AbsoluteUri of the BitmapImage, not necessarily the string Convert received.
        /// </summary>
        public delegate void ThumbnailDownloadHandler(string url, DownloadEventType eventType);

        public enum DownloadEventType
        {
            Completed = 0,
            Failed = 1,
            Progress = 2
        }

        public event ThumbnailDownloadHandler ThumbnailDownloadEvent;

        private void ProcessThumbnailURL(string url)
        {
            // The queue's Add drops the message if an equal one, meaning the same URL, is already
            // waiting.
            _thumbnailDownloader.MessageQueue.Add(_thumbnailDownloader.Factory.GetDownloadThumbnailMesage(this, url));            
        }

        private void GetHttpThumbnail(string url)
        {
            // The URL's suite parameter counts from 1 and WhatSuiteAmI counts from 0, so suite=2
            // matches WhatSuiteAmI 1. A URL for another suite is ignored: nothing is downloaded,
            // cached or reported.
            uint suiteID = System.Convert.ToUInt32(GetRequestValue(url, "suite"));
            if (suiteID != (uint)Frame.Surface_Global.WhatSuiteAmI.Property + 1)
            {
                //load nothing unless the url belongs to our own suite
                return;
            }            

            if (Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out Uri imageUri))
            {
                BitmapImage thumbnail = new BitmapImage();
                try
                {
                    thumbnail.BeginInit();
                    // OnLoad reads the whole image during loading. IgnoreImageCache makes WPF
                    // fetch the URL again instead of reusing a cached decode, which lets an
                    // updated thumbnail at the same URL show up.
                    thumbnail.CacheOption = BitmapCacheOption.OnLoad;
                    thumbnail.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    thumbnail.UriSource = new Uri(url);

                    // hook up some great events
                    thumbnail.DownloadFailed += new EventHandler<ExceptionEventArgs>(OnThumbnailDownloadFailed);
                    // Both handlers are attached before EndInit, so they are in place when loading
                    // starts. For an http source WPF downloads asynchronously and later raises one
                    // of them.
                    thumbnail.DownloadCompleted += new EventHandler(OnThumbnailDownloadCompleted);
                }
                catch(Exception ex)
                {
                    LogNut.LogManager.LogException("UrlToThumbnail2Converter.GetHttpThumbnail(" + CsLib.StringLib.AsNonNullString(url) + ")", ex);
                }
                finally
                {
                    // In the finally block, so initialisation is closed even if setting up the
                    // source throws.
                    thumbnail.EndInit();
                }

                Console.WriteLine("GetHttpThumbnail(" + url + ")");
            }
        }

        private void OnThumbnailDownloadCompleted(object sender, EventArgs e)
        {
            try
            {
                BitmapImage thumbnail = sender as BitmapImage;
                //after we have downloaded the thumbnail, we freeze it
                if (thumbnail.CanFreeze)
                {
                    // A frozen image is immutable and can be read from threads other than the one
                    // that created it.
                    thumbnail.Freeze();
                }

                // ID and suite are later parsed from this normalised form of the URL.
                string url = thumbnail.UriSource.AbsoluteUri;
                                               
                Console.WriteLine("Download complete, url=" + url);

                // Replaces any cached entry for the same ID and suite.
                AddThumbnail(thumbnail, url);

                if (UrlToThumbnail2Converter.instance.ThumbnailDownloadEvent != null)
                {
                    UrlToThumbnail2Converter.instance.ThumbnailDownloadEvent(url, DownloadEventType.Completed);
                }
            }
            catch(Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Works in two stages. A NoThumb entry is cached and Failed raised at once. A worker
        /// thread then asks the server for a status code and, on the UI thread, caches a 404, 400
        /// or NoThumb image and raises Failed a second time. Subscribers therefore see Failed twice
        /// for one failure.
        /// </summary>
        private void OnThumbnailDownloadFailed(object sender, ExceptionEventArgs e)
        {
            try
            {
                BitmapImage thumbnailSrc = sender as BitmapImage;

                // Captured before the worker thread starts, because the closure below reads it.
                string url = String.Copy(thumbnailSrc.UriSource.AbsoluteUri);

                //after we have downloaded the thumbnail, we freeze it
                if (thumbnailSrc.CanFreeze)
                {
                    thumbnailSrc.Freeze();
                }

                // Placeholder value until the worker stores the real status; the lambda shares
                // this local.
                var hr = System.Net.HttpStatusCode.Unused;                
                // GetHttpStatus is a blocking request, so it runs on its own thread instead of the
                // UI thread that raised this event.
                System.Threading.Thread workerThread = new System.Threading.Thread(delegate ()
                {
                    try
                    {
                        hr = GetHttpStatus(url);
                        // CheckAccess is false on this worker thread, so the UI update is always
                        // posted when a dispatcher was captured.
                        if ( dispatcherUIThread != null && !dispatcherUIThread.CheckAccess() )
                        {                            
                            dispatcherUIThread.BeginInvoke(new ThreadStart(() =>
                            {
                                try
                                {
                                    BitmapImage thumbnail = null;
                                    // NotFound maps to the 404 image and BadRequest to the 400
                                    // image. Every other status, including RequestTimeout and
                                    // success codes, maps to NoThumb.
                                    if (hr == HttpStatusCode.NotFound)
                                    {
                                        thumbnail = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/404NotFound.bmp");
                                    }
                                    else if (hr == HttpStatusCode.BadRequest)
                                    {
                                        thumbnail = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/400BadRequest.bmp");
                                    }
                                    else  //Not Unused so load NoThumb
                                    {
                                        thumbnail = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/NoThumb.png");
                                    }
                                
                                    AddThumbnail(thumbnail, url);

                                    if (instance.ThumbnailDownloadEvent != null)
                                    {
                                        instance.ThumbnailDownloadEvent(url, DownloadEventType.Failed);
                                    }

                                }
                                catch (Exception ex)
                                {
                                    LogNut.LogManager.LogException(ex);
                                }
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        LogNut.LogManager.LogException(ex);
                    }
                });

                // The thread is not joined. The placeholder below is cached right away, and the
                // worker's later AddThumbnail replaces it.
                workerThread.Start();

                //in case of error, load an error thumbnail
                BitmapImage thumb = UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/NoThumb.png");                    
                AddThumbnail(thumb, url);

                System.Diagnostics.Trace.WriteLine("Failed to download '" + url + "'. Reason: " + e.ErrorException.ToString(), "WARNING");

                if (UrlToThumbnail2Converter.instance.ThumbnailDownloadEvent != null)
                {
                   UrlToThumbnail2Converter.instance.ThumbnailDownloadEvent(url, DownloadEventType.Failed);
                }
            }
            catch(Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Test the url and attempt to get a response
        /// </summary>
        /// <param name="url">ClipStore url to get thumbnail</param>
        /// <returns>HttpStatusCode</returns>
        private HttpStatusCode GetHttpStatus(string url)
        {
            // Create sits outside the try, so a malformed URL throws to the caller.
            HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(url);
            try
            {
                using (HttpWebResponse result = (HttpWebResponse)req.GetResponse())
                {
                    return result.StatusCode;
                }
            }
            catch (WebException we)
            {
                // An HTTP error response such as 404 is returned with its own code.
                if (we.Response != null)
                {
                    using (HttpWebResponse errorResponse = (HttpWebResponse)(we.Response))
                    {
                        return errorResponse.StatusCode;
                    }
                }
                // Errors with no response, such as a refused connection or a timeout, are all
                // reported as RequestTimeout.
                return HttpStatusCode.RequestTimeout;
            }
        }

        /// <summary>
        /// The parameter receives every image that is cached, both downloaded and placeholder ones.
        /// </summary>
        private void AddThumbnail(BitmapImage errorThumb, string url)
        {           
            uint imageID = System.Convert.ToUInt32(GetRequestValue(url, "id"));
            uint suiteFld = System.Convert.ToUInt32(GetRequestValue(url, "suite"));
            //remember, suiteFld range = [1,3], but our suite IDs range = [0,2], so we adjust accordingly.
            var suiteFromUrl = (SharedEnums.SuiteIDType)(suiteFld - 1);
            //SuiteIDType.Neither is not meant to be used internally
            if (suiteFromUrl <= SharedEnums.SuiteIDType.Neither || suiteFromUrl >= SharedEnums.SuiteIDType.MAX_SUITE_ID_TYPES )
            {
                // An out-of-range suite is not rejected. The image is still stored, under key -1.
                suiteFromUrl = (SharedEnums.SuiteIDType)(-1);
                LogNut.LogManager.LogDebug("AddThumbnail invalid current suite ID. Continuing...");                
            }

            //this just ensures that we will actually replace an old entry that has
            //this key rather than just allowing something with the same key to live
            //and get ignored each time.
            if (ThumbnailCache.Instance.HasThumbnail(imageID, suiteFromUrl))
            {
                ThumbnailCache.Instance.Remove(imageID, suiteFromUrl);
            }

			// With no display item for the ID, nothing is stored, and any earlier entry has
			// already been removed above.
			ListImageMetaData.ImageDispItem thumbMetaData = Frame.ImageList.GetImageDispItem(imageID);
            if (thumbMetaData != null)
            {
                ThumbnailCache.Instance.Add(thumbMetaData, suiteFromUrl, errorThumb);                
            }
        }

        private string GetRequestValue(string url, string name)
        {
            // Finds the first occurrence of name anywhere in the URL, including host or path. The
            // value runs from the first '=' after it to the next '&'. For "?id=12&suite=2", "id"
            // gives "12" and "suite" gives "2". If name is absent, IndexOf returns -1 and
            // Substring throws.
            int index = url.IndexOf(name);
            string subString = url.Substring(index);
            string[] paramSecs = subString.Split('&');
            string firstParamSection = paramSecs[0];
            return firstParamSection.Split('=')[1];
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
	            // values[0] is the URL, values[1] the image ID and values[2] the completion flag.
	            if (!Converters.IsValueValid(values))
		            return Binding.DoNothing;
                
                //protect against malformed values
                uint fld = System.Convert.ToUInt16(values[1]);
                // Values above 65535 make ToUInt16 throw. A missing display item makes
                // thumbMetaData null. Both end in the catch and return Binding.DoNothing.
                uint isComplete = System.Convert.ToUInt16(values[2]);                                                              
                var suite = (SharedEnums.SuiteIDType)Enum.ToObject(typeof(SharedEnums.SuiteIDType), Frame.Surface_Global.WhatSuiteAmI.Property);
	            
                ListImageMetaData.ImageDispItem thumbMetaData = Frame.ImageList.GetImageDispItem(fld);
                string url = values[0].ToString();
                if (url.Contains("http://"))
                {
                    if (isComplete != 0 && thumbMetaData.HasContent)
                    {
                        //invalidate thumbnail if updated event received
                        if (thumbMetaData.IsThumbnailUpdated)                        
                        {
                            this.ProcessThumbnailURL(url);
                            //once the thumbnail has been retrieved, reset the update flag
                            thumbMetaData.IsThumbnailUpdated = false;
                            // The flag is cleared as soon as the download is queued. Until
                            // AddThumbnail replaces the cache entry, later calls return whatever
                            // the cache still holds for this ID.
                            return UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/NoThumb.png");                                
                        }
                        else
                        {
                            bool hasThumb = ThumbnailCache.Instance.HasThumbnail(fld, suite);
                            if (hasThumb)
                            {
                                System.Diagnostics.Trace.WriteLine("Getting thumbnail from cache: url=" + url, "WARNING");
                                // Cache lookups use the local suite value, which matches the key
                                // AddThumbnail derives from a URL that passed GetHttpThumbnail's
                                // suite check.
                                return ThumbnailCache.Instance.Get(fld, suite);
                            }
                            else
                            {
                                this.ProcessThumbnailURL(url);
                                return UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/NoThumb.png");                                
                            }
                        }
                    }
                    else
                    {
                        System.Diagnostics.Trace.WriteLine("No thumbnail because field == 0 || thumbMetaData.HasContent; url=" + url, "WARNING");
                        return UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/NoThumb.png");                        
                    }
	            }
	            else
	            {
                    System.Diagnostics.Trace.WriteLine("No thumbnail because URL is not HTTP; url=" + url, "WARNING");
                    return UIShared.UIResources.BitmapImagePool.Instance.GetBitmapResource("Bitmaps/NoThumb.png");                    
	            }                                                                          
            }
            catch(Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                // Any failure leaves the target's current value unchanged.
                return Binding.DoNothing;
            }                        
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The binding is one-way, so nothing flows back to the sources.
            return new object[] { Binding.DoNothing };
        }

        private class ThumbnailDownloaderMessageQueue<TMessage> : SwitcherMenuShared.Threading.MessageQueue<TMessage>
        {
            /// <summary>
            /// Scans the waiting messages linearly, and a message equal to one of them is
            /// discarded, so one URL is queued at most once at a time.
            /// </summary>
            public override void Add(TMessage message)
	        {
                foreach (var thumbNailDownloaderMesg in InnerQueue)
                {
                    if (thumbNailDownloaderMesg.Equals(message))
                        return;
                }
                base.Add(message);  
	        }            
        }

        private class ThumbnailDownloaderMessagePump : SwitcherMenuShared.Threading.MessagePump<ThumbnailDownloaderMessage, ThumbnailDownloaderMessageQueue<ThumbnailDownloaderMessage>>, IDisposable
        {
            private ThumbnailDownloaderMessageFactory _factory = new ThumbnailDownloaderMessageFactory();

            public ThumbnailDownloaderMessagePump()
                : base (new ThumbnailDownloaderMessageQueue<ThumbnailDownloaderMessage>())                 
            {}

            public ThumbnailDownloaderMessageFactory Factory { get { return _factory; } }

            /// <summary>
            /// GetHttpThumbnail only starts an asynchronous download, so the delay spaces out
            /// download starts, not completions.
            /// </summary>
            public override void ProcessMessage(ThumbnailDownloaderMessage message)
            {
                message.ProcessMessage();
                //If need to set extended time in between thumb download - IrfanView
                DelayTimeTime();                
            }

            private void DelayTimeTime()
            {
                try
                {
                    int delayValue;
                    // If the setting is missing or not an integer, there is no delay. A value of
                    // -1 sleeps indefinitely. Other negative values make Sleep throw, which is
                    // traced.
                    bool result = int.TryParse(ConfigurationManager.AppSettings["ImageStoreThumbnailUrlDelayTime"], out delayValue);
                    if (result == true)
                    {                                               
                        System.Threading.Thread.Sleep(delayValue);                                               
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine("ProcessMessage: " + ex.ToString(), "ERROR");
                }
            }
        }

        private abstract class ThumbnailDownloaderMessage
        {
            public abstract void ProcessMessage();
        }

        private class ThumbnailDownloaderMessageFactory
        {
            public ThumbnailDownloaderMessage GetDownloadThumbnailMesage(UrlToThumbnail2Converter parent, string url)
            {
                return new DownloadThumbnailMesage(parent, url);
            }            
        }

        private class DownloadThumbnailMesage : ThumbnailDownloaderMessage
        {            
            private UrlToThumbnail2Converter _parent = null;
            private string _url = "";
            public DownloadThumbnailMesage(UrlToThumbnail2Converter parent, string url)
            {
                _parent = parent;
                _url = url;
            }

            public override void ProcessMessage()
            {
                if (_parent.dispatcherUIThread != null)
                {
                    // Invoke blocks the pump until GetHttpThumbnail has run on the UI thread.
                    // Without a dispatcher the message is dropped.
                    _parent.dispatcherUIThread.Invoke(new Action(() => { _parent.GetHttpThumbnail(_url); }));
                }
            }

            public override bool Equals(object obj)
            {
                bool val = false;
                // Equal only for the same runtime type and the same URL string, compared
                // ordinally.
                if(obj.GetType() == this.GetType())
                {
                    val = ((obj as DownloadThumbnailMesage)._url == this._url);
                }

                return val; 
            }

            public override int GetHashCode()
            {
                // Built from the same type and URL that Equals compares, so equal messages hash
                // equally.
                return GetType().GetHashCode() ^ _url.GetHashCode();
            }
        }
    }
}
