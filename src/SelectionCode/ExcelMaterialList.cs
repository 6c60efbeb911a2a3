/*
 * Builds a material-list spreadsheet for a project by copying a template workbook from the
 * application's TemplateData folder to the target path, filling it through Excel automation, and
 * saving it in place. Row 1 gets localized column titles, and the two price titles carry the
 * configured price unit. Each material takes one row with a live price formula, and a final row
 * sums those formulas. It returns false when the template is missing, Excel cannot be created or
 * the workbook does not open, and true after saving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using MyCommonTools;
using System.Reflection;

namespace SelectionCode
{
    public class ExcelMaterialList{
        public static bool GenExcelMaterialList(MyProject CurProj, string filename)
        {

            // An existing file at the target path is removed first because File.Copy without the
            // overwrite flag throws when the destination already exists.
            if (System.IO.File.Exists(filename))
            {
                System.IO.File.Delete(filename);
            }
            string oldfilename = System.Windows.Forms.Application.StartupPath + "\\TemplateData\\MaterialList.xls";
            if (!System.IO.File.Exists(oldfilename))
            {
                return false;
            }
            // The template is copied, not opened directly, so the template itself is never changed
            // by the edits and the Save call below.
            System.IO.File.Copy(oldfilename, filename);


            ApplicationClass ExcelApp = new ApplicationClass();
            if (ExcelApp == null)
            {
                return false;
            }
            ExcelApp.Visible = false;
            Workbook workbook = ExcelApp.Workbooks._Open(filename, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

            if (workbook == null)
            {
                ExcelApp.Quit();
                return false;
            }
            // Excel interop collections are 1-based, so index 1 is the first worksheet of the
            // copied template.
            _Worksheet sheet = (_Worksheet)workbook.Sheets[1];
            sheet.Name = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.MaterialList");
            sheet.Cells[1, 1] = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.Model");
            sheet.Cells[1, 2] = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.Unit");
            sheet.Cells[1, 3] = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.Qty");
            sheet.Cells[1, 4] = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.Memo");
            sheet.Cells[1, 5] = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.UnitPrice") + "(" + MyCommonTools.MyAppConfig.MyConfig.PriceUnit + ")";
            sheet.Cells[1, 6] = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.SumPrice") + "(" + MyCommonTools.MyAppConfig.MyConfig.PriceUnit + ")";

            List<MaterialNode> ListMaterial = CurProj.GetMaterialList();
            double sum = 0.0;
            double subtotal = 0.0;

            
            Microsoft.Office.Interop.Excel.Range range;
            int i;
            // Material i goes on row i + 2 because row 1 holds the titles: the first material
            // lands on row 2.
            for (i = 0; i < ListMaterial.Count; i++)
            {
            
                sheet.Cells[i + 2, 1] = ListMaterial[i].Model;
                sheet.Cells[i + 2, 2] = ListMaterial[i].Unit;
                sheet.Cells[i + 2, 3] = ListMaterial[i].Quantity.ToString();
                sheet.Cells[i + 2, 4] = ListMaterial[i].Memo;
                sheet.Cells[i + 2, 5] = ListMaterial[i].UnitPrice.ToString();
                
                sum = ListMaterial[i].UnitPrice * ListMaterial[i].Quantity;
                range = sheet.get_Range("F" + (i + 2).ToString(), "F"+(i+2).ToString());
                // Column F gets a formula rather than a number so Excel computes quantity times
                // unit price itself; for row 2 the text is "=C2*E2".
                range.Formula = "=C"+(i+2).ToString()+"*E"+(i+2).ToString();
                range.NumberFormat = "0.00";
                subtotal += sum;

                
            }
            // After the loop i equals the material count, so the total row sits just below the
            // last item: with 3 materials, rows 2 to 4 hold items, row 5 holds the total and its
            // formula is "=SUM(F2:F4)".
            sheet.Cells[i + 2, 1] = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.Table.Content.Total");
            range = sheet.get_Range("F" + (i + 2).ToString(), "F" + (i + 2).ToString());
            range.Formula = "=SUM(F2:F" + (i + 1).ToString() + ")";
            range.NumberFormat = "0.00";
            // Save writes to the copied file at filename, then Quit closes the hidden Excel
            // instance.
            workbook.Save();
            ExcelApp.Quit();
            return true;
        }
    }
}
