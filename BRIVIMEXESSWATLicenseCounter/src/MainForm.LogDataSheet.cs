/*
 * Exports license logs for four products (SOLIDWORKS, SWPDM, SWComposer, SWSimulation) into Excel
 * workbooks. The method first checks that at least one product has serial numbers and at least one
 * license count is set. It then calls SaveNewExcel once per product that qualifies and records, by
 * fixed index, each product's row count, source array and output path. A second pass drives Excel
 * through COM to open each saved workbook, fill it, format it and save it in the same place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;
using BRIVIMEX.ES.SWAT.LicenseCounter.Properties;
using Excel = Microsoft.Office.Interop.Excel;

namespace BRIVIMEX.ES.SWAT.LicenseCounter
{
    public partial class MainForm : Form
    {
        #region MainForm用
        /// <summary>
        /// Returns false if no serial numbers were collected, if every license count is zero, if
        /// any SaveNewExcel call fails, or if Excel cannot be started. Returns true once every
        /// qualifying product's workbook has been filled and saved.
        /// </summary>
        private bool outExcelMain()
        {
            // The four serial lists are read once into locals, so the checks and the row counts
            // below all use the same lists.
            List<string> swList = snListSW;
            List<string> pdmList = snListSWPDM;
            List<string> compList = snListSWCOMP;
            List<string> simList = snListSWSIM;
            if (swList.Count == 0 && pdmList.Count == 0 && compList.Count == 0 && simList.Count == 0)
            {
                MessageBox.Show(Resources.MSG_015, Program.APP_NAME);
                return false;
            }
            // Every license counter on the form must be zero for this error, so one non-zero count
            // in any product lets the export go on.
            if (this.numLicSt.Value == 0M && this.numLicPro.Value == 0M && this.numLicPrm.Value == 0M && this.numLicPrmWithSimPro.Value == 0M && this.numLicPrmWithSimPrm.Value == 0M && this.numLicPDMStdCE.Value == 0M && this.numLicPDMStdCB.Value == 0M && this.numLicPDMStdVW.Value == 0M && this.numLicPDMProCE.Value == 0M && this.numLicPDMProCEW.Value == 0M && this.numLicPDMProCB.Value == 0M && this.numLicPDMProCBW.Value == 0M && this.numLicPDMProVW.Value == 0M && this.numLicCOMP.Value == 0M && this.numLicCOMPCK.Value == 0M && this.numLicCOMPPT.Value == 0M && this.numLicCOMPPY.Value == 0M && this.numLicCOMPSY.Value == 0M && this.numLicCOMPEPSY.Value == 0M && this.numLicSimStd.Value == 0M && this.numLicSimPro.Value == 0M && this.numLicSimPrm.Value == 0M && this.numLicSimFlw.Value == 0M)
            {
                MessageBox.Show(Resources.MSG_039 + "\r\n" + Resources.MSG_040, Program.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // These three lists run in parallel, with one entry per product at a fixed index: 0
            // SOLIDWORKS, 1 SWPDM, 2 SWComposer, 3 SWSimulation. The loop below depends on every
            // branch adding exactly one entry to each list.
            List<int> rowCounts = new List<int>();
            List<string[,]> licenseArrays = new List<string[,]>();
            List<string> outPaths = new List<string>();
            // Starts true, and each later product combines its result with &=, so a single failed
            // SaveNewExcel makes the whole export stop before any workbook is filled.
            bool saved = true;
            if (swList.Count != 0)
            {
                // A product is exported only if it has serials and at least one of its own license
                // counts is non-zero; having serials alone is not enough.
                if (this.numLicSt.Value != 0M || this.numLicPro.Value != 0M || this.numLicPrm.Value != 0M || this.numLicPrmWithSimPro.Value != 0M || this.numLicPrmWithSimPrm.Value != 0M)
                {
                    // outPathSW is read only after this call returns.
                    saved = SaveNewExcel("SOLIDWORKS");
                    rowCounts.Add(swList.Count);
                    licenseArrays.Add(LicenseArrSW);
                    outPaths.Add(outPathSW);
                }
                else
                {
                    // A row count of -1 marks a product that the fill loop must skip; its array
                    // and path are set to null and empty.
                    rowCounts.Add(-1);
                    licenseArrays.Add(null);
                    // The path field is cleared when this product has serials but no license
                    // counts, so no path from an earlier run stays set for it.
                    outPathSW = string.Empty;
                    outPaths.Add(string.Empty);
                }
            }
            else
            {
                rowCounts.Add(-1);
                licenseArrays.Add(null);
                outPaths.Add(string.Empty);
            }
            if (pdmList.Count != 0)
            {
                if (this.numLicPDMStdCE.Value != 0M || this.numLicPDMStdCB.Value != 0M || this.numLicPDMStdVW.Value != 0M || this.numLicPDMProCE.Value != 0M || this.numLicPDMProCEW.Value != 0M || this.numLicPDMProCB.Value != 0M || this.numLicPDMProCBW.Value != 0M || this.numLicPDMProVW.Value != 0M)
                {
                    // &= still runs SaveNewExcel even when an earlier product has already failed,
                    // because the right-hand call is always evaluated.
                    saved &= SaveNewExcel("SWPDM");
                    rowCounts.Add(pdmList.Count);
                    licenseArrays.Add(LicenseArrSWPDM);
                    outPaths.Add(outPathSWPDM);
                }
                else
                {
                    rowCounts.Add(-1);
                    licenseArrays.Add(null);
                    outPathSWPDM = string.Empty;
                    outPaths.Add(string.Empty);
                }
            }
            else
            {
                rowCounts.Add(-1);
                licenseArrays.Add(null);
                outPaths.Add(string.Empty);
            }
            if (compList.Count != 0)
            {
                if (this.numLicCOMP.Value != 0M || this.numLicCOMPCK.Value != 0M || this.numLicCOMPPT.Value != 0M || this.numLicCOMPPY.Value != 0M || this.numLicCOMPSY.Value != 0M || this.numLicCOMPEPSY.Value != 0M)
                {
                    saved &= SaveNewExcel("SWComposer");
                    rowCounts.Add(compList.Count);
                    licenseArrays.Add(LicenseArrSWCOMP);
                    outPaths.Add(outPathSWCOMP);
                }
                else
                {
                    rowCounts.Add(-1);
                    licenseArrays.Add(null);
                    outPathSWCOMP = string.Empty;
                    outPaths.Add(string.Empty);
                }
            }
            else
            {
                rowCounts.Add(-1);
                licenseArrays.Add(null);
                outPaths.Add(string.Empty);
            }
            if (simList.Count != 0)
            {
                if (this.numLicSimStd.Value != 0M || this.numLicSimPro.Value != 0M || this.numLicSimPrm.Value != 0M || this.numLicSimFlw.Value != 0M)
                {
                    saved &= SaveNewExcel("SWSimulation");
                    rowCounts.Add(simList.Count);
                    licenseArrays.Add(LicenseArrSWSIM);
                    outPaths.Add(outPathSWSIM);
                }
                else
                {
                    rowCounts.Add(-1);
                    licenseArrays.Add(null);
                    outPathSWSIM = string.Empty;
                    outPaths.Add(string.Empty);
                }
            }
            else
            {
                rowCounts.Add(-1);
                licenseArrays.Add(null);
                outPaths.Add(string.Empty);
            }
            // The check happens after all four products have been handled, so workbooks created by
            // the earlier successful calls stay in place.
            if (!saved)
            {
                MessageBox.Show(Resources.MSG_016, Program.APP_NAME);
                return false;
            }
            // i runs from 0 to 3 inclusive, one pass for each of the four fixed product slots.
            for (int i = 0; i <= 3; i++)
            {
                if (rowCounts[i] != -1)
                {
                    // The row count equals the product's serial list count, with 8 columns.
                    // Array.Copy treats both two-dimensional arrays as flat row-major runs; for
                    // example, 3 serials give a 3×8 buffer of 24 strings.
                    string[,] data = new string[rowCounts[i], 8];
                    Array.Copy(licenseArrays[i], data, licenseArrays[i].Length);
                    Excel.Application application = null;
                    Excel.Workbooks workbooks = null;
                    Excel.Workbook workbook = null;
                    Excel.Worksheet worksheet = null;
                    try
                    {
                        try
                        {
                            // A new Excel instance is started for each product and shut down in
                            // the finally block. If it fails to start, the method returns false
                            // and the finally block releases nothing because application is still
                            // null.
                            application = new Excel.ApplicationClass();
                            application.DisplayAlerts = false;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, Program.APP_NAME);
                            application = null;
                            return false;
                        }
                        if (application != null)
                        {
                            workbooks = application.Workbooks;
                            // Opens the workbook at the path recorded for this product, which
                            // SaveNewExcel has just created.
                            workbook = workbooks.Open(outPaths[i], Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                            worksheet = (Excel.Worksheet)workbook.ActiveSheet;
                            worksheet.Name = Resources.sheetName1;
                            int rowCount = data.GetLength(0);
                            Excel.Range range = null;
                            // Data starts at A2 so that row 1 stays free for the headers written
                            // later.
                            Excel.Range startCell = worksheet.get_Range("A2", Type.Missing);
                            // The target range is capped at EXCEL_MAX_ROW rows. With more data
                            // than that, only the first EXCEL_MAX_ROW rows of the array reach the
                            // sheet, because Excel fills only the cells of the range it is given.
                            if (rowCount <= EXCEL_MAX_ROW)
                            {
                                range = startCell.get_Resize(data.GetLength(0), 8);
                            }
                            else
                            {
                                range = startCell.get_Resize(EXCEL_MAX_ROW, 8);
                            }
                            if (startCell != null)
                            {
                                Marshal.ReleaseComObject(startCell);
                            }
                            range.set_Value(Type.Missing, data);
                            if (range != null)
                            {
                                Marshal.ReleaseComObject(range);
                            }
                            Excel.Range cells = worksheet.Cells;
                            // A1 temporarily holds the number 1. It is copied and pasted onto
                            // column H with the Multiply operation, which turns column H values
                            // into numbers.
                            cells[1, 1] = 1;
                            if (cells != null)
                            {
                                Marshal.ReleaseComObject(cells);
                            }
                            startCell = worksheet.get_Range("A1", Type.Missing);
                            range = startCell.get_Resize(1, 1);
                            if (startCell != null)
                            {
                                Marshal.ReleaseComObject(startCell);
                            }
                            range.Copy(Type.Missing);
                            Excel.Range pasteRange = null;
                            Excel.Range pasteStart = worksheet.get_Range("H2", Type.Missing);
                            // This test uses < while the one above uses <=. When the row count
                            // equals EXCEL_MAX_ROW, both branches give the same size, so column H
                            // covers the same rows as the data.
                            if (rowCount < EXCEL_MAX_ROW)
                            {
                                pasteRange = pasteStart.get_Resize(data.GetLength(0), 1);
                            }
                            else
                            {
                                pasteRange = pasteStart.get_Resize(EXCEL_MAX_ROW, 1);
                            }
                            // Paste Special with Multiply multiplies every cell from H2 downward
                            // by the copied 1. Numbers stored as text in the string array
                            // therefore become numeric values, and their amounts stay the same.
                            pasteRange.PasteSpecial(Excel.XlPasteType.xlPasteAll, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationMultiply, Type.Missing, Type.Missing);
                            if (range != null)
                            {
                                Marshal.ReleaseComObject(range);
                            }
                            if (pasteStart != null)
                            {
                                Marshal.ReleaseComObject(pasteStart);
                            }
                            if (pasteRange != null)
                            {
                                Marshal.ReleaseComObject(pasteRange);
                            }
                            // Each header variable takes its own Cells reference from the
                            // worksheet, and each one is released separately afterwards.
                            Excel.Range headerCell1 = worksheet.Cells;
                            Excel.Range headerCell2 = worksheet.Cells;
                            Excel.Range headerCell3 = worksheet.Cells;
                            Excel.Range headerCell4 = worksheet.Cells;
                            Excel.Range headerCell5 = worksheet.Cells;
                            Excel.Range headerCell6 = worksheet.Cells;
                            Excel.Range headerCell7 = worksheet.Cells;
                            Excel.Range headerCell8 = worksheet.Cells;
                            // Writing the first header replaces the temporary 1 in A1, so nothing
                            // from the multiply step is left in the sheet.
                            headerCell1[1, 1] = Resources.sheet1_Cell1;
                            headerCell2[1, 2] = Resources.sheet1_Cell2;
                            headerCell3[1, 3] = Resources.sheet1_Cell3;
                            headerCell4[1, 4] = Resources.sheet1_Cell4;
                            headerCell5[1, 5] = Resources.sheet1_Cell5;
                            headerCell6[1, 6] = Resources.sheet1_Cell6;
                            headerCell7[1, 7] = Resources.sheet1_Cell7;
                            headerCell8[1, 8] = Resources.sheet1_Cell8;
                            if (headerCell1 != null)
                            {
                                Marshal.ReleaseComObject(headerCell1);
                            }
                            if (headerCell2 != null)
                            {
                                Marshal.ReleaseComObject(headerCell2);
                            }
                            if (headerCell3 != null)
                            {
                                Marshal.ReleaseComObject(headerCell3);
                            }
                            if (headerCell4 != null)
                            {
                                Marshal.ReleaseComObject(headerCell4);
                            }
                            if (headerCell5 != null)
                            {
                                Marshal.ReleaseComObject(headerCell5);
                            }
                            if (headerCell6 != null)
                            {
                                Marshal.ReleaseComObject(headerCell6);
                            }
                            if (headerCell7 != null)
                            {
                                Marshal.ReleaseComObject(headerCell7);
                            }
                            if (headerCell8 != null)
                            {
                                Marshal.ReleaseComObject(headerCell8);
                            }
                            Excel.Range columns = worksheet.Columns;
                            // AutoFit runs after the headers and data are in place, so column
                            // widths fit both.
                            columns.AutoFit();
                            if (columns != null)
                            {
                                Marshal.ReleaseComObject(columns);
                            }
                            range = worksheet.get_Range("A1", Type.Missing);
                            // Selecting A1 makes the workbook open at the top left cell, which
                            // also clears the copy selection made for the paste step.
                            range.Select();
                            if (range != null)
                            {
                                Marshal.ReleaseComObject(range);
                            }
                            // Saves over the same path in the xlsx format. DisplayAlerts was
                            // turned off earlier, so Excel does not ask before replacing the file.
                            workbook.SaveAs(outPaths[i], Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                        }
                    }
                    finally
                    {
                        // Runs on normal completion, on the early return when Excel fails to
                        // start, and on any exception. Excel is told to quit first, and then the
                        // worksheet, workbook, workbooks collection and application COM references
                        // are released from the innermost outward.
                        if (application != null)
                        {
                            application.Quit();
                        }
                        if (worksheet != null)
                        {
                            Marshal.ReleaseComObject(worksheet);
                        }
                        if (workbook != null)
                        {
                            Marshal.ReleaseComObject(workbook);
                        }
                        if (workbooks != null)
                        {
                            Marshal.ReleaseComObject(workbooks);
                        }
                        if (application != null)
                        {
                            Marshal.ReleaseComObject(application);
                        }
                    }
                }
            }
            // Reached only after every product whose row count is not -1 has had its workbook
            // filled and saved.
            return true;
        }
        #endregion
    }
}
