/*
 * Turns bound browser state into values for WPF multi-bindings. These values are whether a clip is
 * among the selected ones, whether the cut, select-all and select commands are enabled, whether
 * select-all is checked, and whether the conversion or sequence panel is visible. Each converter
 * reads its inputs by position from the values array, so the order of bindings in the MultiBinding
 * must match the indices used here. Every Convert first passes the array to
 * Converters.IsValueValid. Any exception is logged and answered with Binding.DoNothing, which
 * leaves the target property at its current value. Clip counts come from
 * LibraryHelper.GetAllClips, which rescans the folder on every evaluation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using LogNut;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Expects values[0] to be a clip path, turned into text by ToString, and values[1] an
    /// IList&lt;string&gt; of selected paths. Yields true when the clip matches one of them.
    /// </summary>
    public class ClipSelectedConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    string clip = values[0].ToString();
                    // If values[1] is not an IList<string>, selClips is null and the loop below
                    // throws, which the catch turns into Binding.DoNothing.
                    IList<string> selClips = values[1] as IList<string>;

                    foreach (string path in selClips)
                    {
                        // The comparison is exact and case-sensitive, so "C:\a.mov" does not match
                        // "c:\a.mov".
                        if(clip.Equals(path))
                            return true;
                    }

                    return false;
                }
                else
                    return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex); return Binding.DoNothing;
            }
        }

        /// <summary>
        /// Nothing is written back: the single Binding.DoNothing entry leaves the sources
        /// unchanged, and every converter here does the same.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Expects values[0] as the selected clip list and values[1] as the current path. Enables
    /// cutting only when the path is not empty and at least one clip is selected.
    /// </summary>
    public class UtiltityCutEnableConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    IList<string> selClips = values[0] as IList<string>;
                    string path = values[1] as string;

                    // Only the empty string is rejected here. A null path, which happens when
                    // values[1] is not a string, passes this test, and the result then rests on
                    // the selection count alone.
                    if (path == "")
                    {
                        return false;
                    }
                    else if (selClips.Count >= 1)
                    {
                        // Reached with a non-empty path: "D:\Clips" with two selected clips gives
                        // true, and with none gives false. A null selClips throws on Count and
                        // ends in Binding.DoNothing.
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                    return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex); return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Decides the select-all check state from ten positional values: selected clips, all clips,
    /// selected folders, image-store and clip-store visibility, current clip, clip path, folder,
    /// tab index and item count. Only tab indices 2 and 3 can yield true.
    /// </summary>
    public class SelectAllIsCheckedConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    IList<string> selClips = values[0] as IList<string>;
                    IList<string> allclips = values[1] as IList<string>;
                    IList<string> folders = values[2] as IList<string>;
                    // These direct casts throw if the bindings do not deliver Visibility values,
                    // and the catch then returns Binding.DoNothing.
                    System.Windows.Visibility imageStoreVis = (System.Windows.Visibility)values[3];
                    System.Windows.Visibility clipStoreVis = (System.Windows.Visibility)values[4];

                    string currClip = values[5].ToString();
                    string currClipPath = values[6].ToString();
                    string currFolder = values[7].ToString();
                    // System.Convert.ToInt32 accepts numbers or numeric strings. Null gives 0,
                    // which matches neither tab branch.
                    int tabIndex = System.Convert.ToInt32(values[8]);
                    int itemsCount = System.Convert.ToInt32(values[9]);

                    if (tabIndex == 2)
                    {
                        // While the image store is shown, select-all is never checked on this tab.
                        if (imageStoreVis == System.Windows.Visibility.Visible)
                        {
                            return false;
                        }
                        else if (clipStoreVis == System.Windows.Visibility.Visible)
                        {
                            // Compares counts only, not which paths are selected. A folder with 3
                            // supported files and 3 selected clips gives true. An empty or missing
                            // folder with nothing selected also gives true, because 0 equals 0.
                            if (selClips.Count == LibraryHelper.GetAllClips(currClipPath).Count)
                                return true;
                            else
                                return false;
                        }
                    }
                    else if (tabIndex == 3)
                    {
                        // Checked when the selection count equals the item count: 5 selected
                        // folders against an item count of 5 gives true.
                        if (folders.Count == itemsCount)
                            return true;

                        return false;
                    }
                }
                // Reached for any other tab, for tab 2 with neither store visible, and when
                // IsValueValid rejects the values. Unlike the first two converters, this gives
                // false rather than Binding.DoNothing.
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex); return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Decides whether select-all is enabled from seven positional values: image-store and
    /// clip-store visibility, current image, clip path, folder, tab index and item count.
    /// </summary>
    public class SelectAllIsEnabledConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    System.Windows.Visibility imageStoreVis = (System.Windows.Visibility)values[0];
                    System.Windows.Visibility clipStoreVis = (System.Windows.Visibility)values[1];
                    string currImage = values[2].ToString();
                    string currClipPath = values[3].ToString();
                    string currFolder = values[4].ToString();
                    int tabIndex = System.Convert.ToInt32(values[5]);
                    int itemsCount = System.Convert.ToInt32(values[6]);
                    if (tabIndex == 2)
                    {
                        if (imageStoreVis == System.Windows.Visibility.Visible)
                        {
                            return false;
                        }
                        else if (clipStoreVis == System.Windows.Visibility.Visible)
                        {
                            // An empty clip path disables select-all without touching the disk.
                            // Otherwise select-all is enabled when the folder holds at least one
                            // supported clip or still, and a missing folder counts as empty.
                            if (currClipPath == "")
                            {
                                return false;
                            }
                            else
                            {
                                if (LibraryHelper.GetAllClips(currClipPath).Count > 0)
                                    return true;
                                else
                                    return false;
                            }
                        }
                    }
                    else if (tabIndex == 3)
                    {
                        // On tab 3 a folder must be chosen and itemsCount must be positive, so
                        // "D:\Stills" with 0 items gives false.
                        if (currFolder == "")
                        {
                            return false;
                        }
                        else
                        {
                            if (itemsCount > 0)
                                return true;
                            else
                                return false;
                        }
                    }
                }
                // Any other tab, tab 2 with neither store visible, or values rejected by
                // IsValueValid, gives false.
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex); return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Uses the same inputs and rules as SelectAllIsEnabledConverter, except on tab 2 with the
    /// image store shown. There, selection is enabled whenever a current image is set.
    /// </summary>
    public class SelectIsEnabledConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    System.Windows.Visibility imageStoreVis = (System.Windows.Visibility)values[0];
                    System.Windows.Visibility clipStoreVis = (System.Windows.Visibility)values[1];
                    string currImage = values[2].ToString();
                    string currClipPath = values[3].ToString();
                    string currFolder = values[4].ToString();
                    int tabIndex = System.Convert.ToInt32(values[5]);
                    int itemsCount = System.Convert.ToInt32(values[6]);
                    if (tabIndex == 2)
                    {
                        if (imageStoreVis == System.Windows.Visibility.Visible)
                        {
                            // currImage comes from ToString, so an empty string here means the
                            // bound value itself was empty. A null value would already have thrown
                            // at the ToString call.
                            if (currImage == "")
                            {
                                return false;
                            }
                            return true;
                        }
                        else if (clipStoreVis == System.Windows.Visibility.Visible)
                        {
                            if (currClipPath == "")
                            {
                                return false;
                            }
                            else
                            {
                                if (LibraryHelper.GetAllClips(currClipPath).Count > 0)
                                    return true;
                                else
                                    return false;
                            }
                        }
                    }
                    else if (tabIndex == 3)
                    {
                        if (currFolder == "")
                        {
                            return false;
                        }
                        else
                        {
                            if (itemsCount > 0)
                                return true;
                            else
                                return false;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex); return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Shows the conversion panel when values[0] and values[1] are BrowserModel instances whose
    /// Type pair qualifies; any other pair collapses the panel.
    /// </summary>
    public class IsConversionViewVisibilityConverter : IMultiValueConverter
    {
        private bool IsConversionView(BrowserView left, BrowserView right)
        {
            // Order matters: an ImageFolder on the left with a FileFolder or ImageFolder on the
            // right gives true, but a FileFolder on the left with an ImageFolder on the right
            // gives false.
            if ((left == BrowserView.ImageFolder) &&
                (right == BrowserView.FileFolder || right == BrowserView.ImageFolder))
                return true;
            return false;
        }
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    // The as cast yields null for anything that is not a BrowserModel. Reading
                    // Type then throws, which ends in Binding.DoNothing.
                    var left = (values[0] as BrowserModel).Type;
                    var right = (values[1] as BrowserModel).Type;

                    if (IsConversionView(left, right))
                        return System.Windows.Visibility.Visible;
                    else
                        return System.Windows.Visibility.Collapsed;
                }
                else
                    return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex); return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Shows the sequence panel only for an image folder on the left with the cache on the right.
    /// Collapsed removes the panel from layout rather than just hiding it.
    /// </summary>
    public class IsSequenceViewVisibilityConverter : IMultiValueConverter
    {
        private bool IsSequenceView(BrowserView left, BrowserView right)
        {
            if ((left == BrowserView.ImageFolder) &&
                (right == BrowserView.Cache))
                return true;
            return false;
        }
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    var left = (values[0] as BrowserModel).Type;
                    var right = (values[1] as BrowserModel).Type;

                    if (IsSequenceView(left, right))
                        return System.Windows.Visibility.Visible;
                    else
                        return System.Windows.Visibility.Collapsed;
                }
                else
                    return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex); return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
