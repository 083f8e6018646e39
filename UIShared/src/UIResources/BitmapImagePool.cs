using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace UIShared.UIResources
{
  /// <summary>
  /// One frozen image per resource path of the application ("Bitmaps/NoThumb.png"), loaded at first
  /// use and shared by every caller and thread.
  /// </summary>
  public class BitmapImagePool
  {
    private static readonly BitmapImagePool instance = new BitmapImagePool();

    private readonly Dictionary<string, BitmapImage> images = new Dictionary<string, BitmapImage>();

    private BitmapImagePool()
    {
    }

    public static BitmapImagePool Instance
    {
      get { return instance; }
    }

    /// <summary>
    /// The image of a resource of the application, by its path in the application's assembly.
    /// </summary>
    public BitmapImage GetBitmapResource(string path)
    {
      lock (this.images)
      {
        BitmapImage image;
        if (!this.images.TryGetValue(path, out image))
        {
          image = new BitmapImage();
          image.BeginInit();
          image.UriSource = new Uri("pack://application:,,,/" + path, UriKind.Absolute);
          image.CacheOption = BitmapCacheOption.OnLoad;
          image.EndInit();
          image.Freeze();
          this.images[path] = image;
        }
        return image;
      }
    }
  }
}
