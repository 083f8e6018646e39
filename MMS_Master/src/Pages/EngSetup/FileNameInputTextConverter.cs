/*
 * Turns a multi-binding into display text naming a chosen file. The first bound value picks which
 * of two string collections to read: selector 0 splits its entry on forward slashes and selector 1
 * on backslashes. An empty collection shows the fourth bound value's text instead, and more than
 * one entry shows nothing. A single entry yields its file name without extension, but only for
 * .xlsx or .ipe files. Errors are logged and leave the target unchanged, and nothing is converted
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using LogNut;
using SharedEnums;
using System.Collections.ObjectModel;

namespace MMS_Master.Pages.EngSetup
{
    /// <summary>
    /// Expects MultiBinding values in this order: an int selector, the first collection, the second
    /// collection, and fallback text.
    /// </summary>
    public class FileNameInputTextConverter : IMultiValueConverter
    {
        /* FileNameInputTextConverter function : Overridden Convert function that retrieves the name of the file if present in the conatainer
         * 
        */
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Nothing is parsed unless the shared validity check accepts the array; otherwise
                // an empty string is returned.
                if (Converters.IsValueValid(values))
                {
                    string[] fileContainer = null;
                    
                    // These direct casts throw if a binding delivers another type, and the catch
                    // below handles that.
                    ObservableCollection<string> targ = (ObservableCollection<string>)values[1];
                    ObservableCollection<string> comp = (ObservableCollection<string>)values[2];
                    switch ((int)values[0])
                    {
                        case 0:
                            // With no selection, the text of the fourth value is shown.
                            if (targ.Count == 0)
                            {
                                if(values[3].ToString() != "")
                                    return values[3].ToString();
                                else
                                    return "";
                            }
                            else if (targ.Count == 1)
                            {
                                string path = targ[0];
                                string[] value = path.Split('/');
                                if (value[value.Length - 1].ToString().Contains("."))
                                {
                                    int lastSlashIndex = path.LastIndexOf('/');
                                    path = path.Remove(lastSlashIndex);

                                }
                                // The split uses the untrimmed entry, so its last segment is still
                                // the file name.
                                fileContainer = targ[0].Split('/');
                            }
                            else if (targ.Count > 1)
                            {
                                // Several selected files have no single name to show.
                                return "";
                            }

                            break;
                        case 1:
                            if (comp.Count == 0)
                            {
                                if (values[3].ToString() != "")
                                    return values[3].ToString();
                                else
                                    return "";
                            }
                            else if (comp.Count == 1)
                            {
                                fileContainer = comp[0].Split('\\');
                            }
                            else if (comp.Count > 1)
                            {
                                return "";
                            }

                            break;
                        default:
                            return "";
                    }
                    // Only the final path segment is checked, and a segment with no dot gives an
                    // empty result.
                    if (fileContainer[fileContainer.Length - 1].Contains("."))
                    {
                        string[] fileExt = fileContainer[fileContainer.Length - 1].Split('.');
                        string ext = '.' + fileExt[fileExt.Length - 1];
                        // ToUpper makes the extension test case-insensitive, so "Plan.XlSx"
                        // matches.
                        if (ext.ToUpper().CompareTo(".XLSX") == 0 || ext.ToUpper().CompareTo(".IPE") == 0)
                        {
                            // Returns the piece just before the extension: "reports/plan.xlsx"
                            // splits into "plan" and "xlsx", giving "plan".
                            return fileExt[fileExt.Length - 2];
                        }
                    }
                    else
                        return "";
                
                }
                // Reached for other extensions or a rejected values array.
                return "";

            }
            catch (Exception error)
            {
                            
                LogNut.LogManager.LogException(error);
                // DoNothing keeps the target's current value rather than clearing it.
                return Binding.DoNothing;
            }
        }

        /* ConvertBack function : Overridden ConvertBack method, no conversion back is performed
         * 
         */
        public object[] ConvertBack(object value, Type[] targetTypes,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // DoNothing tells the binding not to write anything back to the sources.
            return new Object[] { Binding.DoNothing };
        }        
    }
}
