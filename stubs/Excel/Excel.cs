// Stand-in for Microsoft.Office.Interop.Excel (Excel automation, which needs Excel itself): the
// members the program calls, writing a real .xlsx through ClosedXML.
using System;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlVAlign { xlVAlignCenter = -4108 }
    public enum XlFileFormat { xlOpenXMLWorkbook = 51 }
    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public class Application
    {
        public bool Visible { get; set; }
        public bool UserControl { get; set; }
        public bool Ready { get { return true; } }
        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>There is no Excel process here to end.</summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public _Workbook Add(object Template = null)
        {
            return new _Workbook();
        }
    }

    public class _Workbook
    {
        private readonly XLWorkbook book = new XLWorkbook();

        public _Workbook()
        {
            ActiveSheet = new _Worksheet(book.AddWorksheet("Sheet1"));
        }

        public _Worksheet ActiveSheet { get; }

        /// <summary>
        /// Only Filename is used here. FileFormat, the passwords and the other options are ignored,
        /// unlike Excel, which applies them.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, object AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            book.SaveAs(Filename.ToString());
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            // The workbook is released without saving, whatever SaveChanges says, where Excel
            // saves when it is true.
            book.Dispose();
        }
    }

    public class _Worksheet
    {
        private readonly IXLWorksheet sheet;

        public _Worksheet(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>Every cell of the sheet: Cells[row, column].</summary>
        public Range Cells { get { return new Range(sheet.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber)); } }

        /// <summary>An area by its corner addresses: Range["A1", "BA1"].</summary>
        public Range Range { get { return Cells; } }

        public Range this[object Cell1, object Cell2] { get { return (Range)Range[Cell1, Cell2]; } }
    }

    public class Range
    {
        private readonly IXLRange range;

        public Range(IXLRange range)
        {
            this.range = range;
        }

        /// <summary>
        /// Numbers pick one cell (row, column); addresses pick the area between two corners. Setting
        /// it writes the value as text.
        /// </summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get
            {
                if (RowIndex is string)
                    return new Range(range.Worksheet.Range(RowIndex.ToString() + ":" + ColumnIndex.ToString()));
                IXLCell cell = range.Cell(Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex));
                return new Range(cell.AsRange());
            }
            set
            {
                IXLCell cell = range.Cell(Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex));
                cell.Value = value == null ? "" : value.ToString();
            }
        }

        public Font Font { get { return new Font(range); } }
        public Interior Interior { get { return new Interior(range); } }

        public string NumberFormat
        {
            get { return range.Style.NumberFormat.Format; }
            set { range.Style.NumberFormat.Format = value; }
        }

        public XlVAlign VerticalAlignment
        {
            // The getter always reports center, and the setter centres whatever value it is given.
            // Excel reads and applies the actual alignment.
            get { return XlVAlign.xlVAlignCenter; }
            set { range.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center; }
        }

        /// <summary>
        /// Returns this same range, not its whole columns as Excel does.
        /// </summary>
        public Range EntireColumn { get { return this; } }

        public void AutoFit()
        {
            range.Worksheet.Columns(range.FirstColumn().ColumnNumber(), range.LastColumn().ColumnNumber()).AdjustToContents();
        }
    }

    public class Font
    {
        private readonly IXLRange range;
        public Font(IXLRange range) { this.range = range; }
        public bool Bold { get { return range.Style.Font.Bold; } set { range.Style.Font.Bold = value; } }
    }

    public class Interior
    {
        private readonly IXLRange range;
        public Interior(IXLRange range) { this.range = range; }
        /// <summary>An OLE colour (0x00BBGGRR), as ColorTranslator.ToOle gives it.</summary>
        public object Color
        {
            // Reading Color always gives 0 here, whereas Excel gives the range's fill colour.
            get { return 0; }
            set { range.Style.Fill.BackgroundColor = XLColor.FromColor(System.Drawing.ColorTranslator.FromOle(Convert.ToInt32(value))); }
        }
    }
}
