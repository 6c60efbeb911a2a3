using System;
using System.Collections.Generic;

namespace MyCommonTools
{
    /// <summary>
    /// An operation from a sheet of a source workbook to a sheet of a target workbook, each from a
    /// start cell. Subclasses (CopyCommand) do the work in ExecCommand after calling this one.
    /// </summary>
    public class ExcelCommand
    {
        public ExcelCommonOpt SourceExcelOptObj { get; protected set; }
        public ExcelCommonOpt TargetExcelOptObj { get; protected set; }
        public AbstractReader SourceReader { get; protected set; }
        public AbstractWriter TargetWriter { get; protected set; }

        protected int SourceIndex;
        protected int TargetIndex;
        protected ExcelCellLocation SourceStart;
        protected ExcelCellLocation TargetStart;

        public void SetDataSource(ExcelCommonOpt source, int sourceIndex, ExcelCommonOpt target, int targetIndex)
        {
            SourceExcelOptObj = source;
            SourceIndex = sourceIndex;
            TargetExcelOptObj = target;
            TargetIndex = targetIndex;
        }

        public void SetLocation(int sourceRow, int sourceCol, int targetRow, int targetCol)
        {
            SourceStart = new ExcelCellLocation(sourceRow, sourceCol);
            TargetStart = new ExcelCellLocation(targetRow, targetCol);
        }

        /// <summary>
        /// Hands the workbooks, sheets and start cells to the reader and the writer.
        /// </summary>
        public virtual bool ExecCommand(AbstractReader reader, AbstractWriter writer)
        {
            SourceReader = reader;
            TargetWriter = writer;
            if (reader == null || writer == null)
            {
                return false;
            }
            reader.SetDataSource(SourceExcelOptObj, SourceIndex, SourceStart);
            writer.SetDataSource(TargetExcelOptObj, TargetIndex, TargetStart);
            return true;
        }

        /// <summary>
        /// Both workbooks open, reader, writer and start cells set.
        /// </summary>
        public bool CommandIsOK()
        {
            return SourceExcelOptObj != null && SourceExcelOptObj.ExcelWorkedOK()
                && TargetExcelOptObj != null && TargetExcelOptObj.ExcelWorkedOK()
                && SourceReader != null && TargetWriter != null
                && SourceStart != null && TargetStart != null;
        }

        /// <summary>
        /// Cell offsets from a position ini file:
        /// [Overview] Count=N, and [PositionK] (K = 1..N) SourceRow, SourceCol, TargetRow,
        /// TargetCol. A missing key counts as 0.
        /// </summary>
        internal static List<ExcelCellLocation> ReadPositions(string iniFile, string rowKey, string colKey)
        {
            IniFile ini = new IniFile(iniFile);
            List<ExcelCellLocation> list = new List<ExcelCellLocation>();
            int count = ToInt(ini.IniReadValue("Overview", "Count"));
            for (int k = 1; k <= count; k++)
            {
                string section = "Position" + k.ToString();
                list.Add(new ExcelCellLocation(ToInt(ini.IniReadValue(section, rowKey)),
                    ToInt(ini.IniReadValue(section, colKey))));
            }
            return list;
        }

        private static int ToInt(string s)
        {
            return s.Trim().Length == 0 ? 0 : Convert.ToInt32(s.Trim());
        }
    }

    /// <summary>
    /// Reads the cells at start + each offset, in the order of the offsets.
    /// </summary>
    public class ExcelSelectReader : AbstractReader
    {
        public ExcelSelectReader(List<ExcelCellLocation> positions)
        {
            SetPositions(positions);
        }

        public static List<ExcelCellLocation> GetPositions(string iniFile)
        {
            return ExcelCommand.ReadPositions(iniFile, "SourceRow", "SourceCol");
        }

        public override List<object> GetData()
        {
            List<object> data = new List<object>();
            foreach (ExcelCellLocation p in position)
            {
                data.Add(source.GetCellContent(index, start.Row + p.Row, start.Col + p.Col));
            }
            return data;
        }
    }

    /// <summary>
    /// Writes the values to start + each offset, value k to offset k.
    /// </summary>
    public class ExcelSelectWriter : AbstractWriter
    {
        public ExcelSelectWriter(List<ExcelCellLocation> positions)
        {
            SetPositions(positions);
        }

        public static List<ExcelCellLocation> GetPositions(string iniFile)
        {
            return ExcelCommand.ReadPositions(iniFile, "TargetRow", "TargetCol");
        }

        public override bool PutData(List<object> src)
        {
            for (int k = 0; k < src.Count && k < position.Count; k++)
            {
                ExcelCellLocation p = position[k];
                target.SetCellContent(index, start.Row + p.Row, start.Col + p.Col, src[k]);
            }
            return true;
        }
    }
}
