/*
 * Sets up the bulk configuration pages and exports the input configuration as spreadsheet report
 * files. ExecuteAutoCompleteCmd and ExecuteAutoCompleteBoardCmd switch panel visibilities and
 * margins. They clamp the auto range to the frame's resource counts, copy the SFP modes into the
 * auto array and pick a default payload type, then refresh the preview. ExecuteExportXLSXCmd runs
 * CreateDataSet, which calls GetConfiguration on a worker thread and then writes one report per
 * content type under C:\MMSTemp. The file-ops panel appears only if that whole step succeeds. The
 * remaining helpers supply per-sheet column widths and turn audio and video mode names into report
 * text.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using MMS_Master.Pages;
using MMS_Master.Properties;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using CsLib;
using LogNut;
using SharedEnums;

//------------------------------------------------------------------------------
//File:         VideoIPControlVM.cs
//Description:  View Model for IO Config Video IP Control allows 
//              various configurations of input/output settings
//------------------------------------------------------------------------------

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
  public partial class VideoIPControlVM : IPControlVMBase
  {
    #region "Define Private Methods"
    /// <summary>
    /// Shows the bulk config page and fills in the range and default payload settings for the selected tab
    /// </summary>
    private void ExecuteAutoCompleteCmd(object sender)
    {
      CreateAutoLabel();
      // The bulk config panel and its buttons are shown and the board buttons and IP config panel
      // are hidden; the tab branches below then adjust what differs per tab.
      BulkConfigButtonsVisibility = Visibility.Visible;
      BoardButtonsVisibility = Visibility.Collapsed;
      BulkConfigVisibility = Visibility.Visible;
      BulkConfigFileOpsVisibility = Visibility.Visible;
      GridWidth = 1095;
      IPConfigVisibility = Visibility.Collapsed;
      BulkConfigVisibilitySFP = Visibility.Collapsed;
      BulkConfigVisibilityInputOutput = Visibility.Visible;
      CollapsePopUps();
      // Margins start at zero offsets here; the SFP branch overrides both with a -16 left offset.
      BulkConfigTextMargin = new Thickness(0, 16, 0, 0);
      BulkConfigButtonMargin = new Thickness(0, 0, 0, 0);

      // The tabs are tested in order outputs, inputs, then SFPs as the fallback, so if both the
      // outputs and inputs flags were set the outputs branch would win.
      if(IsCheckedOutputs)
      {
        BulkConfigVisibilityOutput = Visibility.Collapsed;
        AutoReceiveTransmitLabel = "Transmit IP";
        // The end is clamped to the total of both output counts. For example, with counts of 10
        // and 6 and AutoRangeEnd at 20, the end becomes 16.
        if(AutoRangeEnd > SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4)
        { 
          AutoRangeEnd = SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4;
        }

        // An out-of-range start is reset to 1 rather than clamped, so with the same total of 16 a
        // start of 18 becomes 1. The start is not compared against the end here.
        if(AutoRangeStart > SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4)
        {
          AutoRangeStart = 1;
        }
        RangeVisible = Visibility.Visible;
      }
      else if(IsCheckedInputs)
      {
        // On the inputs tab only the start is checked against the input totals; AutoRangeEnd is
        // left as it is.
        IsAutoStream1 = true;
        // This section is visible on the inputs tab and collapsed on the outputs tab.
        BulkConfigVisibilityOutput = Visibility.Visible;
        AutoReceiveTransmitLabel = "Receive IP";
        if(AutoRangeStart > SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4)
        {
          AutoRangeStart = 1;
        }
        RangeVisible = Visibility.Visible;
      }
      else //we are in sfps
      {
        // On the SFP tab the input/output section is set to Hidden, which in WPF keeps its layout
        // space, unlike Collapsed.
        BulkConfigVisibilitySFP = Visibility.Visible;
        BulkConfigVisibilityInputOutput = Visibility.Hidden;
        // With static route checked the range selector is hidden, and all six SFP increment values
        // are reset to 0 each time the page opens.
        if (IsCheckedStaticRoute)
        {
          RangeVisible = Visibility.Hidden;
          AutoSFPLocalIPInc = 0;
          AutoSFPLocalIPInc2 = 0;
          AutoSFPSubnetMaskInc = 0;
          AutoSFPSubnetMaskInc2 = 0;
          AutoSFPGatewayInc = 0;
          AutoSFPGatewayInc2 = 0;
        }
        else
        {
          RangeVisible = Visibility.Visible;
        }
        BulkConfigTextMargin = new Thickness(-16, 16, 0, 0);
        BulkConfigButtonMargin = new Thickness(-16, 0, 0, 0);

        // The same clamp-end and reset-start rule as the outputs tab, using the two SFP counts
        // instead.
        if (AutoRangeEnd > SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP8x4)
        {
          AutoRangeEnd = SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP8x4;
        }

        if (AutoRangeStart > SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP8x4)
        {
          AutoRangeStart = 1;
        }

        // Copies element by element up to the shorter array's length, so arrays of different sizes
        // cannot index out of range. Extra entries in SFPModeAuto keep their old values.
        for (int i = 0; i < SFPModeAuto.Length && i < SFPMode.Length; i++)
        {
          SFPModeAuto[i] = SFPMode[i];
        }
      }

      // Default payload types are only set outside the SFP tab. The checks run in the order video,
      // audio, ancillary, and each one overwrites AutoPayloadType, so the last checked type wins.
      // For example, with video and audio both checked the audio default is kept.
      if(!IsCheckedSFPs) // just update modes in input/output pages
      {
        if(IsCheckedVideo)
        {
          BulkConfigVisibilityVideo = Visibility.Visible;
          // Video modes not listed here leave AutoPayloadType unchanged.
          switch(AutoModeVideo)
          {
            case eIpVideoMode.ST2022_6:
            case eIpVideoMode.ST2022_6_2022_7:
              AutoPayloadType = defaultPayloadType20226.ToString();
              break;
            case eIpVideoMode.ST2110_20:
            case eIpVideoMode.ST2110_20_2022_7:
              AutoPayloadType = defaultPayloadType2110.ToString();
              break;
          }
        }
        else
        {
          BulkConfigVisibilityVideo = Visibility.Collapsed;
        }
        if(IsCheckedAudio)
        {
          BulkConfigVisibilityAudio = Visibility.Visible;
          AutoPayloadType = defaultPayloadTypeAudio.ToString();
        }
        else
        {
          BulkConfigVisibilityAudio = Visibility.Collapsed;
        }

        if(IsCheckedAncillary)
        {
          AutoPayloadType = defaultPayloadTypeAnc.ToString();
        }
      }

      // The preview is refreshed last so it reflects the clamped range and the chosen defaults.
      UpdatePreviewBasedOnRange();
    }

    /// <summary>
    /// Shows the board bulk config page and fills in the default SFP modes and payload settings
    /// </summary>
    private void ExecuteAutoCompleteBoardCmd(object sender)
    {
      // Unlike ExecuteAutoCompleteCmd, the label is set directly here, both button rows are
      // collapsed, and no range clamping is done.
      BulkConfigLabel = "Board Bulk Configuration";
      BulkConfigButtonsVisibility = Visibility.Collapsed;
      BoardButtonsVisibility = Visibility.Collapsed;
      GridWidth = 1095;
      IPConfigVisibility = Visibility.Collapsed;
      BulkConfigVisibilityInputOutput = Visibility.Collapsed;
      BulkConfigVisibilityBoard = Visibility.Visible;
      BulkConfigFileOpsVisibility = Visibility.Visible;
      CollapsePopUps();
      BulkConfigTextMargin = new Thickness(-16, 16, 0, 0);
      BulkConfigButtonMargin = new Thickness(-16, 0, 0, 0);

      // The SFP modes are copied into the auto array on every call, whichever tab is selected,
      // using the same shorter-length bound as above.
      for (int i = 0; i < SFPModeAuto.Length && i < SFPMode.Length; i++)
      {
        SFPModeAuto[i] = SFPMode[i];
      }

      // Same payload selection as in ExecuteAutoCompleteCmd: video, then audio, then ancillary,
      // with the last checked type's default kept.
      if(!IsCheckedSFPs) // just update modes in input/output pages
      {
        if(IsCheckedVideo)
        {
          BulkConfigVisibilityVideo = Visibility.Visible;
          switch(AutoModeVideo)
          {
            case eIpVideoMode.ST2022_6:
            case eIpVideoMode.ST2022_6_2022_7:
              AutoPayloadType = defaultPayloadType20226.ToString();
              break;
            case eIpVideoMode.ST2110_20:
            case eIpVideoMode.ST2110_20_2022_7:
              AutoPayloadType = defaultPayloadType2110.ToString();
              break;
          }
        }
        else
        {
          BulkConfigVisibilityVideo = Visibility.Collapsed;
        }
        if(IsCheckedAudio)
        {
          BulkConfigVisibilityAudio = Visibility.Visible;
          AutoPayloadType = defaultPayloadTypeAudio.ToString();
        }
        else
        {
          BulkConfigVisibilityAudio = Visibility.Collapsed;
        }

        if(IsCheckedAncillary)
        {
          AutoPayloadType = defaultPayloadTypeAnc.ToString();
        }
      }

      UpdatePreviewBasedOnRange();
    }
    #endregion
    #region "Create Spreadsheet File"
    /// <summary>
    /// Builds one OpenXML column spec covering the 1-based columns startIndex through endIndex
    /// inclusive. The width is in character units, and CustomWidth marks it as set explicitly.
    /// </summary>
    private Column CreateColumn(UInt32 startIndex, UInt32 endIndex, int width)
    {
      Column column1 = new Column();
      column1.Min = startIndex;
      column1.Max = endIndex;
      column1.Width = width;
      column1.CustomWidth = true;
      return column1;
    }

    /// <summary>
    /// Returns the column widths for a sheet id. Sheet 1 covers 32 columns, sheet 2 covers 26 and
    /// sheet 3 covers 13. Sheet 4 covers 11 columns in six entries, with columns 4 to 9 sharing a
    /// width of 17. Any other id gets 6 columns.
    /// </summary>
    private Columns CreateColumns(int sheetId)
    {
      Columns columns = new Columns();
      if(sheetId == 1)
      {
        columns.Append(CreateColumn(1, 1, 12));
        columns.Append(CreateColumn(2, 2, 14));
        columns.Append(CreateColumn(3, 3, 11));
        columns.Append(CreateColumn(4, 4, 18));
        columns.Append(CreateColumn(5, 5, 12));
        columns.Append(CreateColumn(6, 6, 20));
        columns.Append(CreateColumn(7, 7, 18));
        columns.Append(CreateColumn(8, 8, 18));
        columns.Append(CreateColumn(9, 9, 16));
        columns.Append(CreateColumn(10, 10, 20));
        columns.Append(CreateColumn(11, 11, 17));
        columns.Append(CreateColumn(12, 12, 16));
        columns.Append(CreateColumn(13, 13, 20));
        columns.Append(CreateColumn(14, 14, 31));
        columns.Append(CreateColumn(15, 15, 23));
        columns.Append(CreateColumn(16, 16, 18));
        columns.Append(CreateColumn(17, 17, 18));
        columns.Append(CreateColumn(18, 18, 16));
        columns.Append(CreateColumn(19, 19, 20));
        columns.Append(CreateColumn(20, 20, 17));
        columns.Append(CreateColumn(21, 21, 20));
        columns.Append(CreateColumn(22, 22, 22));
        columns.Append(CreateColumn(23, 23, 22));
        columns.Append(CreateColumn(24, 24, 22));
        columns.Append(CreateColumn(25, 25, 20));
        columns.Append(CreateColumn(26, 26, 19));
        columns.Append(CreateColumn(27, 27, 22));
        columns.Append(CreateColumn(28, 28, 20));
        columns.Append(CreateColumn(29, 29, 19));
        columns.Append(CreateColumn(30, 30, 22));
        columns.Append(CreateColumn(31, 31, 11));
        columns.Append(CreateColumn(32, 32, 17));
      }
      else if(sheetId == 2)
      {
        columns.Append(CreateColumn(1, 1, 14));
        columns.Append(CreateColumn(2, 2, 13));
        columns.Append(CreateColumn(3, 3, 12));
        columns.Append(CreateColumn(4, 4, 18));
        columns.Append(CreateColumn(5, 5, 12));
        columns.Append(CreateColumn(6, 6, 20));
        columns.Append(CreateColumn(7, 7, 18));
        columns.Append(CreateColumn(8, 8, 18));
        columns.Append(CreateColumn(9, 9, 16));
        columns.Append(CreateColumn(10, 10, 18));
        columns.Append(CreateColumn(11, 11, 16));
        columns.Append(CreateColumn(12, 12, 31));
        columns.Append(CreateColumn(13, 13, 23));
        columns.Append(CreateColumn(14, 14, 18));
        columns.Append(CreateColumn(15, 15, 18));
        columns.Append(CreateColumn(16, 16, 16));
        columns.Append(CreateColumn(17, 17, 18));
        columns.Append(CreateColumn(18, 18, 16));
        columns.Append(CreateColumn(19, 19, 22));
        columns.Append(CreateColumn(20, 20, 22));
        columns.Append(CreateColumn(21, 21, 21));
        columns.Append(CreateColumn(22, 22, 19));
        columns.Append(CreateColumn(23, 23, 21));
        columns.Append(CreateColumn(24, 24, 19));
        columns.Append(CreateColumn(25, 25, 11));
        columns.Append(CreateColumn(26, 26, 17));
      }
      else if(sheetId == 3)
      {
        columns.Append(CreateColumn(1, 1, 14));
        columns.Append(CreateColumn(2, 2, 13));
        columns.Append(CreateColumn(3, 3, 12));
        columns.Append(CreateColumn(4, 4, 18));
        columns.Append(CreateColumn(5, 5, 17));
        columns.Append(CreateColumn(6, 6, 24));
        columns.Append(CreateColumn(7, 7, 18));
        columns.Append(CreateColumn(8, 8, 18));
        columns.Append(CreateColumn(9, 9, 16));
        columns.Append(CreateColumn(10, 10, 18));
        columns.Append(CreateColumn(11, 11, 16));
        columns.Append(CreateColumn(12, 12, 11));
        columns.Append(CreateColumn(13, 13, 17));
      }
      else if(sheetId == 4)
      {
        columns.Append(CreateColumn(1, 1, 11));
        columns.Append(CreateColumn(2, 2, 14));
        columns.Append(CreateColumn(3, 3, 9));
        columns.Append(CreateColumn(4, 9, 17));
        columns.Append(CreateColumn(10, 10, 11));
        columns.Append(CreateColumn(11, 11, 17));
      }
      else
      {
        columns.Append(CreateColumn(1, 1, 14));
        columns.Append(CreateColumn(2, 2, 10));
        columns.Append(CreateColumn(3, 3, 13));
        columns.Append(CreateColumn(4, 4, 12));
        columns.Append(CreateColumn(5, 5, 10));
        columns.Append(CreateColumn(6, 6, 17));
      }
      return columns;
    }

    /// <summary>
    /// The local success flag is captured by the worker lambda and written there. Join blocks the
    /// caller until the worker ends, so the value returned is the worker's final result.
    /// </summary>
    private bool CreateDataSet()
    {
      bool success = true;
      try
      {
        // The fetch and the report generation run on a background thread, and the caller waits for
        // it to finish so the result reflects the fetch.
        Thread thread1 = new Thread(() =>
        {
          try
          {
          string outputFileName1 = string.Empty;

          if(Directory.Exists(@"C:\\MMSTemp") == false)
          {
            DirectoryInfo dIC = Directory.CreateDirectory(@"C:\\MMSTemp");
          }

          // Report generation depends on this result; when it is false no server folder is made,
          // no reports are written and false is returned.
          success = GetConfiguration(GetURL("ip_inputs_config"), Resources.IPINPUTCONFIG_ + locSelInput.ControllerID, Convert.ToUInt32(locSelInput.Address));

          if(success)
          {
            // Reports go into a subfolder named after the current MMS server name.
            if(Directory.Exists(@"C:\\MMSTemp\\" + ApplicationModel.Current.MmsClient.MmsServerName) == false)
            {
              DirectoryInfo _iPInputConfigDI = Directory.CreateDirectory(@"C:\\MMSTemp\\" + ApplicationModel.Current.MmsClient.MmsServerName);
            }

            // Walks the FileContentTypes values from IpInputConnection to ProductIDPage inclusive
            // by integer cast, so every value in that numeric range is exported. A new content
            // type must fall inside it to be included.
            for(int t = (int)FileContentTypes.IpInputConnection; t <= (int)FileContentTypes.ProductIDPage; t++)
            {
              outputFileName1 = GetFormattedModeName((FileContentTypes)t);
              GenerateReport(outputFileName1, (FileContentTypes)t);
            }
          }
          }
          catch(Exception ex)
          {
            // Exceptions on the worker are caught here; an unhandled exception on a .NET worker
            // thread would end the process instead of reaching the outer catch.
            LogManager.LogDebug("Error creating report data in C:\\MMSTemp. " + ex);
            success = false;
          }
        });

        thread1.Start();
        thread1.Join();
      }
      catch(Exception e)
      {
        // This outer catch only sees failures from creating, starting or joining the thread;
        // errors from the worker's own steps are handled by the inner catch.
        LogManager.LogDebug("Error creating directory C:\\MMSTemp. " + e);
        success = false;
      }

      return success;
    }

    private string GetAudioBitDepthTimeInterval(string mode)
    {
      // Enum.Parse throws if mode is not an eIpAudioMode member name or number, and nothing here
      // catches it. The channel count is ignored; only bit depth and packet time pick the result.
      // For example, ST2110_30_4CH_24BIT_48K_1MS gives the L24 1 ms format.
      switch((eIpAudioMode)Enum.Parse(typeof(eIpAudioMode), mode))
      {
        //16 bit at 48K at 125 microsecond intervals
        case eIpAudioMode.ST2110_30_16CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_1CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_2CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_3CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_4CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_5CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_6CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_7CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_8CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_9CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_10CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_11CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_12CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_13CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_14CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_15CH_16BIT_48K_125US:

          return Resources.STREAM_FORMAT_2110_30_L16_48K_125US;
        //24 bit at 48K at 125 microsecond intervals
        case eIpAudioMode.ST2110_30_16CH_24BIT_48K_125US:
        case eIpAudioMode.ST2110_30_1CH_24BIT_48K_125US:
        case eIpAudioMode.ST2110_30_2CH_24BIT_48K_125US:
        case eIpAudioMode.ST2110_30_3CH_24BIT_48K_125US:
        case eIpAudioMode.ST2110_30_4CH_24BIT_48K_125US:
        case eIpAudioMode.ST2110_30_5CH_24BIT_48K_125US:
        case eIpAudioMode.ST2110_30_6CH_24BIT_48K_125US:
        case eIpAudioMode.ST2110_30_7CH_24BIT_48K_125US:
        case eIpAudioMode.ST2110_30_8CH_24BIT_48K_125US:
        case eIpAudioMode.ST2110_30_9CH_24BIT_48K_125US:
        case eIpAudioMode.ST2110_30_10CH_24BIT_48K_125US:
        case eIpAudioMode.ST2110_30_11CH_24BIT_48K_125US:
        case eIpAudioMode.ST2110_30_12CH_24BIT_48K_125US:
        case eIpAudioMode.ST2110_30_13CH_24BIT_48K_125US:
        case eIpAudioMode.ST2110_30_14CH_24BIT_48K_125US:
        case eIpAudioMode.ST2110_30_15CH_24BIT_48K_125US:

          return Resources.STREAM_FORMAT_2110_30_L24_48K_125US;
        //16 bit at 48K at 1 ms intervals
        case eIpAudioMode.ST2110_30_8CH_16BIT_48K_1MS:
        // Only 1 to 8 channel modes are listed for 1 ms packet time; modes with 9 to 16 channels
        // appear only in the 125 microsecond groups.
        case eIpAudioMode.ST2110_30_1CH_16BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_2CH_16BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_3CH_16BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_4CH_16BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_5CH_16BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_6CH_16BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_7CH_16BIT_48K_1MS:

          return Resources.STREAM_FORMAT_2110_30_L16_48K_1MS;
        //24 bit at 48K at 1 ms intervals
        case eIpAudioMode.ST2110_30_8CH_24BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_1CH_24BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_2CH_24BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_3CH_24BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_4CH_24BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_5CH_24BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_6CH_24BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_7CH_24BIT_48K_1MS:

          return Resources.STREAM_FORMAT_2110_30_L24_48K_1MS;

        // Any mode outside the four groups yields an empty string rather than an error.
        default:
          return string.Empty;
      }
    }

    private string GetAudioChannel(string mode)
    {
      // Returns the channel count as text for the report, regardless of bit depth or packet time.
      // For example, ST2110_30_12CH_16BIT_48K_125US gives "12". Any unlisted member gives "0", and
      // a name that isn't a member throws from Enum.Parse.
      switch((eIpAudioMode)Enum.Parse(typeof(eIpAudioMode), mode))
      {
        case eIpAudioMode.ST2110_30_1CH_16BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_1CH_24BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_1CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_1CH_24BIT_48K_125US:

          return "1";

        case eIpAudioMode.ST2110_30_2CH_16BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_2CH_24BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_2CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_2CH_24BIT_48K_125US:

          return "2";

        case eIpAudioMode.ST2110_30_3CH_16BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_3CH_24BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_3CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_3CH_24BIT_48K_125US:

          return "3";

        case eIpAudioMode.ST2110_30_4CH_16BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_4CH_24BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_4CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_4CH_24BIT_48K_125US:

          return "4";

        case eIpAudioMode.ST2110_30_5CH_16BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_5CH_24BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_5CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_5CH_24BIT_48K_125US:

          return "5";

        case eIpAudioMode.ST2110_30_6CH_16BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_6CH_24BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_6CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_6CH_24BIT_48K_125US:

          return "6";

        case eIpAudioMode.ST2110_30_7CH_16BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_7CH_24BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_7CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_7CH_24BIT_48K_125US:

          return "7";

        case eIpAudioMode.ST2110_30_8CH_16BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_8CH_24BIT_48K_1MS:
        case eIpAudioMode.ST2110_30_8CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_8CH_24BIT_48K_125US:

          return "8";

        case eIpAudioMode.ST2110_30_9CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_9CH_24BIT_48K_125US:

          return "9";

        case eIpAudioMode.ST2110_30_10CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_10CH_24BIT_48K_125US:

          return "10";

        case eIpAudioMode.ST2110_30_11CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_11CH_24BIT_48K_125US:

          return "11";

        case eIpAudioMode.ST2110_30_12CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_12CH_24BIT_48K_125US:

          return "12";

        case eIpAudioMode.ST2110_30_13CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_13CH_24BIT_48K_125US:

          return "13";

        case eIpAudioMode.ST2110_30_14CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_14CH_24BIT_48K_125US:

          return "14";

        case eIpAudioMode.ST2110_30_15CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_15CH_24BIT_48K_125US:

          return "15";

        case eIpAudioMode.ST2110_30_16CH_16BIT_48K_125US:
        case eIpAudioMode.ST2110_30_16CH_24BIT_48K_125US:

          return "16";

        default:
          return "0";
      }
    }

    private string GetVideoOutputStream2Mode(string mode)
    {
      // Matches display labels that put a CRLF between the standard and its description, so the
      // text must match exactly, line break included. Any other string is returned unchanged.
      switch(mode)
      {
        case ("ST 2110-22\r\n5:1 JPEG-XS"):
          return Resources.STREAM_FORMAT_2110_22_5_1_JPEG_XS_FORMATTED;

        case ("ST 2110-22\r\n10:1 JPEG-XS"):
          return Resources.STREAM_FORMAT_2110_22_10_1_JPEG_XS_FORMATTED;

        case ("ST 2110-22\r\n20:1 JPEG-XS"):
          return Resources.STREAM_FORMAT_2110_22_20_1_JPEG_XS_FORMATTED;

        case("ST 2110-20\r\nMonitor Output"):
          return Resources.STREAM_FORMAT_2110_20_Output_Monitor_FORMATTED;

        default:
          return mode;
      }
    }
    #endregion

    #region Spreadsheet Helper Methods
    private string Convert20227BoolToString(bool isEnabled)
    {
      // Turns the 2022-7 flag into the "On"/"Off" text used in the report cells.
      return isEnabled ? "On" : "Off";
    }
    #endregion
    /// <summary>
    /// Exports a spreadsheet report of the IP settings
    /// </summary>
    private void ExecuteExportXLSXCmd(object csvInfo)
    {
      // The export panel only appears if CreateDataSet succeeded. On failure nothing on screen
      // changes here, and the error is only logged.
      if(CreateDataSet())
      {
        // Puts the file-ops panel in export mode and hides the IP config panel and board buttons,
        // using Hidden so their layout space is kept.
        ExportBtnText = "Export";
        IsExport = true;
        FileOpsVisibility = Visibility.Visible;
        IPConfigVisibility = Visibility.Hidden;
        BoardButtonsVisibility = Visibility.Hidden;
        BulkConfigFileOpsVisibility = Visibility.Visible;
        CollapsePopUps();
        GridWidth = 1095;
      }
    }
  }
}
