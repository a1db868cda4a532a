// Stand-in for Syncfusion.XlsIO's workbook API (ExcelEngine, IApplication, IWorkbook, IWorksheet,
// IRange): the plain calls that create a workbook, write cells and save it as .xlsx to a stream.
// The workbook itself is a ClosedXML XLWorkbook, so what is saved is a real .xlsx file.
using System;
using System.IO;
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public interface IApplication
    {
        IWorkbooks Workbooks { get; }
    }

    public interface IWorkbooks
    {
        IWorkbook Create(int worksheetCount);
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }

        void SaveAs(Stream stream);

        void Close();
    }

    public interface IWorksheets
    {
        IWorksheet this[int index] { get; }
    }

    public interface IWorksheet
    {
        // The whole sheet; its indexers give a cell ("A1", or row and column from 1) or a block ("A1:C3").
        IRange Range { get; }
    }

    public interface IRange
    {
        IRange this[string address] { get; }

        IRange this[int row, int column] { get; }

        // Sets every cell of the range.
        string Text { set; }
    }

    public class ExcelEngine : IDisposable
    {
        public IApplication Excel { get; } = new ExcelApplication();

        public void Dispose()
        {
        }
    }

    class ExcelApplication : IApplication, IWorkbooks
    {
        public IWorkbooks Workbooks => this;

        public IWorkbook Create(int worksheetCount)
        {
            var workbook = new XLWorkbook();
            for (int i = 1; i <= worksheetCount; i++)
                workbook.Worksheets.Add("Sheet" + i);
            return new Workbook(workbook);
        }
    }

    class Workbook : IWorkbook, IWorksheets
    {
        readonly XLWorkbook workbook;

        public Workbook(XLWorkbook workbook)
        {
            this.workbook = workbook;
        }

        public IWorksheets Worksheets => this;

        public IWorksheet this[int index] => new Worksheet(workbook.Worksheet(index + 1));

        public void SaveAs(Stream stream) => workbook.SaveAs(stream);

        public void Close() => workbook.Dispose();
    }

    class Worksheet : IWorksheet
    {
        readonly IXLWorksheet sheet;

        public Worksheet(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public IRange Range => new Range(sheet.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber));
    }

    class Range : IRange
    {
        readonly IXLRange range;

        public Range(IXLRange range)
        {
            this.range = range;
        }

        public IRange this[string address] => new Range(range.Worksheet.Range(address));

        public IRange this[int row, int column] => new Range(range.Worksheet.Range(row, column, row, column));

        public string Text
        {
            set => range.Value = value;
        }
    }
}
