using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    /// <summary>
    /// The stylesheet of the exported IP configuration workbook. Cell format 0 is the default,
    /// 1 a data cell (thin border) and 2 a column header (bold, thin border).
    /// </summary>
    internal static class IPConfigSheetStyle
    {
        internal static Stylesheet Create()
        {
            Fonts fonts = new Fonts(
                new Font(new FontSize() { Val = 11D }, new FontName() { Val = "Calibri" }),
                new Font(new Bold(), new FontSize() { Val = 11D }, new FontName() { Val = "Calibri" }));

            // The first two fills are the ones every workbook must start with.
            Fills fills = new Fills(
                new Fill(new PatternFill() { PatternType = PatternValues.None }),
                new Fill(new PatternFill() { PatternType = PatternValues.Gray125 }));

            Borders borders = new Borders(
                new Border(),
                new Border(
                    new LeftBorder() { Style = BorderStyleValues.Thin },
                    new RightBorder() { Style = BorderStyleValues.Thin },
                    new TopBorder() { Style = BorderStyleValues.Thin },
                    new BottomBorder() { Style = BorderStyleValues.Thin },
                    new DiagonalBorder()));

            CellFormats cellFormats = new CellFormats(
                new CellFormat(),
                new CellFormat() { FontId = 0, FillId = 0, BorderId = 1, ApplyBorder = true },
                new CellFormat() { FontId = 1, FillId = 0, BorderId = 1, ApplyFont = true, ApplyBorder = true });

            return new Stylesheet(fonts, fills, borders, cellFormats);
        }
    }
}
