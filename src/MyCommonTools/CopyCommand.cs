/*
 * Copies data from SourceReader to TargetWriter once both the base command and CommandIsOK checks
 * pass. An empty read writes nothing. Any exception exits both Excel objects and makes the command
 * report false.
 */
using System;
using System.Collections.Generic;

namespace MyCommonTools
{
    public class CopyCommand : ExcelCommand
    {
        public override bool ExecCommand(AbstractReader reader, AbstractWriter writer)
        {
            if (!base.ExecCommand(reader, writer))
                return false;
            if (!CommandIsOK())
                return false;
            try
            {
                List<Object> obj = SourceReader.GetData();
                if (obj.Count > 0)
                    TargetWriter.PutData(obj);

            }
            catch
            {
                SourceExcelOptObj.ExitExcel();
                TargetExcelOptObj.ExitExcel();
                return false;
            }
            return true;
        }
    }
}
