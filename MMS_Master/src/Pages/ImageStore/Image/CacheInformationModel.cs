/*
 * Mirrors the still-store cache figures from the frame's shared device properties into bindable
 * properties for display. UpdateValue reads the maximum cache first, then the cached-field count,
 * and derives the remaining cache as the difference. The image count comes from the parent view
 * model's clip list. MaxCache must hold the current maximum before GetRemainingCache runs, and
 * UpdateValue's order ensures this.
 */
using System;
using System.Windows.Controls;
using MMS_Master.Pages.ImageStore.Image.Clips;
using UIShared.UIResources;
using UIShared.ViewModel;


namespace MMS_Master.Pages.ImageStore.Image
{
   public class CacheInformationModel : ModelBase
   {
      ImageStore_ViewModel parent;
      int maxCache;
      int numOfImage;
      string cacheRemain;
      double cacheProgress;

      public int NumberOfImage
      {
         set
         {
            if (numOfImage != value)
            {
               numOfImage = value;
               OnPropertyChanged("NumberOfImage");
            }
         }
         get { return numOfImage; }
      }

      public string CacheRemain
      {
         set
         {
            if (cacheRemain != value)
            {
               cacheRemain = value;
               OnPropertyChanged("CacheRemain");
            }
         }
         get { return cacheRemain; }
      }

      public double CacheProgress
      {
         set
         {
            if (cacheProgress != value)
            {
               cacheProgress = value;
               OnPropertyChanged("CacheProgress");
            }
         }
         get { return cacheProgress; }
      }

      public int MaxCache
      {
         set
         {
            if (maxCache != value)
            {
               maxCache = value;
               OnPropertyChanged("MaxCache");
            }
         }
         get { return maxCache; }
      }

      public CacheInformationModel(ImageStore_ViewModel parent)
      {
         this.parent = parent;
      }

      public void UpdateValue()
      {
         // A null maximum leaves the previous MaxCache in place, so the remaining value below is
         // computed against the last known maximum.
         if (SystemResources.Frame.StillStore.MaxCache.Property != null)
         {
            MaxCache = Int32.Parse(SystemResources.Frame.StillStore.MaxCache.Property.ToString());
         }

         if (SystemResources.Frame.StillStore.CachedFields.Property != null)
         {
            CacheRemain = GetRemainingCache(SystemResources.Frame.StillStore.CachedFields);
         }

         // The image count is taken on every call, even when both device properties are null.
         NumberOfImage = parent.ClipList.Count;
      }

      private string GetRemainingCache(Devices.IProperty prop)
      {
         if (prop.Property != null)
         {
            // CacheProgress keeps the raw cached count. With MaxCache 100 and 37 cached it is 37,
            // and the method returns "63"; F0 rounds any fractional part away.
            CacheProgress = Convert.ToDouble(prop.Property);
            return Convert.ToDouble(MaxCache - CacheProgress).ToString("F0");
         }
         else
            return String.Empty;
      }
   }
}
