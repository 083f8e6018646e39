using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.IO;
using System.Net;
using LogNut;
using MMS_Master.Pages;

//------------------------------------------------------------------------------
//File:         VideoIPControlVM.Report.cs
//Description:  Page state and the IP input configuration report used by the
//              auto range setters and the spreadsheet export
//------------------------------------------------------------------------------

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
  public partial class VideoIPControlVM : IPControlVMBase
  {
    /// <summary>
    /// The input whose controller and address the IP input configuration is fetched for.
    /// </summary>
    private class IpInputLocation
    {
      public int ControllerID { get; set; }
      public uint Address { get; set; }
    }

    /// <summary>
    /// The input the page has selected (SelectedSystemIndex, which ExecuteCmdSelectInput sets as
    /// the page's knob and keypad select it, 1-based): the board it sits on and its 0-based index,
    /// the address the frame knows it by.
    /// </summary>
    private IpInputLocation locSelInput
    {
      get { return new IpInputLocation { ControllerID = currentVideoBoard, Address = (uint)(SelectedSystemIndex - 1) }; }
    }

    /// <summary>
    /// Lines of the IP input configuration last fetched by GetConfiguration.
    /// </summary>
    private string[] _ipInputConfigLines = new string[0];

    /// <summary>
    /// The VideoIPControl page registers its system index knob in OnLoaded, so the page is loaded
    /// once that knob is set.
    /// </summary>
    private bool IsPageLoaded()
    {
      return KnobControls != null && KnobControls.Length > 0 && KnobControls[0] != null;
    }

    private string GetURL(string page)
    {
      return "http://" + ApplicationModel.Current.MmsClient.MmsServerName + "/" + page;
    }

    /// <summary>
    /// Fetches the configuration page for the input at the given address into the server's temp
    /// folder. Returns false when the fetch fails.
    /// </summary>
    private bool GetConfiguration(string url, string fileName, uint address)
    {
      try
      {
        string folder = @"C:\\MMSTemp\\" + ApplicationModel.Current.MmsClient.MmsServerName;
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, fileName);
        using(WebClient client = new WebClient())
        {
          client.DownloadFile(url + "?address=" + address, path);
        }
        _ipInputConfigLines = File.ReadAllLines(path);
        return true;
      }
      catch(Exception e)
      {
        LogManager.LogException(e);
        return false;
      }
    }

    private string GetFormattedModeName(FileContentTypes type)
    {
      return Path.Combine(@"C:\\MMSTemp\\" + ApplicationModel.Current.MmsClient.MmsServerName, type.ToString() + ".xlsx");
    }

    /// <summary>
    /// Writes the fetched configuration as one sheet, one row per line, with the column widths of
    /// the report's sheet.
    /// </summary>
    private void GenerateReport(string fileName, FileContentTypes type)
    {
      int sheetId = (int)type - (int)FileContentTypes.IpInputConnection + 1;
      using(SpreadsheetDocument document = SpreadsheetDocument.Create(fileName, SpreadsheetDocumentType.Workbook))
      {
        WorkbookPart workbookPart = document.AddWorkbookPart();
        workbookPart.Workbook = new Workbook();
        WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
        SheetData sheetData = new SheetData();
        foreach(string line in _ipInputConfigLines)
        {
          Row row = new Row();
          foreach(string field in line.Split(','))
          {
            row.Append(new Cell() { DataType = CellValues.String, CellValue = new CellValue(field) });
          }
          sheetData.Append(row);
        }
        worksheetPart.Worksheet = new Worksheet(CreateColumns(sheetId), sheetData);
        Sheets sheets = workbookPart.Workbook.AppendChild(new Sheets());
        sheets.Append(new Sheet() { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = (UInt32)sheetId, Name = type.ToString() });
        workbookPart.Workbook.Save();
      }
    }
  }
}
