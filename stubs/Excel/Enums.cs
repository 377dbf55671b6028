// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel), written for the two
// licence-log counters so they run where Excel cannot: plain classes over an in-memory workbook,
// saved in a plain XML form of its own. The .xlsx files it writes are this stand-in's XML, not
// real Excel files.
//
// This file: the enumerations the counters pass, with only the values they use. The numbers are
// this stand-in's own; the saved XML records the names.
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>File format for Workbook.SaveAs (the stand-in always writes its XML form).</summary>
    public enum XlFileFormat
    {
        xlOpenXMLWorkbook,
    }

    /// <summary>Access mode for Workbook.SaveAs (accepted and ignored).</summary>
    public enum XlSaveAsAccessMode
    {
        xlNoChange,
        xlExclusive,
    }

    /// <summary>What Range.PasteSpecial pastes (values are all the stand-in holds).</summary>
    public enum XlPasteType
    {
        xlPasteAll,
    }

    /// <summary>The operation Range.PasteSpecial applies between target and copied values.</summary>
    public enum XlPasteSpecialOperation
    {
        xlPasteSpecialOperationMultiply,
    }

    /// <summary>Whether Chart.ChartWizard takes one series per column or per row.</summary>
    public enum XlRowCol
    {
        xlColumns,
        xlRows,
    }

    /// <summary>Chart kinds (Chart.ChartType).</summary>
    public enum XlChartType
    {
        xlColumnClustered,
        xlLine,
        xlPie,
    }

    /// <summary>Axis kind for Chart.Axes.</summary>
    public enum XlAxisType
    {
        xlValue,
    }

    /// <summary>Axis group for Chart.Axes.</summary>
    public enum XlAxisGroup
    {
        xlPrimary,
    }

    /// <summary>Data label kind for Chart.ApplyDataLabels.</summary>
    public enum XlDataLabelsType
    {
        xlDataLabelsShowPercent,
    }
}
