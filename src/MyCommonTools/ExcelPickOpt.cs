using System;
using System.IO;
using System.Windows.Forms;

namespace MyCommonTools
{
    /// <summary>
    /// How to pick a capacity table out of one sheet: from SourceStartRow down, blocks of
    /// RowsOfSameModel rows belong to one model; each row gives ValuesCount values, from
    /// SourceStartCol every SourceSteps columns. Subclasses choose the layout per sheet.
    /// </summary>
    public class ExcelPickOpt
    {
        public ExcelCommonOpt SourceExcel;
        public int SourceStartRow = 1;
        public int SourceStartCol = 1;
        public int SourceSteps = 1;
        public int ValuesCount = 1;
        public int RowsOfSameModel = 1;

        /// <summary>
        /// Sets the layout for sheet 'index' of SourceExcel.
        /// </summary>
        public virtual void SetPickingConfig(int index)
        {
        }

        public void SetPickingConfig(int startRow, int startCol, int steps, int valuesCount, int rowsOfSameModel)
        {
            SourceStartRow = startRow;
            SourceStartCol = startCol;
            SourceSteps = steps;
            ValuesCount = valuesCount;
            RowsOfSameModel = rowsOfSameModel;
        }

        /// <summary>
        /// The model a row of the sheet belongs to; here the sheet name.
        /// </summary>
        public virtual string GetModel(int sheetIndex, int row)
        {
            return SourceExcel.NameOfSheets(sheetIndex);
        }
    }

    /// <summary>
    /// IDU cooling tables: assumed to be laid out as the heating ones (blocks per capacity code).
    /// </summary>
    public class IDUcoolingCapacityPicking : IDUheatingCapacityPicking
    {
    }

    /// <summary>
    /// ODU heating tables: assumed to be laid out as the cooling ones, the model in A1 followed by
    /// "heating capacity".
    /// </summary>
    public class ODUheatingCapacityPicking : ODUcoolingCapacityPicking
    {
        public override string GetModel(int sheetIndex, int row)
        {
            return base.GetModel(sheetIndex, row).Replace("heating capacity", "").Trim();
        }
    }

    /// <summary>
    /// Copies the capacity tables of every sheet of a source workbook into sheet 1 of a new one:
    /// one row per table row, the model in column 1 and the values after it. The new workbook is
    /// saved beside the source as "name-Picked.xlsx".
    /// </summary>
    public class PickDataToNewFile
    {
        /// <summary>
        /// The source workbook; when not set, Execute asks for it.
        /// </summary>
        public string SourceFile;
        /// <summary>
        /// The file written by the last successful Execute.
        /// </summary>
        public string TargetFile;

        public bool Execute(ExcelPickOpt picker)
        {
            if (string.IsNullOrEmpty(SourceFile))
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "Excel files(*.xlsx;*.xls)|*.xlsx;*.xls|All files(*.*)|*.*";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                SourceFile = dialog.FileName;
            }
            ExcelCommonOpt source = new ExcelCommonOpt(SourceFile);
            ExcelCommonOpt newFile = new ExcelCommonOpt();
            if (!source.ExcelWorkedOK() || !newFile.ExcelWorkedOK())
            {
                source.ExitExcel();
                newFile.ExitExcel();
                return false;
            }
            picker.SourceExcel = source;
            try
            {
                int newRow = 1;
                for (int s = 1; s <= source.GetSheetsCount(); s++)
                {
                    picker.SetPickingConfig(s);
                    if (picker.RowsOfSameModel < 1)
                    {
                        continue;
                    }
                    // A block is read while its first row has a value in the start column.
                    for (int block = picker.SourceStartRow;
                        source.GetCellContent(s, block, picker.SourceStartCol) != null;
                        block += picker.RowsOfSameModel)
                    {
                        for (int row = block; row < block + picker.RowsOfSameModel; row++)
                        {
                            newFile.SetCellContent(1, newRow, 1, picker.GetModel(s, row));
                            for (int k = 0; k < picker.ValuesCount; k++)
                            {
                                newFile.SetCellContent(1, newRow, k + 2,
                                    source.GetCellContent(s, row, picker.SourceStartCol + k * picker.SourceSteps));
                            }
                            newRow++;
                        }
                    }
                }
                TargetFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(SourceFile)),
                    Path.GetFileNameWithoutExtension(SourceFile) + "-Picked.xlsx");
                newFile.SaveAs(TargetFile);
            }
            catch
            {
                TargetFile = null;
                return false;
            }
            finally
            {
                source.ExitExcel();
                newFile.ExitExcel();
            }
            return true;
        }
    }
}
