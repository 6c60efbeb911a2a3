/*
 * Builds a numbered project report as a PDF or RTF file with iTextSharp, and can also write DXF
 * drawings into a folder beside it. A caller constructs NewPdfOnly with the project, the format
 * and the target path, then sets the public Contain flags, ODUsIncluded and the paper size before
 * calling GenDoc. GenDoc works through the project in a fixed order: cover page, material list,
 * room list, a block of pages for each included outdoor system, central-control pages, and then
 * DXF export. The report format and paper size are static fields, so all instances share them. The
 * nested static lookup classes and IntToBin turn model-ID suffixes and integers into the
 * fixed-width binary strings printed in the DIP-switch tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.rtf;
using MyCommonTools;

using Window = System.Windows.Forms;
using Font = iTextSharp.text.Font;
using Image = iTextSharp.text.Image;
using Color = iTextSharp.text.Color;

namespace SelectionCode
{
    /// <summary>
    /// Holds the report options and the iTextSharp tables that GenDoc fills. isPDF and isA4 are
    /// static, so every instance sees the format and paper size set most recently by any
    /// constructor or SetPaperSize call. The one-column tables are plain layout containers for
    /// headings: each holds a single borderless cell with the heading text.
    /// </summary>
    class NewPdfOnly
    {
        /// <summary>
        /// Source of all report data: outdoor and indoor designs, rooms, central-control graphs,
        /// client details and the power frequency that some ODU switch values depend on.
        /// </summary>
        private MyProject CurrentProject;
        private Table selection;
        /// <summary>
        /// Heading table for the current outdoor system. GenDoc replaces it with a new one-column
        /// table for each included system before adding that system's title cell.
        /// </summary>
        private Table OUT;
        
        /// <summary>
        /// PiPing, Wiring and DipSwitch hold the numbered sub-headings of the diagram and
        /// DIP-switch parts. Like OUT, they are recreated for each system, so the heading cell of
        /// one system is not carried into the next.
        /// </summary>
        private Table PiPing;
        /// <summary>
        /// Has the same name as the PipingConstrains class that GenDoc constructs further down. In
        /// a new-expression or a declaration, the name is looked up as a type. In ordinary
        /// expressions inside this class, it refers to this field.
        /// </summary>
        private Table PipingConstrains;
        private Table Wiring;
        private Table DipSwitch;
        /// <summary>
        /// GenDoc creates only one of pdf and rtf per call, chosen by isPDF. Each writer binds the
        /// document to the output file stream.
        /// </summary>
        private PdfWriter pdf;
        private RtfWriter rtf;
        /// <summary>
        /// Static report format. The constructor overwrites it from its argument, so creating
        /// another instance changes the format for all of them.
        /// </summary>
        public static bool isPDF;
        /// <summary>
        /// Static paper size. GenDoc reads it for the page size, the rows-per-page limit and the
        /// piping-image rotation threshold. The constructor resets it to true, so SetPaperSize must
        /// be called after construction to take effect.
        /// </summary>
        public static bool isA4;
        /// <summary>
        /// Full output path. GenDoc also builds two paths from it: the DXF folder, by cutting at
        /// the last '.', and the remembered report folder, by cutting at the last backslash.
        /// </summary>
        public  string FileName;
        /// <summary>
        /// Section switches read by GenDoc. ContainIDUspec, ContainODUspec, the two diagram flags
        /// and ContainDipSwitch apply inside each included outdoor system. The piping-constraints
        /// and refrigerant pages of an included system are written whatever these flags say.
        /// </summary>
        public bool ContainMaterialList, ContainRoomList, ContainIDUspec, ContainODUspec, ContainPipingDiagram, ContainWiringDiagram, ContainCentralCtrlDiagram,ContainDipSwitch,GeneratedDXFfile,GenExcelFile;
        /// <summary>
        /// Created once per instance, unlike the per-system tables. GenDoc adds its title cell each
        /// time it writes the design section.
        /// </summary>
        private Table DesignOfSystem = new Table(1);
        private Table CentralControl = new Table(1);
        /// <summary>
        /// On by default, unlike the Contain flags. While it is on, ODUsIncluded must be assigned,
        /// because GenDoc calls Contains on it for every outdoor system in the project.
        /// </summary>
        public bool DesignofSystemSelection = true;
        /// <summary>
        /// Filter for the design section. A system gets pages only if this list contains the
        /// ProjectODUsData object under that type's Equals. The list does not affect the DXF
        /// export, which covers every system.
        /// </summary>
        public List<ProjectODUsData> ODUsIncluded;

        /// <summary>
        /// Set by GenDoc to the numbered headings of the design and central-control sections. They
        /// keep the last values after GenDoc returns.
        /// </summary>
        public Phrase Title3, Title4;
        /// <summary>
        /// Font size of the top-level section titles and of the piping-constraints title. It is
        /// static, so changing it affects every instance.
        /// </summary>
        public static int TitleSize = 15;

        /// <summary>
        /// Stores the project, format and path. Every bool Contain field starts false because it
        /// has no initializer, while DesignofSystemSelection starts true. isA4 is forced back to A4
        /// for all instances.
        /// </summary>
        public NewPdfOnly(MyProject proj, bool ispdf,string filename)
        {
            isA4 = true;
            isPDF = ispdf;
            CurrentProject = proj;
            FileName = filename;
        }
        /// <summary>
        /// Writes the static isA4 field. The parameter shadows the field, so the class name
        /// qualifies the assignment.
        /// </summary>
        public void SetPaperSize(bool isA4)
        {
            NewPdfOnly.isA4 = isA4;
        }
        /// <summary>
        /// Writes the whole report to FileName. Returns true only when building the content and
        /// then closing the document and stream both succeed. An exception anywhere in the content
        /// stops all remaining sections, including the DXF export. The catch at the end closes the
        /// stream, shows a localized message box and returns false. Only after a successful close
        /// is the report folder saved to the configuration.
        /// </summary>
        public bool GenDoc()
        {
            Document doc;
            // Running number of the top-level sections. It prefixes every heading and is raised
            // only after a section that was actually written. For example, with the material list
            // off, the room list becomes section 1.
            int indexNo=1;
            // Also read by the catch, so a failure after the writer was created can still release
            // the file handle.
            FileStream stream = null;   // the package's writers leave it open: closed below
            // The A3 choice also raises the rows-per-page limit below, and it changes the page
            // width used to decide whether a piping drawing is rotated.
            if (isA4)
            {
                doc = new Document(PageSize.A4);
            }
            else
            {
                doc = new Document(PageSize.A3);
            }
            // Arial from the system fonts folder. IDENTITY_H with no
            // embedding allows non-Latin text from the language strings.
            BaseFont baseFont = BaseFont.CreateFont(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts), "ARIAL.TTF"), BaseFont.IDENTITY_H, false);
            Font FontOfI = new Font(baseFont, 12);
            try
            {
                /////////////***********System-Header and Footer***********/
                if (isPDF)
                {
                    // The writer must be bound to the document before doc.Open. The stream is
                    // assigned inside the call so the catch and the final close can reach it.
                    // FileMode.Create replaces any existing file at FileName.
                    pdf = PdfWriter.GetInstance(doc, stream = new FileStream(FileName, FileMode.Create));
                    // rtfHeaderFooter takes its logo, names and footer from static fields. All
                    // four must be set before the constructor below reads them. The same helper
                    // serves both output formats.
                    rtfHeaderFooter.LogoPicture = Window.Application.StartupPath + "\\Picture\\System\\ReportHeader.png";
                    rtfHeaderFooter.SoftwareName = MyAppConfig.LanguagesManager.GetLanguageString("MajorInformation.SoftwareName");
                    rtfHeaderFooter.ProjectName = CurrentProject.ProjectName;
                    rtfHeaderFooter.FooterStr1 = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.FooterText1");
                    // Constructed only for its effect on doc, since the new instance is not
                    // stored.
                    new rtfHeaderFooter(doc);
                }
                else
                {
                    // Same setup as the PDF branch, but with an RtfWriter on the stream. The
                    // header and footer fields are set in the same order.
                    rtf = RtfWriter.GetInstance(doc, stream = new FileStream(FileName, FileMode.Create));
                    rtfHeaderFooter.LogoPicture = Window.Application.StartupPath + "\\Picture\\System\\ReportHeader.png";
                    rtfHeaderFooter.SoftwareName = MyAppConfig.LanguagesManager.GetLanguageString("MajorInformation.SoftwareName");
                    rtfHeaderFooter.ProjectName = CurrentProject.ProjectName;
                    rtfHeaderFooter.FooterStr1 = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.FooterText1");
                    new rtfHeaderFooter(doc);
                }
                // This runs before doc.Open, so the reduced top and bottom margins already apply
                // to the first page.
                doc.SetMargins(doc.LeftMargin, doc.RightMargin, doc.TopMargin - 5, doc.BottomMargin - 5);  //adjust the Header and Footer position

                /*System property*/
                doc.Open();
                /************end**********/
                
                /*Welcome-page*/
                FirstPagertf.WellcomePicture = Window.Application.StartupPath + "\\Picture\\Welcome.png";
                // The cover-page helper also reads static fields, so every value is assigned
                // before its constructor at the end of this block. The phone, e-mail and fax lines
                // are a localized label followed directly by the project's value, with no
                // separator added by this code.
                FirstPagertf.CompanyName = MyAppConfig.LanguagesManager.GetLanguageString("MajorInformation.Company");
                FirstPagertf.ClientName = CurrentProject.ClientName;
                FirstPagertf.ClientAddress = CurrentProject.ProjectAddress;
                FirstPagertf.Tel = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.ClientTel") + CurrentProject.ClientTel;
                FirstPagertf.Email = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.ClientEmail") + CurrentProject.ClientEmail;
                FirstPagertf.Fax = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.ClientFax") + CurrentProject.ClientFax;
                FirstPagertf.ProjectName = CurrentProject.ProjectName;
                FirstPagertf.Writer = CurrentProject.EngineerName;
                // Adds the cover page as a side effect of construction. The variable is not used
                // afterwards.
                FirstPagertf first = new FirstPagertf(doc);
                
                /************end***********/

                /*material list*/
                List<MaterialNode> materialList = CurrentProject.GetMaterialList();
                // Rows per page for the material table and for the indoor-unit tables of each
                // system: 6 on A4, 10 on A3 PDF and 14 on A3 RTF. The material list is read before
                // the flag test because the indoor-unit tables later borrow picture files from it.
                int currentElementMax = 6;

                if (!isA4)
                {
                    if (isPDF)
                    {
                        currentElementMax = 10;
                    }
                    else
                    {
                        currentElementMax = 14;
                    }
                }

                // Material section: one table per page. The first page carries the numbered title,
                // and only the last table carries the capacity totals.
                if (ContainMaterialList)
                {
                    // Every section starts with NewPage, so each one begins on a fresh page after
                    // the cover.
                    doc.NewPage();

                    // MaterialTable's column captions are static and must be set before the table
                    // is constructed. The two capacity captions add a line break and the current
                    // capacity unit in brackets, for example a caption followed by a second line
                    // "(kW)".
                    MaterialTable.Picture = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.Picture");
                    MaterialTable.Model = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.Model");
                    MaterialTable.Memo = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.Memo");
                    MaterialTable.Unit = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.Unit");
                    MaterialTable.Qty = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.Qty");
                    MaterialTable.UnitPrice = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.UnitPrice");
                    MaterialTable.SumPrice = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.SumPrice");
                    MaterialTable.Power = MyAppConfig.LanguagesManager.GetLanguageString("Report.TableTitle.MaterialList.Power");
                    MaterialTable.RatedCoolingCapa = MyAppConfig.LanguagesManager.GetLanguageString("Report.TableTitle.MaterialList.RatedCoolingCapa") + "\r\n(" + MyAppConfig.UnitConverter.GetCapacityStr() + ")";
                    MaterialTable.TotalCoolingCapa = MyAppConfig.LanguagesManager.GetLanguageString("Report.TableTitle.MaterialList.TotalCoolingCapa") + "\r\n(" + MyAppConfig.UnitConverter.GetCapacityStr() + ")";
                    // The first table carries the numbered section title. Continuation tables
                    // further down get an empty title.
                    MaterialTable materialTable = new MaterialTable(doc, indexNo.ToString() + ". " + MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.MaterialTable.MaterialTableTitle"));
                    // total, totalcapa and Sum are static accumulators on MaterialTable. They are
                    // cleared for each report, so figures from an earlier GenDoc call in the same
                    // session are not added to this one.
                    MaterialTable.total = 0;
                    MaterialTable.totalcapa = 0;
                    MaterialTable.Sum = 0;
                    // The section number is used, so the next section takes the following number.
                    indexNo += 1;

                    // Reused for each row and reset at the top of the loop, so the result of one
                    // row's lookup never carries into the next row.
                    IndoorUnitData indoorData = null;
                    OutdoorUnitData outdoorData = null;
                    // Capacities are summed in the catalog's standard unit, without conversion,
                    // and kept separately for indoor and outdoor models. Both totals go to the
                    // last table closure.
                    double totalCoolingCapacity = 0;
                    double totalCoolingCapacityOutdoor = 0;
                    // Each material row is classified by its model: the indoor catalog is tried
                    // first, and the outdoor catalog only when there is no indoor match. With an
                    // empty material list the loop body never runs, so the section contains only
                    // the first table as it was constructed.
                    for (int i = 0; i < materialList.Count; ++i)
                    {
                        indoorData = null;
                        outdoorData = null;

                        // Any exception from either lookup is swallowed. The row then falls
                        // through as a plain row instead of stopping the report.
                        try
                        {
                            indoorData = MyAppConfig.deviceDataManager.IndoorUnits.GetDataByModel(materialList[i].Model);
                            if (indoorData == null)
                            {
                                outdoorData = MyAppConfig.deviceDataManager.OutdoorUnits.GetDataByModel(materialList[i].Model);
                            }
                        }
                        catch
                        {
                        }

                        // Neither catalog knows the model. The row gets no power type and zero
                        // capacity, and it adds nothing to either total.
                        if (indoorData == null && outdoorData == null)
                        {
                            materialTable.AddRow(materialList[i].PictureFile, materialList[i].Model, materialList[i].Memo, materialList[i].Unit, materialList[i].Quantity, materialList[i].UnitPrice, "", 0);
                        }
                        else if (indoorData  != null)
                        {
                            // The capacity column shows the unit's standard capacity in the
                            // current unit. The running total below stays in the standard unit.
                            materialTable.AddRow(materialList[i].PictureFile, materialList[i].Model, materialList[i].Memo, materialList[i].Unit, materialList[i].Quantity, materialList[i].UnitPrice, indoorData.PowerType, MyAppConfig.UnitConverter.ToCurrentCapacity(indoorData.StdCoolingCapacity));
                            // Quantity times standard capacity. For example, 3 units of 2.8 add
                            // 8.4 to the indoor total.
                            totalCoolingCapacity += indoorData.StdCoolingCapacity * materialList[i].Quantity;
                        }
                        else if (outdoorData != null)
                        {
                            materialTable.AddRow(materialList[i].PictureFile, materialList[i].Model, materialList[i].Memo, materialList[i].Unit, materialList[i].Quantity, materialList[i].UnitPrice, outdoorData.PowerType, MyAppConfig.UnitConverter.ToCurrentCapacity(outdoorData.StdCoolingCapacity));
                            // Outdoor models build their own total, which is passed to OperationOK
                            // separately from the indoor one.
                            totalCoolingCapacityOutdoor += outdoorData.StdCoolingCapacity * materialList[i].Quantity;
                        }

                        // The last-row test comes before the page-full test. So when the row count
                        // is an exact multiple of the limit, the final table closes with totals
                        // and no empty continuation page follows. With a limit of 6 and 12 rows,
                        // index 5 closes page one and index 11 closes the last table with totals.
                        if (i == materialList.Count - 1)
                        {
                            // true together with both totals produces the summary of the last
                            // table. The break only ends the loop early, since this is already the
                            // final index.
                            materialTable.OperationOK(doc, true, totalCoolingCapacity, totalCoolingCapacityOutdoor);

                            break;
                        }
                        else if ((i + 1) % currentElementMax == 0)
                        {
                            // A full page closes without totals (false, 0, 0). For example, with a
                            // limit of 6 this happens after indexes 5, 11 and 17 whenever rows
                            // follow.
                            materialTable.OperationOK(doc, false,0,0);
                            doc.NewPage();
                            // The continuation table is created after NewPage, so its rows start
                            // on the next page.
                            materialTable = new MaterialTable(doc, "");
                        }
                    }

                }
                /************end***********/

                /*List of Room List*/
                if (ContainRoomList)
                {
                    // Room section: one table with every room of the project, not split by row
                    // count.
                    doc.NewPage();
                    // The room-table captions are static and are read when the table is built. The
                    // area caption includes the current area unit in brackets, and the four load
                    // captions carry no unit.
                    RoomListTable.Name = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.RoomName");
                    RoomListTable.Area = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.RoomArea") + "(" + MyAppConfig.UnitConverter.GetAreaUnitStr() + ")";
                    RoomListTable.Type = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.RoomType");
                    RoomListTable.CoolingDesigned = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.RoomCoolingDesignedLoad");
                    RoomListTable.CoolingActual = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.RoomCoolingActualLoad");
                    RoomListTable.HeatingDesigned = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.RoomHeatingDesignedLoad");
                    RoomListTable.Qty = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.Qty");
                    RoomListTable.HeatingActual = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.RoomHeatingActualLoad");

                    // Built with the numbered section title. The number is consumed right after,
                    // so the design section takes the next one.
                    RoomListTable rl = new RoomListTable(doc, indexNo.ToString() + ". " + MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.Connection.Room"));
                    indexNo += 1;

                    // Rooms are visited by index in the order the room manager keeps them.
                    for (int i = 0; i < CurrentProject.projectRoomManager.RoomsCount; ++i)
                    {
                        ProjectRoomData room = CurrentProject.projectRoomManager.GetProjectRoomByIndex(i);
                        string typeName = "";
                        // The room-type key is a fixed prefix joined to the room's type ID. If the
                        // lookup yields null, the type column stays empty instead of failing.
                        RoomTypeData currentRoomType = MyAppConfig.environmentManager.RoomTypes["City-Beijing" + room.RoomTypeID];
                        if (currentRoomType != null)
                        {
                            typeName = currentRoomType.RoomType;
                        }

                        // The area and all four loads are converted to the current units before
                        // being turned into text. The last column is the room's number of indoor
                        // units.
                        rl.AddRow(room.Name,
                                MyAppConfig.UnitConverter.ToCurrentArea(room.Area).ToString(),
                                typeName,
                                MyAppConfig.UnitConverter.ToCurrentCapacity(room.DesignLoadCooling).ToString(),
                                MyAppConfig.UnitConverter.ToCurrentCapacity(room.ActualLoadCooling).ToString(),
                                MyAppConfig.UnitConverter.ToCurrentCapacity(room.DesignLoadHeating).ToString(),
                                MyAppConfig.UnitConverter.ToCurrentCapacity(room.ActualLoadHeating).ToString(),
                                room.IDUsCount.ToString());
                    }

                    // Called once, after all rows. With no rooms, the table has its captions only.
                    rl.OperationOK(doc);
                    
                }
                /************end***********/

                /*Design of the System-selection*/
                if (DesignofSystemSelection)
                {
                    // Design section. After the numbered title it writes one block of pages for
                    // each outdoor system in ODUsIncluded.
                    doc.NewPage();
                    /*system_Tip*/
                    Title3 = new Phrase(indexNo.ToString() + ". " + MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOFSystem"), MyFont.GetFont(TitleSize, 0, iTextSharp.text.Color.BLACK));
                    // A full-width one-column table used only to place the title. The white
                    // border, cell border and background hide every frame line.
                    DesignOfSystem.Width = 100;
                    DesignOfSystem.BorderColor = iTextSharp.text.Color.WHITE;
                    Cell Cell1 = new Cell(Title3);
                    Cell1.BorderColor = iTextSharp.text.Color.WHITE;
                    Cell1.BackgroundColor = iTextSharp.text.Color.WHITE;
                    Cell1.Colspan = 1;
                    Cell1.HorizontalAlignment = Element.ALIGN_LEFT;
                    Cell1.VerticalAlignment = Element.ALIGN_MIDDLE;
                    DesignOfSystem.AddCell(Cell1);
                    doc.Add(DesignOfSystem);
                    // Counts the numbered sub-sections of the current system. It is reset to 1 for
                    // each system and raised after each heading that uses it, so the numbers
                    // follow which parts are switched on.
                    int tableCount = 1;
                    // Runs over every outdoor system in the project, and the headings use i+1. So
                    // the numbering follows the project list, not the filtered list. If the second
                    // system is not included, the sections read 3.1 and 3.3.
                    for (int i = 0; i < CurrentProject.projectODUsManager.ODUsCount; i++)
                    {
                        ProjectODUsData currentOutdoorDsgn = CurrentProject.projectODUsManager.GetProjectOutdoorByIndex(i);
                        // A system that is not in ODUsIncluded produces no pages at all, not even
                        // the constraints and refrigerant pages.
                        if (ODUsIncluded.Contains(currentOutdoorDsgn))
                        {
                            tableCount = 1;

                            // The break depends on the position in the full list. The system at
                            // index 0 continues on the title's page, and any later included system
                            // starts a new page.
                            if (i > 0)
                            {
                                doc.NewPage();
                            }

                            // New heading tables for this system. Keeping the tables of the
                            // previous system would carry their cells into these headings.
                            OUT = new Table(1);
                            PiPing = new Table(1);
                            PipingConstrains = new Table(1);
                            Wiring = new Table(1);
                            DipSwitch = new Table(1);

                            // Loads this design's sub-unit combination into the shared catalog
                            // entry before anything below reads it. The SubUnitsIDs counts, the
                            // spec values and the ODU switch rows all depend on this call coming
                            // first.
                            MyAppConfig.deviceDataManager.OutdoorUnits[currentOutdoorDsgn.ModelID].Setcombination(currentOutdoorDsgn.SubUnitsIDs);

                            // The catalog entry configured just above. The code below reads it
                            // both through this variable and through repeated lookups by the same
                            // ModelID.
                            OutdoorUnitData currentOutdoorUnitData = MyAppConfig.deviceDataManager.OutdoorUnits[currentOutdoorDsgn.ModelID];

                            OUT.Width = 100;
                            OUT.BorderColor = iTextSharp.text.Color.WHITE;

                            //Tip_indoorUnit_system
                            Cell cell = new Cell(new Phrase(indexNo.ToString() + "." + (i + 1).ToString() + " " + MyAppConfig.LanguagesManager.GetLanguageString("Report.DesignedOfSystem.System") + (i + 1).ToString() + "--" + currentOutdoorDsgn.Name.ToString(), MyFont.GetFont(13, 0, iTextSharp.text.Color.BLACK)));
                            cell.BorderColor = iTextSharp.text.Color.WHITE;
                            cell.BackgroundColor = iTextSharp.text.Color.WHITE;
                            cell.Colspan = 1;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            OUT.AddCell(cell);
                            doc.Add(OUT);

                            Table Tip_outDoorUnit = new Table(1);
                            Tip_outDoorUnit.Width = 100;
                            Tip_outDoorUnit.BorderColor = iTextSharp.text.Color.WHITE;

                            //Tip_outDoorUnit
                            cell = new Cell(new Phrase(indexNo.ToString() + "." + (i + 1).ToString() + "." + tableCount.ToString() + " " + MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.Connection.Outdoor"), MyFont.GetFont(12, 0, iTextSharp.text.Color.BLACK)));
                            tableCount++;
                            cell.BorderColor = iTextSharp.text.Color.WHITE;
                            cell.BackgroundColor = iTextSharp.text.Color.WHITE;
                            cell.Colspan = 1;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            Tip_outDoorUnit.AddCell(cell);
                            doc.Add(Tip_outDoorUnit);
                            /*Selection1-design of system*/
                            if (ContainODUspec)
                            {
                                // Label and value pairs for the DesignOfSystemSelection block:
                                // each caption key has a matching key ending in Text that holds
                                // the value. Hashtable.Add throws on a duplicate key, so each key
                                // can appear only once.
                                Hashtable ht_odu = new Hashtable();
                                // The catalog picture name is appended directly after the Picture
                                // folder, so stored names must begin with a path separator.
                                ht_odu.Add("Picture", Window.Application.StartupPath + "\\Picture" + currentOutdoorUnitData.PictureFile);
                                ht_odu.Add("ODUmodel", currentOutdoorDsgn.Model);
                                ht_odu.Add("MaxCombination", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.MaxCombination"));
                                ht_odu.Add("MaxCombinationText", currentOutdoorDsgn.MaxCombination);
                                ht_odu.Add("ActualCombination", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.ActualCombination"));
                                // The cast cuts off digits, and the division by 10 is integer
                                // division. So 1.27 becomes 12 and then 1, shown as "1"; any value
                                // below 1 shows "0".
                                ht_odu.Add("ActualCombinationText", ((int)(currentOutdoorDsgn.CoolingCombination * 10) / 10).ToString());
                                ht_odu.Add("CoolingCapacity", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.CoolingCapacity"));
                                // Shown as actual/standard in current units. The standard figure
                                // comes from the catalog entry that Setcombination just
                                // configured.
                                ht_odu.Add("CoolingCapacityText", MyAppConfig.UnitConverter.ToCurrentCapacity(currentOutdoorDsgn.ActualCoolingCapacity).ToString() + "/" + MyAppConfig.UnitConverter.ToCurrentCapacity(MyAppConfig.deviceDataManager.OutdoorUnits[currentOutdoorDsgn.ModelID].StdCoolingCapacity));
                                ht_odu.Add("HeatingCapacity", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.HeatingCapacity"));
                                ht_odu.Add("HeatingCapacityText", MyAppConfig.UnitConverter.ToCurrentCapacity(currentOutdoorDsgn.ActualHeatingCapacity).ToString() + "/" + MyAppConfig.UnitConverter.ToCurrentCapacity(MyAppConfig.deviceDataManager.OutdoorUnits[currentOutdoorDsgn.ModelID].StdHeatingCapacity));
                                ht_odu.Add("PowerSupply", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.PowerSupply"));
                                ht_odu.Add("PowerSupplyText", MyAppConfig.deviceDataManager.OutdoorUnits[currentOutdoorDsgn.ModelID].PowerType);
                                ht_odu.Add("Dimensions", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.Dimensions"));
                                ht_odu.Add("Width", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.Width"));
                                // The converted size string is split on '*'. Below, positions 0, 1
                                // and 2 fill width, depth and height in that order, so
                                // "990*390*1635" gives width 990, depth 390 and height 1635.
                                string[] dims = MyAppConfig.UnitConverter.ToCurrentDimensions(MyAppConfig.deviceDataManager.OutdoorUnits[currentOutdoorDsgn.ModelID].Size).Split('*');
                                // Combined systems, and sizes that split into fewer than three
                                // parts, show "/" in all three fields. This also keeps the indexes
                                // 0 to 2 below in range.
                                if ((MyAppConfig.deviceDataManager.OutdoorUnits[currentOutdoorDsgn.ModelID].SubUnitsIDs.Count > 1) || (dims.Length < 3))
                                {
                                    dims = new string[3] { "/", "/", "/" };
                                }
                                ht_odu.Add("WidthText", dims[0]);
                                ht_odu.Add("Height", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.Height"));
                                ht_odu.Add("HeightText", dims[2]);
                                ht_odu.Add("Depth", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.Depth"));
                                ht_odu.Add("DepthText", dims[1]);
                                ht_odu.Add("Weight", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.Weight"));
                                ht_odu.Add("WeightText", MyAppConfig.UnitConverter.ToCurrentWeight(currentOutdoorUnitData.Weight));
                                ht_odu.Add("RunningConditionTitle", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.RunningConditionTitle"));
                                ht_odu.Add("Temperature", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.Temperature"));
                                ht_odu.Add("Cooling", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.Cooling"));
                                ht_odu.Add("Heating", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.Heating"));
                                ht_odu.Add("Ind_WB", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.Ind_WB"));
                                // The indoor limits are this design's minimum cooling wet bulb and
                                // maximum heating dry bulb. The outdoor values further down are
                                // the project's cooling dry bulb and heating wet bulb. All are
                                // converted to the current temperature unit.
                                ht_odu.Add("Ind_WBText", MyAppConfig.UnitConverter.ToCurrentTemperature( currentOutdoorDsgn.GetMinCoolingIndoorWB()));
                                ht_odu.Add("Ind_DB", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.Ind_DB"));
                                ht_odu.Add("Ind_DBText",MyAppConfig.UnitConverter.ToCurrentTemperature(currentOutdoorDsgn.GetMaxHeatingIndoorDB()));
                                ht_odu.Add("Out_DB", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.Out_DB"));
                                ht_odu.Add("Out_DBText", MyAppConfig.UnitConverter.ToCurrentTemperature(CurrentProject.CoolingOutdoorDB));
                                ht_odu.Add("Out_WB", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.Out_WB"));
                                ht_odu.Add("Out_WBText", MyAppConfig.UnitConverter.ToCurrentTemperature(CurrentProject.HeatingOutdoorWB));
                                ht_odu.Add("LengthAndDrop", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.LengthAndDrop"));
                                ht_odu.Add("Max_length", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.Max_length"));
                                // Equivalent length and maximum drop of this design, converted to
                                // the current length unit.
                                ht_odu.Add("Max_lengthText", MyAppConfig.UnitConverter.ToCurrentLength(currentOutdoorDsgn.EquivalentLength));
                                ht_odu.Add("Max_Drop", MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DesignOfSystem.Max_Drop"));
                                ht_odu.Add("Max_DropText", MyAppConfig.UnitConverter.ToCurrentLength(currentOutdoorDsgn.MaxDrop));

                                // Renders the specification block from the finished hashtable.
                                // Every key it reads must be added before this call.
                                DesignOfSystemSelection DsgSel1 = new DesignOfSystemSelection(doc, ht_odu);

                                // Seven column captions for the sub-unit table. The three size
                                // captions carry the current dimension unit, and the two current
                                // captions carry a fixed "(A)".
                                List<string> titles = new List<string>();
                                titles.Add(MyAppConfig.LanguagesManager.GetLanguageString("Report.TableTitle.SubODUs.Picture"));
                                titles.Add(MyAppConfig.LanguagesManager.GetLanguageString("Report.TableTitle.SubODUs.Model"));
                                titles.Add(MyAppConfig.LanguagesManager.GetLanguageString("Report.TableTitle.SubODUs.Width") + "(" + MyAppConfig.UnitConverter.GetDimensionsStr() + ")");
                                titles.Add(MyAppConfig.LanguagesManager.GetLanguageString("Report.TableTitle.SubODUs.Height") + "(" + MyAppConfig.UnitConverter.GetDimensionsStr() + ")");
                                titles.Add(MyAppConfig.LanguagesManager.GetLanguageString("Report.TableTitle.SubODUs.Depth") + "(" + MyAppConfig.UnitConverter.GetDimensionsStr() + ")");
                                titles.Add(MyAppConfig.LanguagesManager.GetLanguageString("Report.TableTitle.SubODUs.MCA") + "(A)");
                                titles.Add(MyAppConfig.LanguagesManager.GetLanguageString("Report.TableTitle.SubODUs.MFA") + "(A)");

                                // The sub-unit table gets its captions now, its rows next, and is
                                // placed on the document by OperationOK.
                                SubODUtable sub = new SubODUtable(titles);

                                // A combined system lists each sub-unit, looked up in the catalog
                                // by ID. A single unit lists its own entry as the only row.
                                if (MyAppConfig.deviceDataManager.OutdoorUnits[currentOutdoorDsgn.ModelID].SubUnitsIDs.Count > 1)
                                {
                                    for (int j = 0; j < currentOutdoorUnitData.SubUnitsIDs.Count; ++j)
                                    {
                                        sub.AddRow(MyAppConfig.deviceDataManager.OutdoorUnits[currentOutdoorUnitData.SubUnitsIDs[j]]);
                                    }
                                }
                                else
                                {
                                    sub.AddRow(currentOutdoorUnitData);
                                }

                                sub.OperationOK(doc);

                                // Ends the specification on its own page, so the indoor part
                                // starts on a new page.
                                doc.NewPage();
                            }

                            /*Selection2-design of Indoor*/
                            if (ContainIDUspec)
                            {
                                // Reuses the local heading variable with a new Table, because the
                                // previous table has already been added to the document.
                                Tip_outDoorUnit = new Table(1);
                                Tip_outDoorUnit.Width = 100;
                                Tip_outDoorUnit.BorderColor = iTextSharp.text.Color.WHITE;

                                //Tip_inDoorUnit
                                cell = new Cell(new Phrase(indexNo.ToString() + "." + (i + 1).ToString() + "." + tableCount.ToString() + " " + MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.Connection.Indoor"), MyFont.GetFont(12, 0, iTextSharp.text.Color.BLACK)));
                                tableCount++;
                                cell.BorderColor = iTextSharp.text.Color.WHITE;
                                cell.BackgroundColor = iTextSharp.text.Color.WHITE;
                                Tip_outDoorUnit.Cellpadding = 3;
                                cell.Colspan = 1;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                Tip_outDoorUnit.AddCell(cell);
                                doc.Add(Tip_outDoorUnit);

                                // Selection2 captions are static and must be set before the table
                                // below is constructed. The same captions serve every continuation
                                // table.
                                Selection2.Picture = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.Selection2.Picture");
                                Selection2.Model = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.Model");
                                Selection2.Name = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.Name");
                                Selection2.CoolingCapacity = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.Selection2Table.CoolingCapacity");
                                Selection2.HeatingCapacity = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.Selection2Table.HeatingCapacity");
                                Selection2.Size_HWD = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.Selection2Table.Size_HWD");
                                Selection2.Weight = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.TableTitle.Weight");
                                Selection2.Controller = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.Selection2Table.Controller");
                                Selection2.MCA = MyAppConfig.LanguagesManager.GetLanguageString("Report.TableTitle.SubODUs.MCA") + "(A)";
                                Selection2.MFA = MyAppConfig.LanguagesManager.GetLanguageString("Report.TableTitle.SubODUs.MFA") + "(A)";
                                Selection2.Room = MyAppConfig.LanguagesManager.GetLanguageString("UI.Main.TabPageName.Room");
                                Selection2 Sel2 = new Selection2(doc);

                                // Indoor units connected to this system. Their order decides which
                                // rows share a page.
                                List<ProjectIDUsData> indoors = currentOutdoorDsgn.GetIndoorList();
                                IndoorUnitData indoorUnitSpec = null;
                                for (int j = 0; j < indoors.Count; ++j)
                                {
                                    // Catalog entry of the indoor model. Its Model string is
                                    // matched against the material list to reuse that row's
                                    // picture file.
                                    indoorUnitSpec = MyAppConfig.deviceDataManager.IndoorUnits[indoors[j].ModelID];
                                    int MaterialId = 0;
                                    // Linear search for the first material entry with the same
                                    // model. The loop variable keeps the index where it stopped.
                                    for (MaterialId = 0; MaterialId < materialList.Count; MaterialId++)
                                    {
                                        if (materialList[MaterialId].Model == indoorUnitSpec.Model)
                                            break;
                                    }
                                    string str_room = "";
                                    // Units without an assigned room get an empty room column.
                                    if (indoors[j].Room != null)
                                    {
                                        str_room = indoors[j].Room.ToString();
                                    }
                                    // Indoor units whose family ID contains "_AHU" get no row.
                                    // They still advance j, so they count toward the page limit
                                    // below.
                                    if (!indoorUnitSpec.FamilyID.Contains("_AHU"))
                                    {
                                        // Capacities are shown as actual/standard in current
                                        // units, the size as the converted dimension string, and
                                        // the electrical values as stored in the catalog.
                                        Sel2.AddRow(materialList[MaterialId].PictureFile,
                                                      indoors[j].Name,
                                                      indoorUnitSpec.Model,
                                                      MyAppConfig.UnitConverter.ToCurrentCapacity(indoors[j].ActualCoolingCapacity).ToString() + "/" + MyAppConfig.UnitConverter.ToCurrentCapacity(indoorUnitSpec.StdCoolingCapacity).ToString(),
                                                      MyAppConfig.UnitConverter.ToCurrentCapacity(indoors[j].ActualHeatingCapacity).ToString() + "/" + MyAppConfig.UnitConverter.ToCurrentCapacity(indoorUnitSpec.StdHeatingCapacity).ToString(),
                                                      MyAppConfig.UnitConverter.ToCurrentDimensions(indoorUnitSpec.Size),
                                                      MyAppConfig.UnitConverter.ToCurrentWeight(indoorUnitSpec.Weight).ToString(),
                                                      indoors[j].ControllerModel,
                                                      indoorUnitSpec.MCA.ToString(),
                                                      indoorUnitSpec.MFA.ToString(),
                                                      str_room);
                                    }
                                    // The last unit closes the table, starts a new page and ends
                                    // the loop. Otherwise a table closes whenever j is a positive
                                    // multiple of the limit. With a limit of 6, the first table
                                    // covers j = 0 to 6 (seven units) and the later ones six each,
                                    // for example j = 7 to 12.
                                    if (j == indoors.Count - 1)
                                    {
                                        Sel2.OperationOK(doc);
                                        doc.NewPage();
                                        break;
                                    }
                                    else if ((j > 0) && (j % currentElementMax == 0))
                                    {
                                        Sel2.OperationOK(doc);
                                        doc.NewPage();
                                        // The continuation table is created after the page break
                                        // and uses the same static captions.
                                        Sel2 = new Selection2(doc);
                                    }
                                }
                            }

                            /*piping-Diagram*/
                            if (ContainPipingDiagram)
                            {
                                // Piping part. The heading always takes the next counter value,
                                // and the image follows when the system has a piping graph.
                                PiPing.Width = 100;
                                PiPing.BorderColor = iTextSharp.text.Color.WHITE;

                                //Tip_Piping
                                cell = new Cell(new Phrase(indexNo.ToString() + "." + (i + 1).ToString() + "." + tableCount.ToString() + " " + MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.Piping"), MyFont.GetFont(12, 0, iTextSharp.text.Color.BLACK)));
                                tableCount++;
                                cell.BorderColor = iTextSharp.text.Color.WHITE;
                                cell.BackgroundColor = iTextSharp.text.Color.WHITE;
                                cell.Colspan = 1;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                PiPing.AddCell(cell);
                                doc.Add(PiPing);

                                // Diagrams are saved as JPEG files in the TEMP folder and read
                                // back through iTextSharp's Image.GetInstance. Every system reuses
                                // the same file name.
                                string TmpPath = Environment.GetEnvironmentVariable("TEMP") + Path.DirectorySeparatorChar;
                                //Image
                                Paragraph parapiping = new Paragraph("", FontFactory.GetFont(FontFactory.TIMES_ROMAN, 12, Font.BOLDITALIC));
                                if (currentOutdoorDsgn.pipingGraph != null)
                                {
                                    // Selection is cleared and the scale set to 1 before drawing,
                                    // so the image shows no highlighted element and is drawn at
                                    // scale 1.
                                    currentOutdoorDsgn.pipingGraph.ClearSelected();
                                    currentOutdoorDsgn.pipingGraph.Scale = 1;
                                    Bitmap bmpPipingImg = currentOutdoorDsgn.pipingGraph.DrawPipingImage();
                                    // Page width in points, from iTextSharp's PageSize: 595 for A4
                                    // and 842 for A3.
                                    int paperWidth = (int)PageSize.A4.Width;
                                    if (!isA4)
                                    {
                                        paperWidth = (int)PageSize.A3.Width;
                                    }
                                    // Turns a wide drawing a quarter turn. Width / Height is
                                    // integer division, so the ratio test passes only at 2 or
                                    // more. On A4, a 2000x900 image (ratio 2, wider than 892.5) is
                                    // rotated, while an 1800x1000 image (ratio 1) is not.
                                    if (bmpPipingImg.Width > paperWidth * 1.5 && bmpPipingImg.Width / bmpPipingImg.Height > 1.5)
                                    {
                                        bmpPipingImg.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
                                    }
                                    string filePath = TmpPath + "TempPiping.jpg";
                                    bmpPipingImg.Save(filePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                                    // Loads the saved JPEG and scales it to the page through
                                    // ImageToFitPage before placing it in the paragraph.
                                    Image piping = Image.GetInstance(filePath);
                                    ImageToFitPage.FitImage(piping, 0, "");
                                    parapiping.Add(piping);

                                    // Called once the image has been saved and loaded. The bitmap
                                    // object itself is not disposed here.
                                    currentOutdoorDsgn.pipingGraph.DisposeDrawUnit();
                                }
                                doc.Add(parapiping);

                                // Warns when the trunk pipe of the indoor tree is longer than the
                                // model's critical length. The text ends with the limit in current
                                // units, the unit name and "!".
                                if ((currentOutdoorDsgn.pipingGraph != null) && (currentOutdoorDsgn.pipingGraph.IndoorTree.Pipe.Length > currentOutdoorUnitData.CriticalPipeLength))
                                {
                                    Paragraph piCri = new Paragraph(new Phrase(MyAppConfig.LanguagesManager.GetLanguageString("Report.Piping.PipeDiaLarger") + MyAppConfig.UnitConverter.ToCurrentLength(currentOutdoorUnitData.CriticalPipeLength).ToString() + MyAppConfig.UnitConverter.GetLengthStr() + "!", MyFont.GetFont(10, 0, Color.BLACK)));
                                    doc.Add(piCri);
                                }
                            }

                            /*piping-Constrains*/
                            Hashtable ht = new Hashtable();
                            // Constraint rows are built for every included system, whether or not
                            // the piping diagram was requested. Each length rule has a caption key
                            // and Current and Max value keys.
                            ht.Add("LengthPipingRules", MyAppConfig.LanguagesManager.GetLanguageString("Report.PipingConstrains.LengthPipingRules"));
                            ht.Add("LCurrent", MyAppConfig.LanguagesManager.GetLanguageString("Report.PipingConstrains.LCurrent"));
                            ht.Add("LMax", MyAppConfig.LanguagesManager.GetLanguageString("Report.PipingConstrains.LMax"));
                            ht.Add("LText1", MyAppConfig.LanguagesManager.GetLanguageString("Report.PipingConstrains.LText1"));
                            // Trunk length of the indoor tree. It stays 0 without a piping graph,
                            // and a stored value of -999999 is also shown as 0.
                            double L1 = 0;
                            if (currentOutdoorDsgn.pipingGraph != null)
                            {
                                L1 = currentOutdoorDsgn.pipingGraph.IndoorTree.Pipe.Length;
                            }
                            if (L1 == -999999)
                            {
                                L1 = 0;
                            }
                            string Ltext = MyAppConfig.UnitConverter.ToCurrentLength(L1) + " " + MyAppConfig.UnitConverter.GetLengthStr();

                            // With a single indoor unit, the current first-branch length prints
                            // "/" instead of a number. The same rule applies to the LText2 value
                            // below.
                            if (currentOutdoorDsgn.IndoorUnitIDs.Count == 1)
                            {
                                Ltext = "/";
                            }
                            ht.Add("LText1Current", Ltext);
                            // Maximum values come from the configured catalog entry and are
                            // converted like the current ones, with the unit name after a space.
                            ht.Add("LText1Max", MyAppConfig.UnitConverter.ToCurrentLength(currentOutdoorUnitData.MaxToFirstBranch).ToString() + " " + MyAppConfig.UnitConverter.GetLengthStr());
                            ht.Add("LText2", MyAppConfig.LanguagesManager.GetLanguageString("Report.PipingConstrains.LText2"));
                            Ltext = MyAppConfig.UnitConverter.ToCurrentLength(currentOutdoorDsgn.FirstToFar).ToString() + " " + MyAppConfig.UnitConverter.GetLengthStr();
                            if (currentOutdoorDsgn.IndoorUnitIDs.Count == 1)
                            {
                                Ltext = "/";
                            }
                            ht.Add("LText2Current", Ltext);
                            ht.Add("LText2Max", MyAppConfig.UnitConverter.ToCurrentLength(currentOutdoorUnitData.FirstToFarthest).ToString() + " " + MyAppConfig.UnitConverter.GetLengthStr());
                            ht.Add("LText3", MyAppConfig.LanguagesManager.GetLanguageString("Report.PipingConstrains.LText3"));
                            ht.Add("LText3Current", MyAppConfig.UnitConverter.ToCurrentLength(currentOutdoorDsgn.ActualMaxLengthBetweenODUandIDU).ToString() + " " + MyAppConfig.UnitConverter.GetLengthStr());
                            // The limit shown is the sum of the two limits above. For example, 40
                            // to the first branch plus 90 beyond it gives 130.
                            ht.Add("LText3Max", MyAppConfig.UnitConverter.ToCurrentLength(currentOutdoorUnitData.FirstToFarthest + currentOutdoorUnitData.MaxToFirstBranch).ToString() + " " + MyAppConfig.UnitConverter.GetLengthStr());
                            ht.Add("LText4", MyAppConfig.LanguagesManager.GetLanguageString("Report.PipingConstrains.LText4"));
                            ht.Add("LText4Current", MyAppConfig.UnitConverter.ToCurrentLength(currentOutdoorDsgn.ActualTotalLength).ToString() + " " + MyAppConfig.UnitConverter.GetLengthStr());
                            ht.Add("LText4Max", MyAppConfig.UnitConverter.ToCurrentLength(currentOutdoorUnitData.MaxTotal).ToString() + " " + MyAppConfig.UnitConverter.GetLengthStr());

                            ht.Add("HeightPipingRules", MyAppConfig.LanguagesManager.GetLanguageString("Report.PipingConstrains.HeightPipingRules"));
                            ht.Add("HCurrent", MyAppConfig.LanguagesManager.GetLanguageString("Report.PipingConstrains.HCurrent"));
                            ht.Add("HMax", MyAppConfig.LanguagesManager.GetLanguageString("Report.PipingConstrains.HMax"));
                            ht.Add("HText1", MyAppConfig.LanguagesManager.GetLanguageString("Report.PipingConstrains.HText1"));
                            // Built even when pipingGraph is null. The height search only runs
                            // when a graph exists; otherwise hmax and hmin stay 0 and both current
                            // heights print "/".
                            VerifyPipingPipeLength pipeLengthVerify = new VerifyPipingPipeLength(currentOutdoorDsgn.pipingGraph);
                            double hmax = 0, hmin = 0;
                            string Htext = "";

                            if (currentOutdoorDsgn.pipingGraph != null)
                            {
                                pipeLengthVerify.GetMaxMinHeightOfIndoorTree(currentOutdoorDsgn.pipingGraph.IndoorTree, ref hmax, ref hmin);
                            }
                            // hmax is printed only when negative, and then as its magnitude, so
                            // -12 shows as 12 in the current unit. Zero or positive prints "/".
                            if (hmax >= 0)
                            {
                                Htext = "/";
                            }
                            else
                            {
                                Htext = MyAppConfig.UnitConverter.ToCurrentLength(-hmax).ToString() + " " + MyAppConfig.UnitConverter.GetLengthStr();
                            }
                            ht.Add("HText1Currnet", Htext);
                            ht.Add("HText1Max", MyAppConfig.UnitConverter.ToCurrentLength(currentOutdoorUnitData.DropODUdiffIDU).ToString() + " " + MyAppConfig.UnitConverter.GetLengthStr());
                            ht.Add("HText2", MyAppConfig.LanguagesManager.GetLanguageString("Report.PipingConstrains.HText2"));
                            // hmin is printed only when strictly positive. 0 or below prints "/".
                            if (hmin <= 0)
                            {
                                Htext = "/";
                            }
                            else
                            {
                                Htext = MyAppConfig.UnitConverter.ToCurrentLength(hmin).ToString() + " " + MyAppConfig.UnitConverter.GetLengthStr();
                            }
                            ht.Add("HText2Current", Htext);
                            ht.Add("HText2Max", MyAppConfig.UnitConverter.ToCurrentLength(currentOutdoorUnitData.DropIDUdiffODU).ToString() + " " + MyAppConfig.UnitConverter.GetLengthStr());
                            ht.Add("HText3", MyAppConfig.LanguagesManager.GetLanguageString("Report.PipingConstrains.HText3"));
                            // Current and maximum drop between indoor units, both converted to the
                            // current length unit.
                            ht.Add("HText3Current", MyAppConfig.UnitConverter.ToCurrentLength(currentOutdoorDsgn.ActualMaxDropBetweenIDUs).ToString() + " " + MyAppConfig.UnitConverter.GetLengthStr());
                            ht.Add("HText3Max", MyAppConfig.UnitConverter.ToCurrentLength(currentOutdoorUnitData.DropIDUs).ToString() + " " + MyAppConfig.UnitConverter.GetLengthStr());
                            ht.Add("HText4", MyAppConfig.LanguagesManager.GetLanguageString("Report.PipingConstrains.HText4"));
                            // The fourth height rule has no computed values. Both of its columns
                            // print "/".
                            ht.Add("HText4Current", "/");
                            ht.Add("HText4Max", "/");

                            // The constraints always begin on a new page, after the diagram or
                            // specification content of this system.
                            doc.NewPage();

                            PipingConstrains.Width = 100;
                            PipingConstrains.BorderColor = iTextSharp.text.Color.WHITE;

                            // Unlike the numbered sub-headings, this title uses TitleSize and has
                            // no section number.
                            cell = new Cell(new Phrase(MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.PipingConstrains"), MyFont.GetFont(TitleSize, 0, iTextSharp.text.Color.BLACK)));

                            cell.BorderColor = iTextSharp.text.Color.WHITE;
                            cell.BackgroundColor = iTextSharp.text.Color.WHITE;
                            cell.Colspan = 1;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;

                            PipingConstrains.AddCell(cell);

                            doc.Add(PipingConstrains);
                            
                            //end table
                            /*PipingConstrains*/
                            PipingConstrains Pconstrains = new PipingConstrains(doc, ht);

                            /*Refrigerant charge*/
                            Hashtable ht2 = new Hashtable();
                            // Refrigerant block: the factory charge from the catalog and the extra
                            // charge computed for this design, each in the current weight unit.
                            ht2.Add("Refrigerant", MyAppConfig.LanguagesManager.GetLanguageString("Report.RefrigerantChargeTable.Refrigerant"));
                            ht2.Add("Text1", MyAppConfig.LanguagesManager.GetLanguageString("Report.RefrigerantChargeTable.Text1"));
                            ht2.Add("Text1Value", MyAppConfig.UnitConverter.ToCurrentWeight(currentOutdoorUnitData.RefCharged) + " " + MyAppConfig.UnitConverter.GetWeightStr());
                            ht2.Add("Text2", MyAppConfig.LanguagesManager.GetLanguageString("Report.RefrigerantChargeTable.Text2"));
                            ht2.Add("Text2Value", MyAppConfig.UnitConverter.ToCurrentWeight(currentOutdoorDsgn.GetExtralRefCharge()) + " " + MyAppConfig.UnitConverter.GetWeightStr());
                            // Static caption read by the RefrigerantCharge constructor, so it is
                            // assigned first.
                            RefrigerantCharge.Total = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.Table.Content.Total");
                            RefrigerantCharge RefC = new RefrigerantCharge(doc, ht2);

                            // After the refrigerant block the next part starts on a new page,
                            // whether or not the wiring diagram follows.
                            doc.NewPage();
                            
                            /*Wiring Diagram*/
                            if (ContainWiringDiagram)
                            {
                                //wiring 
                                Wiring.Width = 100;
                                // The wiring sub-heading uses Helvetica-Bold from FontFactory
                                // instead of MyFont. The counter is raised as for the other
                                // numbered parts.
                                Wiring.BorderColor = iTextSharp.text.Color.WHITE;

                                Cell wiringCell = new Cell(new Phrase(indexNo.ToString() + "." + (i + 1).ToString() + "." + tableCount.ToString() + " " + MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.Wiring"), FontFactory.GetFont("Helvetica-Bold", 12, 0, iTextSharp.text.Color.BLACK)));
                                tableCount++;
                                wiringCell.BorderColor = iTextSharp.text.Color.WHITE;
                                wiringCell.BackgroundColor = iTextSharp.text.Color.WHITE;
                                wiringCell.Colspan = 1;
                                wiringCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                wiringCell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                Wiring.AddCell(wiringCell);
                                doc.Add(Wiring);


                                // Same save-and-reload path as the piping diagram, with its own
                                // temporary file name and without the rotation check.
                                string TmpPath = Environment.GetEnvironmentVariable("TEMP") + Path.DirectorySeparatorChar;
                                Paragraph parapiping = new Paragraph("", FontFactory.GetFont(FontFactory.TIMES_ROMAN, 12, Font.BOLDITALIC));
                                if (currentOutdoorDsgn.wiringGraph != null)
                                {
                                    currentOutdoorDsgn.wiringGraph.ClearSelected();
                                    currentOutdoorDsgn.wiringGraph.Scale = 1;
                                    Bitmap jpg = currentOutdoorDsgn.wiringGraph.DrawWiringImage();
                                    //save this jpg
                                    string filePath = TmpPath + "TempWiring.jpg";
                                    jpg.Save(filePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                                    Image piping = Image.GetInstance(filePath);
                                    ImageToFitPage.FitImage(piping, 0, "");
                                    parapiping.Add(piping);

                                    // Called after the image has been saved and added to the
                                    // paragraph, as in the piping branch.
                                    currentOutdoorDsgn.wiringGraph.DisposeDrawUnit();
                                }
                                doc.Add(parapiping);
                                // The wiring image is followed by a page break, so the DIP-switch
                                // part starts on a fresh page.
                                doc.NewPage();
                            }

                            // The piping and wiring bitmaps are not disposed in this loop. Forcing
                            // a collection after each system's drawings lets their memory be
                            // reclaimed before the next system is drawn.
                            GC.Collect();
                            /*Dip switch page*/
                            if (ContainDipSwitch && currentOutdoorDsgn.isWiringOK())
                            {
                                // The DIP-switch part is written only when the wiring check
                                // passes. The code below uses wiringGraph directly.
                                DipSwitch.Width = 100;
                                DipSwitch.BorderColor = iTextSharp.text.Color.WHITE;

                                cell = new Cell(new Phrase(indexNo.ToString() + "." + (i + 1).ToString() + "." + tableCount.ToString() + " " + MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.DipSwitch"), FontFactory.GetFont("Helvetica-Bold", 12, 0, iTextSharp.text.Color.BLACK)));
                                cell.BorderColor = iTextSharp.text.Color.WHITE;
                                cell.BackgroundColor = iTextSharp.text.Color.WHITE;
                                cell.Colspan = 1;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                DipSwitch.AddCell(cell);
                                doc.Add(DipSwitch);
                                

                                // DIPfont1 is used for the numbered table titles, DIPfont2 for
                                // notes and column captions, DIPfont3 for data cells and DIPfont4
                                // for the wrapper paragraphs.
                                Font DIPfont1 = FontFactory.GetFont(FontFactory.TIMES_ROMAN, 12, iTextSharp.text.Font.BOLD, new iTextSharp.text.Color(0, 0, 0));
                                Font DIPfont2 = FontFactory.GetFont(FontFactory.TIMES_ROMAN, 9, iTextSharp.text.Font.NORMAL, new iTextSharp.text.Color(0, 0, 0));
                                Font DIPfont3 = FontFactory.GetFont(FontFactory.TIMES_ROMAN, 9, iTextSharp.text.Font.NORMAL, new iTextSharp.text.Color(0, 0, 0));
                                Font DIPfont4 = FontFactory.GetFont(FontFactory.TIMES_ROMAN, 9, iTextSharp.text.Font.NORMAL, new iTextSharp.text.Color(0, 0, 0));

                                int indoorCount = indexNo;
                                // Fourth-level counter. Each title uses tableIndexNumber++, so the
                                // IDU table is .1 and each later table that is written takes the
                                // next number.
                                int tableIndexNumber = 1;
                                Phrase idu_DipSwitch1 = new Paragraph(indexNo.ToString() + "." + (i + 1).ToString() + "." + tableCount.ToString() + "." + tableIndexNumber++ + ". IDU(0:OFF, 1:ON)", DIPfont1);
                                doc.Add(idu_DipSwitch1);
                                indoorCount++;
                                Paragraph idu_DipSwitch2 = new Paragraph(MyAppConfig.LanguagesManager.GetLanguageString("Report.DipSwitch.YRE12DipSwitch"), DIPfont2);
                                doc.Add(idu_DipSwitch2);
                                // Eight columns. Every data row below must add exactly eight
                                // cells, because the table fills cells left to right and a short
                                // row would shift every cell after it.
                                Table indoor_D = new Table(8);
                                // Relative widths. With Width set to 100, the table spans the page
                                // and these values only set the proportions.
                                float[] columnWidths = new float[] { 80f, 80f, 150f, 90f, 110f, 90f, 80f, 80f };
                                indoor_D.Widths = columnWidths;
                                indoor_D.Width = 100;
                                indoor_D.DefaultHorizontalAlignment = Element.ALIGN_CENTER;
                                indoor_D.DefaultVerticalAlignment = Element.ALIGN_CENTER;
                                indoor_D.Cellpadding = 3;

                                // Header row of eight captions: outdoor name, unit name, model,
                                // and then the five switch columns. The first two both use the
                                // Name caption.
                                idu_DipSwitch1 = new Paragraph(MyAppConfig.LanguagesManager.GetLanguageString("Report.DipSwitchTable.Name"), DIPfont2);
                                cell = new Cell(idu_DipSwitch1);
                                indoor_D.AddCell(cell);
                                idu_DipSwitch1 = new Paragraph(MyAppConfig.LanguagesManager.GetLanguageString("Report.DipSwitchTable.Name"), DIPfont2);
                                cell = new Cell(idu_DipSwitch1);
                                indoor_D.AddCell(cell);
                                idu_DipSwitch1 = new Paragraph(MyAppConfig.LanguagesManager.GetLanguageString("Report.DipSwitchTable.Model"), DIPfont2);
                                cell = new Cell(idu_DipSwitch1);
                                indoor_D.AddCell(cell);
                                idu_DipSwitch1 = new Paragraph("SW01", DIPfont2);
                                cell = new Cell(idu_DipSwitch1);
                                indoor_D.AddCell(cell);
                                idu_DipSwitch1 = new Paragraph("SW02/CN41-44", DIPfont2);
                                cell = new Cell(idu_DipSwitch1);
                                indoor_D.AddCell(cell);
                                idu_DipSwitch1 = new Paragraph("SW03", DIPfont2);
                                cell = new Cell(idu_DipSwitch1);
                                indoor_D.AddCell(cell);
                                idu_DipSwitch1 = new Paragraph("SW07", DIPfont2);
                                cell = new Cell(idu_DipSwitch1);
                                indoor_D.AddCell(cell);
                                idu_DipSwitch1 = new Paragraph("SW08", DIPfont2);
                                cell = new Cell(idu_DipSwitch1);
                                indoor_D.AddCell(cell);

                                //////////IDU list/////////

                                string sm_swtemp = "";
                                WiringNode wr_node= null;
                                ProjectIDUsData idu_temp= null;
                                IndoorUnitData indudata= null;
                                MyProject ptemp = CurrentProject;

                                // One row per indoor unit, in wiring order. Positions in
                                // IndoorList matter, because each unit's group index is counted
                                // from the entries before it.
                                for (int id = 0; id < currentOutdoorDsgn.wiringGraph.IndoorList.Count; id++)
                                {
                                    // Finds the project unit by the wiring node's ID and then its
                                    // catalog entry. The entry's FamilyID selects the branches
                                    // below.
                                    idu_temp = ptemp.projectIDUsManager.GetProjectIndoorByID(currentOutdoorDsgn.wiringGraph.IndoorList[id].ID);
                                    indudata = MyAppConfig.deviceDataManager.IndoorUnits[idu_temp.ModelID];

                                    // Units of the series tested here get no row in this table.
                                    if (indudata.SeriesID.Contains("SuperMatch"))
                                    { continue; }

                                    wr_node = currentOutdoorDsgn.wiringGraph.IndoorList[id];
                                    // The first cell repeats the outdoor system's name on every
                                    // row.
                                    idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Name, DIPfont3);
                                    cell = new Cell(idu_DipSwitch1);
                                    indoor_D.AddCell(cell);

                                    string indoor_name=idu_temp.Name;
                                    string indoor_model=idu_temp.Model;
                                    // For units whose family contains "_AHU", the row shows the
                                    // unit attached to the matching piping-tree node. Without a
                                    // piping graph, "AHU-VB" is appended to both name and model.
                                    if (indudata.FamilyID.Contains("_AHU"))
                                    {
                                        if (currentOutdoorDsgn.pipingGraph != null)
                                        {
                                            PipingNode tmp = currentOutdoorDsgn.pipingGraph.LocateIDU(currentOutdoorDsgn.pipingGraph.IndoorTree, idu_temp);
                                            indoor_name=tmp.AHUvbUnit.Name;
                                            indoor_model=tmp.AHUvbUnit.Model;
                                        }
                                        else
                                        {
                                            indoor_name+="AHU-VB";
                                            indoor_model+="AHU-VB";
                                        }
                                    }

                                    idu_DipSwitch1 = new Paragraph(indoor_name, DIPfont3);
                                    cell = new Cell(idu_DipSwitch1);
                                    indoor_D.AddCell(cell);
                                    idu_DipSwitch1 = new Paragraph(indoor_model, DIPfont3);
                                    cell = new Cell(idu_DipSwitch1);
                                    indoor_D.AddCell(cell);
                                    // SW01 is four group bits followed by four model bits. For
                                    // these families the model bits come from two lists of the
                                    // same length: the first suffix that ModelID contains selects
                                    // the code at the same position.
                                    if ((indudata.FamilyID.Contains("LargeCassette2x2")) || indudata.FamilyID.Contains("MIDESPduct50Pa100Pa") || indudata.FamilyID.Contains("DCHighESPDuct"))
                                    {
                                        List<string> moduleTmp = new List<string>();
                                        moduleTmp.Add("005");
                                        moduleTmp.Add("007");
                                        moduleTmp.Add("009");
                                        moduleTmp.Add("012");
                                        moduleTmp.Add("015");
                                        moduleTmp.Add("016");
                                        moduleTmp.Add("018");
                                        moduleTmp.Add("024");
                                        moduleTmp.Add("028");
                                        moduleTmp.Add("030");
                                        moduleTmp.Add("036");
                                        moduleTmp.Add("042");
                                        moduleTmp.Add("048");
                                        moduleTmp.Add("054");
                                        List<string> bmTmp = new List<string>();
                                        bmTmp.Add("0000");
                                        bmTmp.Add("0001");
                                        bmTmp.Add("0010");
                                        bmTmp.Add("0011");
                                        bmTmp.Add("0101");
                                        bmTmp.Add("0101");
                                        bmTmp.Add("0110");
                                        bmTmp.Add("0111");
                                        bmTmp.Add("1000");
                                        bmTmp.Add("1001");
                                        bmTmp.Add("1010");
                                        bmTmp.Add("1011");
                                        bmTmp.Add("1100");
                                        bmTmp.Add("1100");

                                        int tmpPointer=0;
                                        int tmpGroupCtrlIndex=0;

                                        // Counts earlier units in the list that are
                                        // group-controlled and share this unit's GroupCtrlNum. If
                                        // positions 1 and 3 qualify and this unit is at position
                                        // 4, the index is 2 and the group bits are 0010.
                                        for(tmpPointer=id-1; tmpPointer>=0;tmpPointer--)
                                        {
                                            if ((currentOutdoorDsgn.wiringGraph.IndoorList[tmpPointer].IsGroupCtrl) &&
                                                        (currentOutdoorDsgn.wiringGraph.IndoorList[tmpPointer].GroupCtrlNum==currentOutdoorDsgn.wiringGraph.IndoorList[id].GroupCtrlNum))
                                            {
                                                tmpGroupCtrlIndex++;
                                            }
                                        }
                                        for (tmpPointer = 0; tmpPointer < moduleTmp.Count; tmpPointer++)
                                        {
                                            if (idu_temp.ModelID.Contains(moduleTmp[tmpPointer]))
                                                break;
                                        }
                                        // No listed suffix was found, so the code at position 0 is
                                        // used.
                                        if (tmpPointer >= moduleTmp.Count)
                                            tmpPointer = 0;

                                        // Joins the 4-bit group index and the model code. For
                                        // example, index 2 with code 0011 gives 00100011.
                                        sm_swtemp = IntToBin.ConvertIntToBin(tmpGroupCtrlIndex, 4) + bmTmp[tmpPointer];
                                    }
                                    else if (indudata.FamilyID.Contains("_FreshAir"))
                                    {
                                        // Exact ModelID match in a three-entry list. An ID outside
                                        // the list makes IndexOf return -1, the indexer throws,
                                        // and the outer catch ends the report with an error.
                                        List<string> moduleTmp = new List<string>();
                                        moduleTmp.Add("FreshAir-482");
                                        moduleTmp.Add("FreshAir-722");
                                        moduleTmp.Add("FreshAir-962");

                                        List<string> bmTmp = new List<string>();
                                        bmTmp.Add("0000");
                                        bmTmp.Add("0001");
                                        bmTmp.Add("0010");

                                        int tmpPointer = 0;
                                        int tmpGroupCtrlIndex = 0;

                                        for (tmpPointer = id - 1; tmpPointer >= 0; tmpPointer--)
                                        {
                                            if ((currentOutdoorDsgn.wiringGraph.IndoorList[tmpPointer].IsGroupCtrl) &&
                                                        (currentOutdoorDsgn.wiringGraph.IndoorList[tmpPointer].GroupCtrlNum == currentOutdoorDsgn.wiringGraph.IndoorList[id].GroupCtrlNum))
                                            {
                                                tmpGroupCtrlIndex++;
                                            }
                                        }

                                        // Group bits are counted as in the branch above. The model
                                        // bits are the list entry at the ModelID's position.
                                        sm_swtemp = IntToBin.ConvertIntToBin(tmpGroupCtrlIndex, 4) +bmTmp[moduleTmp.IndexOf(idu_temp.ModelID)];
                                    }
                                    else if (indudata.FamilyID.Contains("_AHU"))
                                    {
                                        // Picks the first threshold that is not below the unit's
                                        // standard cooling capacity, and the last code when the
                                        // capacity is above every threshold. A capacity of 20
                                        // passes 14 and 16.8 and stops at 22.4, index 2.
                                        List<double> moduleTmp = new List<double>();
                                        moduleTmp.Add(14);
                                        moduleTmp.Add(16.8);
                                        moduleTmp.Add(22.4);
                                        moduleTmp.Add(28);
                                        moduleTmp.Add(56);
                                        List<string> bmTmp = new List<string>();
                                        bmTmp.Add("1011");
                                        bmTmp.Add("1100");
                                        bmTmp.Add("1101");
                                        bmTmp.Add("1110");
                                        bmTmp.Add("1111");
                                        int tmpPointer = 0;
                                        for (tmpPointer = 0; tmpPointer < moduleTmp.Count; tmpPointer++)
                                        {
                                            if (indudata.StdCoolingCapacity <= moduleTmp[tmpPointer])
                                                break;
                                        }
                                        if (tmpPointer >= moduleTmp.Count)
                                            tmpPointer = moduleTmp.Count-1;

                                        // The first group-controlled unit of a group, or a unit
                                        // not under group control, gets group bits 0000. Other
                                        // units use their position within the group, as in the
                                        // other branches.
                                        if ((wr_node.IsGroupFirst && wr_node.IsGroupCtrl) || (!idu_temp.IsGroupControl))
                                        {
                                            sm_swtemp = "0000" + bmTmp[tmpPointer];
                                        }
                                        else
                                        {
                                            int tmpPointer2 = 0;
                                            int tmpGroupCtrlIndex = 0;
                                            for (tmpPointer2 = id - 1; tmpPointer2 >= 0; tmpPointer2--)
                                            {
                                                if ((currentOutdoorDsgn.wiringGraph.IndoorList[tmpPointer2].IsGroupCtrl) &&
                                                            (currentOutdoorDsgn.wiringGraph.IndoorList[tmpPointer2].GroupCtrlNum == currentOutdoorDsgn.wiringGraph.IndoorList[id].GroupCtrlNum))
                                                {
                                                    tmpGroupCtrlIndex++;
                                                }
                                            }
                                            sm_swtemp = IntToBin.ConvertIntToBin(tmpGroupCtrlIndex, 4) + bmTmp[tmpPointer];                                    
                                        }
                                    }
                                    else if (indudata.FamilyID.Contains("LargeCassette3x3"))
                                    {
                                        // Exact ModelID lookup, as for the fresh-air units. The ID
                                        // must be one of the eleven listed, or the indexer throws.
                                        List<string> moduleTmp = new List<string>();
                                        moduleTmp.Add("LargeCassette-3x3-007");
                                        moduleTmp.Add("LargeCassette-3x3-009");
                                        moduleTmp.Add("LargeCassette-3x3-012");
                                        moduleTmp.Add("LargeCassette-3x3-016");
                                        moduleTmp.Add("LargeCassette-3x3-018");
                                        moduleTmp.Add("LargeCassette-3x3-024");
                                        moduleTmp.Add("LargeCassette-3x3-028");
                                        moduleTmp.Add("LargeCassette-3x3-030");
                                        moduleTmp.Add("LargeCassette-3x3-036");
                                        moduleTmp.Add("LargeCassette-3x3-042");
                                        moduleTmp.Add("LargeCassette-3x3-048");
                                        List<string> bmTmp = new List<string>();
                                        bmTmp.Add("0001");
                                        bmTmp.Add("0010");
                                        bmTmp.Add("0011");
                                        bmTmp.Add("0101");
                                        bmTmp.Add("0110");
                                        bmTmp.Add("0111");
                                        bmTmp.Add("1000");
                                        bmTmp.Add("1001");
                                        bmTmp.Add("1010");
                                        bmTmp.Add("1011");
                                        bmTmp.Add("1100");

                                        int tmpPointer = 0;
                                        int tmpGroupCtrlIndex = 0;

                                        for (tmpPointer = id - 1; tmpPointer >= 0; tmpPointer--)
                                        {
                                            if ((currentOutdoorDsgn.wiringGraph.IndoorList[tmpPointer].IsGroupCtrl) &&
                                                        (currentOutdoorDsgn.wiringGraph.IndoorList[tmpPointer].GroupCtrlNum==currentOutdoorDsgn.wiringGraph.IndoorList[id].GroupCtrlNum))
                                            {
                                                tmpGroupCtrlIndex++;
                                            }
                                        }

                                        sm_swtemp = IntToBin.ConvertIntToBin(tmpGroupCtrlIndex, 4) +bmTmp[moduleTmp.IndexOf(idu_temp.ModelID)];
                                    }
                                    else if (indudata.FamilyID.Contains("DCSlimDuct"))
                                    {
                                        // Exact ModelID lookup. The ID must be one of the six
                                        // listed.
                                        List<string> moduleTmp = new List<string>();
                                        moduleTmp.Add("DCSlimDuct-005");
                                        moduleTmp.Add("DCSlimDuct-007");
                                        moduleTmp.Add("DCSlimDuct-009");
                                        moduleTmp.Add("DCSlimDuct-012");
                                        moduleTmp.Add("DCSlimDuct-018");
                                        moduleTmp.Add("DCSlimDuct-024");
                                        List<string> bmTmp = new List<string>();
                                        bmTmp.Add("0000");
                                        bmTmp.Add("0001");
                                        bmTmp.Add("0010");
                                        bmTmp.Add("0011");
                                        bmTmp.Add("0110");
                                        bmTmp.Add("0111");

                                        int tmpPointer = 0;
                                        int tmpGroupCtrlIndex = 0;

                                        for (tmpPointer = id - 1; tmpPointer >= 0; tmpPointer--)
                                        {
                                            if ((currentOutdoorDsgn.wiringGraph.IndoorList[tmpPointer].IsGroupCtrl) &&
                                                        (currentOutdoorDsgn.wiringGraph.IndoorList[tmpPointer].GroupCtrlNum == currentOutdoorDsgn.wiringGraph.IndoorList[id].GroupCtrlNum))
                                            {
                                                tmpGroupCtrlIndex++;
                                            }
                                        }

                                        sm_swtemp = IntToBin.ConvertIntToBin(tmpGroupCtrlIndex, 4) + bmTmp[moduleTmp.IndexOf(idu_temp.ModelID)];
                                    }
                                    else if (indudata.FamilyID.Contains("Console"))
                                    {                                        
                                        // Group bits are counted as above. The model bits come
                                        // from R410AF, which returns an empty string for an
                                        // unknown suffix and so leaves a four-character value.
                                        int tmpPointer = 0;
                                        int tmpGroupCtrlIndex = 0;

                                        for (tmpPointer = id - 1; tmpPointer >= 0; tmpPointer--)
                                        {
                                            if ((currentOutdoorDsgn.wiringGraph.IndoorList[tmpPointer].IsGroupCtrl) &&
                                                        (currentOutdoorDsgn.wiringGraph.IndoorList[tmpPointer].GroupCtrlNum == currentOutdoorDsgn.wiringGraph.IndoorList[id].GroupCtrlNum))
                                            {
                                                tmpGroupCtrlIndex++;
                                            }
                                        }

                                        sm_swtemp = IntToBin.ConvertIntToBin(tmpGroupCtrlIndex, 4) + R410AF.GetSW01Low(idu_temp.ModelID);
                                    }
                                    else if (indudata.FamilyID.Contains("HighWall"))
                                    {
                                        // This branch uses the fixed prefix 0010 instead of a
                                        // group index. The four model bits are appended only when
                                        // the catalog ModelID is one of the six listed; otherwise
                                        // the cell shows 0010 alone.
                                        List<string> moduleTmp = new List<string>();
                                        moduleTmp.Add("HighWall-072");
                                        moduleTmp.Add("HighWall-092");
                                        moduleTmp.Add("HighWall-122");
                                        moduleTmp.Add("HighWall-162");
                                        moduleTmp.Add("HighWall-182");
                                        moduleTmp.Add("HighWall-242");
                                        List<string> bmTmp = new List<string>();
                                        bmTmp.Add("0001");
                                        bmTmp.Add("0010");
                                        bmTmp.Add("0011");
                                        bmTmp.Add("0101");
                                        bmTmp.Add("0110");
                                        bmTmp.Add("0111");

                                        sm_swtemp = "0010";
                                        int index = moduleTmp.IndexOf(indudata.ModelID);

                                        if ( index >= 0)
                                        {
                                            sm_swtemp += bmTmp[index];
                                        }
                                    }
                                    else
                                    {
                                        // Units that are first in their group, or are
                                        // independently controlled without wired group control,
                                        // get group bits 0000. All others get their position in
                                        // the group. The model bits come from
                                        // R410AMRVIIC.GetSW01Low either way.
                                        if ((wr_node.IsGroupFirst && wr_node.IsGroupCtrl) || ((idu_temp.isIndependentCtrl && !idu_temp.IsWiredControl) || (idu_temp.isIndependentCtrl && idu_temp.IsWiredControl && !idu_temp.IsGroupControl)))
                                        {
                                            sm_swtemp = "0000" + R410AMRVIIC.GetSW01Low(idu_temp.ModelID);
                                        }
                                        else
                                        {
                                            int tmpPointer = 0;
                                            int tmpGroupCtrlIndex = 0;
                                            for (tmpPointer = id - 1; tmpPointer >= 0; tmpPointer--)
                                            {
                                                if ((currentOutdoorDsgn.wiringGraph.IndoorList[tmpPointer].IsGroupCtrl) &&
                                                            (currentOutdoorDsgn.wiringGraph.IndoorList[tmpPointer].GroupCtrlNum == currentOutdoorDsgn.wiringGraph.IndoorList[id].GroupCtrlNum))
                                                {
                                                    tmpGroupCtrlIndex++;
                                                }
                                            }
                                            sm_swtemp = IntToBin.ConvertIntToBin(tmpGroupCtrlIndex, 4) + R410AMRVIIC.GetSW01Low(idu_temp.ModelID);
                                        }
                                    }
                                    // SW01 cell, the fourth of the row's eight cells.
                                    idu_DipSwitch1 = new Paragraph(sm_swtemp, DIPfont3);
                                    cell = new Cell(idu_DipSwitch1);
                                    indoor_D.AddCell(cell);
                                    // SW02 column. The tests run in order and the first match
                                    // wins, so a family named in an earlier test never reaches a
                                    // later one. Families matched by no test get 0000.
                                    if (indudata.FamilyID.Contains("_AHU"))
                                    {
                                        sm_swtemp = "0000";
                                    }
                                    else if (indudata.FamilyID.Contains("Console") || (indudata.FamilyID.Contains("LargeCassette2x2")) || (indudata.FamilyID.Contains("MIDESPduct50Pa100Pa")) || indudata.FamilyID.Contains("HighWall") || indudata.FamilyID.Contains("DCHighESPDuct"))
                                    {
                                        sm_swtemp = "/";
                                    }
                                    else if (indudata.FamilyID.Contains("HighWall"))
                                    {
                                        if ((wr_node.IsGroupFirst && wr_node.IsGroupCtrl) || ((idu_temp.isIndependentCtrl && !idu_temp.IsWiredControl) || (idu_temp.isIndependentCtrl && idu_temp.IsWiredControl && !idu_temp.IsGroupControl)))
                                        {
                                            sm_swtemp = "0000";
                                        }
                                        else
                                        {
                                            int tmpPointer = 0;
                                            int tmpGroupCtrlIndex = 0;
                                            for (tmpPointer = id - 1; tmpPointer >= 0; tmpPointer--)
                                            {
                                                if ((currentOutdoorDsgn.wiringGraph.IndoorList[tmpPointer].IsGroupCtrl) &&
                                                            (currentOutdoorDsgn.wiringGraph.IndoorList[tmpPointer].GroupCtrlNum == currentOutdoorDsgn.wiringGraph.IndoorList[id].GroupCtrlNum))
                                                {
                                                    tmpGroupCtrlIndex++;
                                                }
                                            }
                                            sm_swtemp = IntToBin.ConvertIntToBin(tmpGroupCtrlIndex, 4);
                                        }
                                    }
                                    else if (indudata.FamilyID.Contains("SlimESPduct") || indudata.FamilyID.Contains("2-wayCassette") || indudata.FamilyID.Contains("1-wayCassette") || indudata.FamilyID.Contains("LargeCassette3x3") || indudata.FamilyID.Contains("DCSlimDuct"))
                                    {
                                        sm_swtemp = "/";
                                    }
                                    else if (indudata.FamilyID.Contains("HighWall"))
                                    {
                                        sm_swtemp = "0001";
                                    }
                                    else if (indudata.FamilyID.Contains("FreshAir"))
                                    {
                                        sm_swtemp = "0010";
                                    }
                                    else if (indudata.FamilyID.Contains("Convertible"))
                                    {
                                        sm_swtemp = "0000";
                                    }
                                    else
                                    {
                                        sm_swtemp = "0000";
                                    }
                                    // SW02 cell, the fifth of the eight.
                                    idu_DipSwitch1 = new Paragraph(sm_swtemp, DIPfont3);
                                    cell = new Cell(idu_DipSwitch1);
                                    indoor_D.AddCell(cell);

                                    // SW03 is "1" followed by a 7-bit group number from the wiring
                                    // graph. For example, group 5 gives 10000101.
                                    int groupNum;
                                    if (currentOutdoorDsgn.wiringGraph != null)
                                    {
                                        groupNum = currentOutdoorDsgn.wiringGraph.GetCtrlNum(idu_temp.ID);
                                    }
                                    else
                                    {
                                        groupNum = 0;
                                    }

                                    // When the system's controller is in central control mode and
                                    // has the model ID tested here, the project's own group number
                                    // replaces the one from the wiring graph.
                                    if ((ptemp.GetCtrlModeOfODU(currentOutdoorDsgn) == CentralCtrlGraph.CentralControlMode) && (ptemp.GetCentralCtrlGraph(currentOutdoorDsgn).ModelID == "CentralCtrl-YCZ-G001"))
                                    {
                                        groupNum = ptemp.GetGroupNumOfIDU(idu_temp, true);
                                    }

                                    // Numbers of 128 or more produce more than seven digits,
                                    // because ConvertIntToBin only pads and never truncates.
                                    sm_swtemp = "1" + IntToBin.ConvertIntToBin(groupNum, 7);
                                    idu_DipSwitch1 = new Paragraph(sm_swtemp, DIPfont3);
                                    cell = new Cell(idu_DipSwitch1);
                                    indoor_D.AddCell(cell);

                                    // SW07 prints "/" for the families listed here and eight ones
                                    // for all others.
                                    if (indudata.FamilyID.Contains("2-wayCassette") || indudata.FamilyID.Contains("SlimESPduct") || indudata.FamilyID.Contains("Console") || indudata.FamilyID.Contains("LargeCassette2x2") || indudata.FamilyID.Contains("LargeCassette3x3") || indudata.FamilyID.Contains("DCSlimDuct") || indudata.FamilyID.Contains("HighWall") || indudata.FamilyID.Contains("DCHighESPDuct"))
                                    {
                                        sm_swtemp = "/";
                                    }
                                    else
                                    {
                                        sm_swtemp = "11111111";
                                    }
                                    idu_DipSwitch1 = new Paragraph(sm_swtemp, DIPfont3);
                                    cell = new Cell(idu_DipSwitch1);
                                    indoor_D.AddCell(cell);
                                    // SW08 uses a different family list from SW07. For example,
                                    // the family containing "Console" prints "/" in SW07 but eight
                                    // ones here.
                                    if (indudata.FamilyID.Contains("HighWall") || indudata.FamilyID.Contains("LargeCassette2x2") || indudata.FamilyID.Contains("LargeCassette3x3") || indudata.FamilyID.Contains("DCSlimDuct") || indudata.FamilyID.Contains("DCHighESPDuct"))
                                    {
                                        sm_swtemp = "/";
                                    }
                                    else
                                    {
                                        sm_swtemp = "11111111";
                                    }
                                    idu_DipSwitch1 = new Paragraph(sm_swtemp, DIPfont3);
                                    cell = new Cell(idu_DipSwitch1);
                                    indoor_D.AddCell(cell);
                                }
                                // The finished IDU table is placed in a paragraph and added once
                                // all rows are in.
                                Paragraph phpa = new Paragraph("", FontFactory.GetFont(FontFactory.TIMES_ROMAN, 9, Font.NORMAL, new Color(0, 0, 0)));
                                phpa.Add(indoor_D);
                                doc.Add(phpa);
                                
                                /*Dip switch page-continue*/
                                //ODU dip switch
                                if (!currentOutdoorDsgn.ConnectedMRVIDUs())
                                {
                                    // Added when the check above finds none of the tested units
                                    // connected. The IDU table has already been printed in either
                                    // case.
                                    idu_DipSwitch1 = new Phrase(MyAppConfig.LanguagesManager.GetLanguageString("Report.DipSwitch.SuperMatchIDUnoCode"), DIPfont3);
                                    doc.Add(idu_DipSwitch1);
                                }

                                // Systems whose outdoor series ID contains "-RC" get an extra
                                // three-column VB table, built from the VB nodes of the piping
                                // graph and followed by a page break.
                                if (MyAppConfig.deviceDataManager.OutdoorUnits[currentOutdoorDsgn.ModelID].SeriesID.Contains("-RC"))
                                {
                                    Paragraph indoor_T1 = new Paragraph(indexNo.ToString() + "." + (i + 1).ToString() + "." + tableCount.ToString() + "." + tableIndexNumber++ + ". VB (0:OFF, 1:ON)", DIPfont1);
                                    doc.Add(indoor_T1);
                                    indoorCount++;
                                    indoor_D = new Table(3);
                                    columnWidths = new float[] { 40f, 40f, 20f };
                                    indoor_D.Widths = columnWidths;
                                    indoor_D.Width = 100;
                                    indoor_D.DefaultHorizontalAlignment = Element.ALIGN_CENTER;
                                    indoor_D.DefaultVerticalAlignment = Element.ALIGN_CENTER;
                                    indoor_D.DefaultCellBorderColor = Color.LIGHT_GRAY;
                                    indoor_D.BorderColor = Color.LIGHT_GRAY;
                                    indoor_D.Cellpadding = 3;

                                    indoor_T1 = new Paragraph(MyAppConfig.LanguagesManager.GetLanguageString("Report.DipSwitch.VB.OutdootUnit"), DIPfont2);
                                    cell = new Cell(indoor_T1);
                                    indoor_D.AddCell(cell);
                                    indoor_T1 = new Paragraph(MyAppConfig.LanguagesManager.GetLanguageString("Report.DipSwitch.VB.Name"), DIPfont2);
                                    cell = new Cell(indoor_T1);
                                    indoor_D.AddCell(cell);
                                    indoor_T1 = new Paragraph("SW03", DIPfont2);
                                    cell = new Cell(indoor_T1);
                                    indoor_D.AddCell(cell);

                                    MyProject pcopy = CurrentProject;
                                    ProjectODUsData podu1 = currentOutdoorDsgn;
                                    // Fetches the system again from the project at index i, the
                                    // same position that currentOutdoorDsgn came from.
                                    podu1 = pcopy.projectODUsManager.GetProjectOutdoorByIndex(i);

                                    // Every row of the VB table repeats the system's name with its
                                    // model in brackets.
                                    string modelname = podu1.Name + "(" + podu1.Model + ")";
                                    // Rows are added only when the piping check passes. Otherwise
                                    // the table has its captions only.
                                    if (podu1.isPipingOK())
                                    {
                                        List<PipingNode> pnodes = podu1.pipingGraph.GetVBnodes();
                                        for (int id = 0; id < pnodes.Count; id++)
                                        {
                                            indoor_T1 = new Paragraph(modelname, DIPfont3);
                                            cell = new Cell(indoor_T1);
                                            indoor_D.AddCell(cell);
                                            indoor_T1 = new Paragraph(pnodes[id].VBunit.Name + "(" + pnodes[id].VBunit.Model + ")", DIPfont3);
                                            cell = new Cell(indoor_T1);
                                            indoor_D.AddCell(cell);
                                            // Each node's SW03 is "1" plus its 7-bit position in
                                            // the node list. For example, the third node gives
                                            // 10000010.
                                            indoor_T1 = new Paragraph("1" + IntToBin.ConvertIntToBin(id, 7), DIPfont3);
                                            cell = new Cell(indoor_T1);
                                            indoor_D.AddCell(cell);
                                        }
                                    }
                                    indoor_T1 = new Paragraph("", DIPfont4);
                                    indoor_T1.Add(indoor_D);
                                    doc.Add(indoor_T1);
                                    doc.NewPage();
                                }

                                // Catalog entry of the outdoor model, already configured with this
                                // design's combination. Its SeriesID selects the ODU table layout
                                // below.
                                OutdoorUnitData currentOutdooeSpec = MyAppConfig.deviceDataManager.OutdoorUnits[currentOutdoorDsgn.ModelID];
                                idu_DipSwitch1 = new Paragraph(indexNo.ToString() + "." + (i + 1).ToString() + "." + tableCount.ToString() + "." + tableIndexNumber++ + ". ODU (0:OFF, 1:ON)", DIPfont1);
                                doc.Add(idu_DipSwitch1);
                                indoorCount++;

                                // The outdoor caption depends on the series, and the note is added
                                // before the table.
                                if (currentOutdooeSpec.SeriesID.Contains("ODU-Series-MRVIII-S") || currentOutdooeSpec.SeriesID.Contains("ODU-Series-S"))
                                {
                                    idu_DipSwitch1 = new Paragraph(MyAppConfig.LanguagesManager.GetLanguageString("Report.DipSwitch.OutdoorTitle-S"), DIPfont2);
                                }
                                else
                                {
                                    idu_DipSwitch1 = new Paragraph(MyAppConfig.LanguagesManager.GetLanguageString("Report.DipSwitch.OutdoorTitle"), DIPfont2);
                                }

                                doc.Add(idu_DipSwitch1);
                                // Seven columns: name, model, and BM1 to BM5. The series branches
                                // below are tested in order and the first match wins. A series
                                // that matches no branch leaves this table with its captions only,
                                // and it is not added to the document.
                                indoor_D = new Table(7);
                                columnWidths = new float[] { 20f, 15f, 13f, 13f, 13f, 13f, 13f };
                                indoor_D.Widths = columnWidths;
                                indoor_D.Width = 100;
                                indoor_D.DefaultHorizontalAlignment = Element.ALIGN_CENTER;
                                indoor_D.DefaultVerticalAlignment = Element.ALIGN_CENTER;
                                indoor_D.DefaultCellBorderColor = Color.LIGHT_GRAY;
                                indoor_D.BorderColor = Color.LIGHT_GRAY;
                                indoor_D.Cellpadding = 3;

                                idu_DipSwitch1 = new Paragraph(MyAppConfig.LanguagesManager.GetLanguageString("Report.DipSwitchTable.Name"), DIPfont2);
                                cell = new Cell(idu_DipSwitch1);
                                indoor_D.AddCell(cell);
                                idu_DipSwitch1 = new Paragraph(MyAppConfig.LanguagesManager.GetLanguageString("Report.DipSwitchTable.Model"), DIPfont2);
                                cell = new Cell(idu_DipSwitch1);
                                indoor_D.AddCell(cell);
                                idu_DipSwitch1 = new Paragraph("BM1", DIPfont2);
                                cell = new Cell(idu_DipSwitch1);
                                indoor_D.AddCell(cell);
                                idu_DipSwitch1 = new Paragraph("BM2", DIPfont2);
                                cell = new Cell(idu_DipSwitch1);
                                indoor_D.AddCell(cell);
                                idu_DipSwitch1 = new Paragraph("BM3", DIPfont2);
                                cell = new Cell(idu_DipSwitch1);
                                indoor_D.AddCell(cell);
                                idu_DipSwitch1 = new Paragraph("BM4", DIPfont2);
                                cell = new Cell(idu_DipSwitch1);
                                indoor_D.AddCell(cell);
                                idu_DipSwitch1 = new Paragraph("BM5", DIPfont2);
                                cell = new Cell(idu_DipSwitch1);
                                indoor_D.AddCell(cell);

                                // Two lists of the same length map each listed model ID to a
                                // three-bit code. The ID must be listed, because IndexOf returns
                                // -1 otherwise and the indexer throws.
                                if (currentOutdooeSpec.SeriesID.Contains("ODU-Series-MX8-380V"))
                                {
                                    List<string> OduModelTmp = new List<string>();
                                    OduModelTmp.Add("ODU-MX8-380V-008");
                                    OduModelTmp.Add("ODU-MX8-380V-010");
                                    OduModelTmp.Add("ODU-MX8-380V-012");
                                    OduModelTmp.Add("ODU-MX8-380V-014");
                                    OduModelTmp.Add("ODU-MX8-380V-016");
                                    OduModelTmp.Add("ODU-MX8-380V-018");
                                    OduModelTmp.Add("ODU-MX8-380V-020");
                                    OduModelTmp.Add("ODU-MX8-380V-022");
                                    OduModelTmp.Add("ODU-MX8-380V-024");
                                    OduModelTmp.Add("ODU-MX8-380V-026");
                                    List<string> bm5Tmp = new List<string>();
                                    bm5Tmp.Add("000");
                                    bm5Tmp.Add("001");
                                    bm5Tmp.Add("001");
                                    bm5Tmp.Add("010");
                                    bm5Tmp.Add("010");
                                    bm5Tmp.Add("011");
                                    bm5Tmp.Add("011");
                                    bm5Tmp.Add("100");
                                    bm5Tmp.Add("100");
                                    bm5Tmp.Add("101");
                                    // The name cell spans one row per sub-unit, so each sub-unit
                                    // row adds the remaining six cells: model and BM1 to BM5.
                                    if (currentOutdooeSpec.SubUnitsIDs.Count > 1)
                                    {
                                        idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Name + "--" + currentOutdoorDsgn.Model, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        if (currentOutdooeSpec.SubUnitsIDs.Count > 1)
                                        {
                                            cell.Rowspan = currentOutdooeSpec.SubUnitsIDs.Count;
                                        }
                                        indoor_D.AddCell(cell);

                                        for (int id = 0; id < currentOutdooeSpec.SubUnitsIDs.Count; id++)
                                        {
                                            idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.SubODUs[id].Model, DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            // BM1 is 110000 for the first sub-unit and 000000 for
                                            // the others, followed by the 2-bit position. The
                                            // third sub-unit gets 00000010.
                                            if (id == 0)
                                            {
                                                idu_DipSwitch1 = new Paragraph("110000" + IntToBin.ConvertIntToBin(id, 2), DIPfont3);
                                            }
                                            else
                                            {
                                                idu_DipSwitch1 = new Paragraph("000000" + IntToBin.ConvertIntToBin(id, 2), DIPfont3);
                                            }
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            // BM3 is "0000" followed by the list code of the
                                            // sub-unit's own ModelID. For example, the second
                                            // listed model gives 0000001.
                                            idu_DipSwitch1 = new Paragraph("0000" + bm5Tmp[OduModelTmp.IndexOf(currentOutdoorDsgn.SubODUs[id].ModelID)], DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            idu_DipSwitch1 = new Paragraph("/", DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                        }

                                    }
                                    else
                                    {
                                        // A single unit starts its row with the model. Its BM1 is
                                        // 11000000, the same value as position 0 of a combination.
                                        idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Model, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("11000000", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("0000" + bm5Tmp[OduModelTmp.IndexOf(currentOutdoorDsgn.ModelID)], DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("/", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                    }
                                    Paragraph ph = new Paragraph("", DIPfont4);
                                    ph.Add(indoor_D);
                                    doc.Add(ph);
                                }
                                else if (currentOutdooeSpec.SeriesID.Contains("ODU-Series-S"))
                                {
                                    // Only the three listed models get a row. BM2 is "0", the
                                    // three-bit code and "0000", so the second listed model gives
                                    // 01010000.
                                    List<string> OduModelTmp2 = new List<string>();
                                    OduModelTmp2.Add("ODU-S-036");
                                    OduModelTmp2.Add("ODU-S-048");
                                    OduModelTmp2.Add("ODU-S-056");
                                    List<string> bm5Tmp2 = new List<string>();
                                    bm5Tmp2.Add("011");
                                    bm5Tmp2.Add("101");
                                    bm5Tmp2.Add("110");

                                    // BM1 is a fixed value for every model of this series.
                                    string BMTmp = "11110000";
                                    if (OduModelTmp2.Contains(currentOutdooeSpec.ModelID))
                                    {
                                        idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Name + "--" + currentOutdoorDsgn.Model, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Model, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph(BMTmp, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        // The position of the catalog ModelID in the first list
                                        // selects the code. The Contains check above guarantees it
                                        // is found.
                                        idu_DipSwitch1 = new Paragraph("0" + bm5Tmp2[OduModelTmp2.IndexOf(currentOutdooeSpec.ModelID)] + "0000", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("/", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("/", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("/", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                    }

                                    Paragraph ph = new Paragraph("", DIPfont4);
                                    ph.Add(indoor_D);
                                    doc.Add(ph);
                                }
                                else if (currentOutdooeSpec.SeriesID.Contains("ODU-Series-MRV-SII"))
                                {
                                    // Same layout as the branch above, with six listed models and
                                    // a four-bit code. BM2 is "0", the code and "000", so the
                                    // fourth listed model gives 01001000.
                                    List<string> OduModelTmp2 = new List<string>();
                                    OduModelTmp2.Add("ODU-MRVSII-220V-042");
                                    OduModelTmp2.Add("ODU-MRVSII-220V-052");
                                    OduModelTmp2.Add("ODU-MRVSII-220V-062");
                                    OduModelTmp2.Add("ODU-MRVSII-380V-04");
                                    OduModelTmp2.Add("ODU-MRVSII-380V-05");
                                    OduModelTmp2.Add("ODU-MRVSII-380V-06");
                                    List<string> bm5Tmp2 = new List<string>();
                                    bm5Tmp2.Add("1000");
                                    bm5Tmp2.Add("1010");
                                    bm5Tmp2.Add("1100");
                                    bm5Tmp2.Add("1001");
                                    bm5Tmp2.Add("1011");
                                    bm5Tmp2.Add("1101");
                                    string BMTmp = "10110000";
                                    if (OduModelTmp2.Contains(currentOutdooeSpec.ModelID))
                                    {
                                        idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Name + "--" + currentOutdoorDsgn.Model, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Model, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph(BMTmp, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        // Eight characters in total: 1 + 4 + 3.
                                        idu_DipSwitch1 = new Paragraph("0" + bm5Tmp2[OduModelTmp2.IndexOf(currentOutdooeSpec.ModelID)] + "000", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("/", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("/", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("/", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                    }
                                    Paragraph ph = new Paragraph("", DIPfont4);
                                    ph.Add(indoor_D);
                                    doc.Add(ph);
                                }
                                else if (currentOutdooeSpec.SeriesID.Contains("ODU-Series-MRVIII-S"))
                                {
                                    // Seven listed models. BM2 takes the eight-character list
                                    // entry unchanged, and BM1 is the fixed value below.
                                    List<string> OduModelTmp2 = new List<string>();
                                    OduModelTmp2.Add("ODU-MRVIIIS-282FHERA(G)");
                                    OduModelTmp2.Add("ODU-MRVIIIS-482FIERA(G)");
                                    OduModelTmp2.Add("ODU-MRVIIIS-48NFIERA(G)");
                                    OduModelTmp2.Add("ODU-MRVIIIS-60NFIERA(G)");
                                    OduModelTmp2.Add("ODU-MRVIIIS-08NMSETA");
                                    OduModelTmp2.Add("ODU-MRVIIIS-10NMSETA");
                                    OduModelTmp2.Add("ODU-MRVIIIS-12NMSETA");
                                    List<string> bm5Tmp2 = new List<string>();
                                    bm5Tmp2.Add("00000000");
                                    bm5Tmp2.Add("01010000");
                                    bm5Tmp2.Add("01011000");
                                    bm5Tmp2.Add("01101000");
                                    bm5Tmp2.Add("00000000");
                                    bm5Tmp2.Add("01000000");
                                    bm5Tmp2.Add("01100000");
                                    string BMTmp = "10000000";
                                    if (OduModelTmp2.Contains(currentOutdooeSpec.ModelID))
                                    {
                                        idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Name + "--" + currentOutdoorDsgn.Model, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Model, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph(BMTmp, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        // The position found in the model list selects the value,
                                        // with nothing added before or after it.
                                        idu_DipSwitch1 = new Paragraph(bm5Tmp2[OduModelTmp2.IndexOf(currentOutdooeSpec.ModelID)], DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("/", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("/", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("/", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                    }
                                    Paragraph ph = new Paragraph("", DIPfont4);
                                    ph.Add(indoor_D);
                                    doc.Add(ph);
                                }
                                else if ((currentOutdooeSpec.SeriesID.Contains("T3")) || (currentOutdooeSpec.SeriesID.Contains("MRVIII-C-380V")) || currentOutdooeSpec.SeriesID.Contains("-RC"))
                                {
                                    // Combined systems get one row per sub-unit under a name cell
                                    // that spans them. A single unit gets one row after the name
                                    // cell.
                                    idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Name + "--" + currentOutdoorDsgn.Model, DIPfont3);
                                    cell = new Cell(idu_DipSwitch1);
                                    if (currentOutdooeSpec.SubUnitsIDs.Count > 1)
                                    {
                                        cell.Rowspan = currentOutdooeSpec.SubUnitsIDs.Count;
                                    }
                                    indoor_D.AddCell(cell);

                                    if (currentOutdooeSpec.SubUnitsIDs.Count > 1)
                                    {
                                        for (int id = 0; id < currentOutdooeSpec.SubUnitsIDs.Count; id++)
                                        {
                                            idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.SubODUs[id].Model, DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            if (id == 0)
                                            {
                                                idu_DipSwitch1 = new Paragraph("110000" + IntToBin.ConvertIntToBin(id, 2), DIPfont3);
                                            }
                                            else
                                            {
                                                idu_DipSwitch1 = new Paragraph("000000" + IntToBin.ConvertIntToBin(id, 2), DIPfont3);
                                            }
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            // BM4Tmp is the five-bit start of the BM3 column. It
                                            // changes only when the project's PowerHz is exactly
                                            // "60Hz": the first two series tested become 00001,
                                            // the "-RC" series 00010, and anything else stays
                                            // 00000.
                                            string BM4Tmp = "00000";
                                            if ((currentOutdooeSpec.SeriesID.Contains("T3")) || (currentOutdooeSpec.SeriesID.Contains("MRVIII-C-380V")))
                                            {
                                                if (CurrentProject.PowerHz == "60Hz")
                                                {
                                                    BM4Tmp = "00001";
                                                }
                                            }
                                            else if (currentOutdooeSpec.SeriesID.Contains("-RC"))
                                            {
                                                if (CurrentProject.PowerHz == "60Hz")
                                                {
                                                    BM4Tmp = "00010";
                                                }
                                            }
                                            // Appends the three-bit capacity code of the
                                            // sub-unit's suffix. With 60Hz, a sub-unit ID ending
                                            // in "-12" in the first series prints 00001011. An
                                            // unknown suffix leaves only the five-bit prefix.
                                            idu_DipSwitch1 = new Paragraph(BM4Tmp + R410AMRVIIC2.GetOutdoorCapStr(currentOutdoorDsgn.SubODUs[id].ModelID), DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);

                                            // BM4 differs only for the series ID containing "T3".
                                            // All others print eight zeros.
                                            if (currentOutdooeSpec.SeriesID.Contains("T3"))
                                            {
                                                idu_DipSwitch1 = new Paragraph("00010000", DIPfont3);
                                            }
                                            else
                                            {
                                                idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                            }
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);

                                            // BM5 is four bits from R410AMRVIIC2 followed by a
                                            // fixed 0011. The suffix "-14" gives 11000011.
                                            idu_DipSwitch1 = new Paragraph(R410AMRVIIC2.GetOutdoorBM5Str(currentOutdoorDsgn.SubODUs[id].ModelID) + "0011", DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                        }

                                    }
                                    else
                                    {
                                        idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Model, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("11000000", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        string BM4Tmp = "00000";
                                        if ((currentOutdooeSpec.SeriesID.Contains("T3")) || (currentOutdooeSpec.SeriesID.Contains("MRVIII-C-380V")))
                                        {
                                            if (CurrentProject.PowerHz == "60Hz")
                                            {
                                                BM4Tmp = "00001";
                                            }
                                        }
                                        else if (currentOutdooeSpec.SeriesID.Contains("-RC"))
                                        {
                                            if (CurrentProject.PowerHz == "60Hz")
                                            {
                                                BM4Tmp = "00010";
                                            }
                                        }
                                        // Same rules as a sub-unit row, applied to the system's
                                        // own ModelID. A single unit has no position bits in its
                                        // BM1.
                                        idu_DipSwitch1 = new Paragraph(BM4Tmp + R410AMRVIIC2.GetOutdoorCapStr(currentOutdoorDsgn.ModelID), DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph(R410AMRVIIC2.GetOutdoorBM5Str(currentOutdoorDsgn.ModelID) + "0011", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                    }

                                    Paragraph ph = new Paragraph("", DIPfont4);
                                    ph.Add(indoor_D);
                                    doc.Add(ph);
                                }
                                else if ((currentOutdooeSpec.SeriesID.Contains("MRVIII-C-220V")) || (currentOutdooeSpec.SeriesID.Contains("MRVIII-C-460V")))
                                {
                                    // Switch values come from the catalog's normal DIP-switch
                                    // table. It is queried for each switch k from 1 to 5 with the
                                    // combination's ModelID and the sub-unit position, or 0 for a
                                    // single unit.
                                    idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Name + "--" + currentOutdoorDsgn.Model, DIPfont3);
                                    cell = new Cell(idu_DipSwitch1);
                                    if (currentOutdooeSpec.SubUnitsIDs.Count > 1)
                                    {
                                        cell.Rowspan = currentOutdooeSpec.SubUnitsIDs.Count;
                                    }
                                    indoor_D.AddCell(cell);

                                    if (currentOutdooeSpec.SubUnitsIDs.Count > 1)
                                    {
                                        for (int id = 0; id < currentOutdooeSpec.SubUnitsIDs.Count; id++)
                                        {
                                            idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.SubODUs[id].Model, DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);

                                            for (int k = 1; k <= 5; k++)
                                            {
                                                // Five values follow the model, giving six cells per
                                                // sub-unit row after the spanning name cell.
                                                sm_swtemp = MyAppConfig.deviceDataManager.NormalDipSwitchOfODU.GetDipSwitch(currentOutdoorDsgn.ModelID, id, k);
                                                idu_DipSwitch1 = new Paragraph(sm_swtemp, DIPfont3);
                                                cell = new Cell(idu_DipSwitch1);
                                                indoor_D.AddCell(cell);
                                            }

                                        }

                                    }
                                    else
                                    {
                                        idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Model, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        for (int k = 1; k <= 5; k++)
                                        {
                                            sm_swtemp = MyAppConfig.deviceDataManager.NormalDipSwitchOfODU.GetDipSwitch(currentOutdoorDsgn.ModelID, 0, k);
                                            idu_DipSwitch1 = new Paragraph(sm_swtemp, DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                        }

                                    }
                                    Paragraph ph = new Paragraph("", DIPfont4);
                                    ph.Add(indoor_D);
                                    doc.Add(ph);
                                }
                                else if (currentOutdooeSpec.SeriesID.Contains("MRVW"))
                                {
                                    // Values come from the water DIP-switch table, queried by each
                                    // sub-unit's own ModelID for switches 1 to 5.
                                    idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Name + "--" + currentOutdoorDsgn.Model, DIPfont3);
                                    cell = new Cell(idu_DipSwitch1);
                                    if (currentOutdooeSpec.SubUnitsIDs.Count > 1)
                                    {
                                        cell.Rowspan = currentOutdooeSpec.SubUnitsIDs.Count;
                                    }
                                    indoor_D.AddCell(cell);

                                    if (currentOutdooeSpec.SubUnitsIDs.Count > 1)
                                    {
                                        for (int id = 0; id < currentOutdooeSpec.SubUnitsIDs.Count; id++)
                                        {
                                            idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.SubODUs[id].Model, DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);

                                            for (int k = 1; k <= 5; k++)
                                            {
                                                sm_swtemp = MyAppConfig.deviceDataManager.WaterDipSwitchOfODU.GetDipSwitch(currentOutdoorDsgn.SubODUs[id].ModelID, k);
                                                // Switch 1 keeps its first six characters from the
                                                // table and takes the sub-unit's 2-bit position as
                                                // its last two. Later sub-units also get their first
                                                // two characters replaced with 00. A table value of
                                                // 11000000 becomes 11000001 for position 1 and then
                                                // 00000001. The table value must have at least six
                                                // characters.
                                                if (k == 1)
                                                {
                                                    sm_swtemp = sm_swtemp.Substring(0, 6) + IntToBin.ConvertIntToBin(id, 2);
                                                    if (id > 0)
                                                    {
                                                        sm_swtemp = "00" + sm_swtemp.Substring(2);
                                                    }
                                                }
                                                idu_DipSwitch1 = new Paragraph(sm_swtemp, DIPfont3);
                                                cell = new Cell(idu_DipSwitch1);
                                                indoor_D.AddCell(cell);
                                            }

                                        }

                                    }
                                    else
                                    {
                                        idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Model, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        for (int k = 1; k <= 5; k++)
                                        {
                                            // A single unit shows the table values for its own
                                            // ModelID unchanged.
                                            sm_swtemp = MyAppConfig.deviceDataManager.WaterDipSwitchOfODU.GetDipSwitch(currentOutdoorDsgn.ModelID, k);
                                            idu_DipSwitch1 = new Paragraph(sm_swtemp, DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                        }

                                    }
                                    Paragraph ph = new Paragraph("", DIPfont4);
                                    ph.Add(indoor_D);
                                    doc.Add(ph);
                                }
                                else if (currentOutdooeSpec.SeriesID.Contains("MX7"))
                                {
                                    // This branch matches any series ID containing "MX7". Its BM3
                                    // is "00000" plus the four-bit MX7dp code, so a suffix of
                                    // "-10" gives 000000010.
                                    idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Name + "--" + currentOutdoorDsgn.Model, DIPfont3);
                                    cell = new Cell(idu_DipSwitch1);
                                    if (currentOutdooeSpec.SubUnitsIDs.Count > 1)
                                    {
                                        cell.Rowspan = currentOutdooeSpec.SubUnitsIDs.Count;
                                    }
                                    indoor_D.AddCell(cell);

                                    if (currentOutdooeSpec.SubUnitsIDs.Count > 1)
                                    {
                                        for (int id = 0; id < currentOutdooeSpec.SubUnitsIDs.Count; id++)
                                        {
                                            idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.SubODUs[id].Model, DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            if (id == 0)
                                            {
                                                idu_DipSwitch1 = new Paragraph("110000" + IntToBin.ConvertIntToBin(id, 2), DIPfont3);
                                            }
                                            else
                                            {
                                                idu_DipSwitch1 = new Paragraph("000000" + IntToBin.ConvertIntToBin(id, 2), DIPfont3);
                                            }
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);

                                            // An unknown suffix makes MX7dp return an empty
                                            // string, which leaves only "00000".
                                            idu_DipSwitch1 = new Paragraph("00000" + MX7dp.GetOutdoorCapStr(currentOutdoorDsgn.SubODUs[id].ModelID), DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            idu_DipSwitch1 = new Paragraph("/", DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                        }

                                    }
                                    else
                                    {
                                        idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Model, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("11000000", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("00000" + MX7dp.GetOutdoorCapStr(currentOutdoorDsgn.ModelID), DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("/", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                    }

                                    Paragraph ph = new Paragraph("", DIPfont4);
                                    ph.Add(indoor_D);
                                    doc.Add(ph);
                                }
                                else if (currentOutdooeSpec.SeriesID.Contains("MRVIII-Plus"))
                                {
                                    // Same row layout as the other combined branches, but BM2
                                    // depends on the piping length and BM3 on the power frequency.
                                    idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Name + "--" + currentOutdoorDsgn.Model, DIPfont3);
                                    cell = new Cell(idu_DipSwitch1);
                                    if (currentOutdooeSpec.SubUnitsIDs.Count > 1)
                                    {
                                        cell.Rowspan = currentOutdooeSpec.SubUnitsIDs.Count;
                                    }
                                    indoor_D.AddCell(cell);

                                    if (currentOutdooeSpec.SubUnitsIDs.Count > 1)
                                    {
                                        for (int id = 0; id < currentOutdooeSpec.SubUnitsIDs.Count; id++)
                                        {
                                            idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.SubODUs[id].Model, DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            if (id == 0)
                                            {
                                                idu_DipSwitch1 = new Paragraph("110000" + IntToBin.ConvertIntToBin(id, 2), DIPfont3);
                                            }
                                            else
                                            {
                                                idu_DipSwitch1 = new Paragraph("000000" + IntToBin.ConvertIntToBin(id, 2), DIPfont3);
                                            }
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);

                                            // BM2 is "000000" plus two bits chosen by the trunk
                                            // length in the standard unit: up to 30 adds 10, up to
                                            // 60 adds 00, up to 110 adds 01. Over 110 adds
                                            // nothing, so the value stays six characters. Without
                                            // valid piping, or with a stored length of -999999, it
                                            // adds 00.
                                            sm_swtemp = "000000";
                                            if (currentOutdoorDsgn.isPipingOK() && currentOutdoorDsgn.pipingGraph.IndoorTree.Pipe.Length != -999999)
                                            {

                                                double tmpLength = MyAppConfig.UnitConverter.ToStandardLength(currentOutdoorDsgn.pipingGraph.IndoorTree.Pipe.Length);
                                                if (tmpLength <= 30)
                                                {
                                                    sm_swtemp += "10";
                                                }
                                                else if (tmpLength <= 60)
                                                {
                                                    sm_swtemp += "00";
                                                }
                                                else if (tmpLength <= 110)
                                                {
                                                    sm_swtemp += "01";
                                                }
                                            }
                                            else
                                            {
                                                sm_swtemp += "00";
                                            }

                                            idu_DipSwitch1 = new Paragraph(sm_swtemp, DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);

                                            // BM3 is "011", then 0 when PowerHz is exactly "50Hz"
                                            // and 1 otherwise, then the four-bit PlusDP code. For
                                            // example, 60Hz with a suffix of "-12" gives 01110011.
                                            sm_swtemp = "011" + ((CurrentProject.PowerHz == "50Hz") ? 0 : 1);
                                            sm_swtemp += PlusDP.GetOutdoorCapStr(currentOutdoorDsgn.SubODUs[id].ModelID);
                                            idu_DipSwitch1 = new Paragraph(sm_swtemp, DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);

                                            // The first four bits depend on the sub-unit's catalog
                                            // horsepower, followed by a fixed 0011.
                                            idu_DipSwitch1 = new Paragraph(PlusDP.GetODUbm5(currentOutdoorDsgn.SubODUs[id].ModelID) + "0011", DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                        }

                                    }
                                    else
                                    {
                                        idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Model, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("11000000", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);

                                        sm_swtemp = "000000";
                                        // Same length rule as for the sub-units, applied once for
                                        // the single unit.
                                        if (currentOutdoorDsgn.isPipingOK() && currentOutdoorDsgn.pipingGraph.IndoorTree.Pipe.Length != -999999)
                                        {

                                            double tmpLength = MyAppConfig.UnitConverter.ToStandardLength(currentOutdoorDsgn.pipingGraph.IndoorTree.Pipe.Length);
                                            if (tmpLength <= 30)
                                            {
                                                sm_swtemp += "10";
                                            }
                                            else if (tmpLength <= 60)
                                            {
                                                sm_swtemp += "00";
                                            }
                                            else if (tmpLength <= 110)
                                            {
                                                sm_swtemp += "01";
                                            }
                                        }
                                        else
                                        {
                                            sm_swtemp += "00";
                                        }
                                        idu_DipSwitch1 = new Paragraph(sm_swtemp, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);

                                        // Same frequency bit and capacity code as in the combined
                                        // rows, using the system's own ModelID.
                                        sm_swtemp = "011" + ((CurrentProject.PowerHz == "50Hz") ? 0 : 1);
                                        sm_swtemp += PlusDP.GetOutdoorCapStr(currentOutdoorDsgn.ModelID);
                                        idu_DipSwitch1 = new Paragraph(sm_swtemp, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);

                                        idu_DipSwitch1 = new Paragraph(PlusDP.GetODUbm5(currentOutdoorDsgn.ModelID) + "0011", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                    }

                                    Paragraph ph = new Paragraph("", DIPfont4);
                                    ph.Add(indoor_D);
                                    doc.Add(ph);
                                }
                                else if (currentOutdooeSpec.SeriesID.Contains("MX7-T3"))
                                {
                                    // Same layout as the branch that tests "MX7", but BM3 is
                                    // "0110" plus the four-bit T3MX7dp code.
                                    idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Name + "--" + currentOutdoorDsgn.Model, DIPfont3);
                                    cell = new Cell(idu_DipSwitch1);
                                    if (currentOutdooeSpec.SubUnitsIDs.Count > 1)
                                    {
                                        cell.Rowspan = currentOutdooeSpec.SubUnitsIDs.Count;
                                    }
                                    indoor_D.AddCell(cell);

                                    if (currentOutdooeSpec.SubUnitsIDs.Count > 1)
                                    {
                                        for (int id = 0; id < currentOutdooeSpec.SubUnitsIDs.Count; id++)
                                        {
                                            idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.SubODUs[id].Model, DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            if (id == 0)
                                            {
                                                idu_DipSwitch1 = new Paragraph("110000" + IntToBin.ConvertIntToBin(id, 2), DIPfont3);
                                            }
                                            else
                                            {
                                                idu_DipSwitch1 = new Paragraph("000000" + IntToBin.ConvertIntToBin(id, 2), DIPfont3);
                                            }
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);

                                            // A suffix of "-20" gives 01100111. An unknown suffix
                                            // leaves only "0110".
                                            idu_DipSwitch1 = new Paragraph("0110" + T3MX7dp.GetOutdoorCapStr(currentOutdoorDsgn.SubODUs[id].ModelID), DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                            idu_DipSwitch1 = new Paragraph("/", DIPfont3);
                                            cell = new Cell(idu_DipSwitch1);
                                            indoor_D.AddCell(cell);
                                        }

                                    }
                                    else
                                    {
                                        idu_DipSwitch1 = new Paragraph(currentOutdoorDsgn.Model, DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("11000000", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);

                                        idu_DipSwitch1 = new Paragraph("0110" + T3MX7dp.GetOutdoorCapStr(currentOutdoorDsgn.ModelID), DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("00000000", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                        idu_DipSwitch1 = new Paragraph("/", DIPfont3);
                                        cell = new Cell(idu_DipSwitch1);
                                        indoor_D.AddCell(cell);
                                    }

                                    Paragraph ph = new Paragraph("", DIPfont4);
                                    ph.Add(indoor_D);
                                    doc.Add(ph);
                                }

                                //if exist easyMRVbox
                                if (currentOutdoorDsgn.ConnectedSuperMatchIDUs())
                                {
                                    // Extra four-column table, written when the check above finds
                                    // connected units of the tested kind. Like the other
                                    // sub-tables, it takes the next fourth-level number.
                                    Paragraph indoor_T1 = new Paragraph(indexNo.ToString() + "." + (i + 1).ToString() + "." + tableCount.ToString() + "." + tableIndexNumber++ + ". EasyMRV Box (0:OFF, 1:ON)", DIPfont1);
                                    doc.Add(indoor_T1);
                                    indoorCount++;
                                    indoor_D = new Table(4);
                                    columnWidths = new float[] { 20f, 30f, 40f, 40f };
                                    indoor_D.Widths = columnWidths;
                                    indoor_D.Width = 100;
                                    indoor_D.DefaultHorizontalAlignment = Element.ALIGN_CENTER;
                                    indoor_D.DefaultVerticalAlignment = Element.ALIGN_CENTER;
                                    indoor_D.DefaultCellBorderColor = Color.LIGHT_GRAY;
                                    indoor_D.BorderColor = Color.LIGHT_GRAY;
                                    indoor_D.Cellpadding = 3;

                                    indoor_T1 = new Paragraph(MyAppConfig.LanguagesManager.GetLanguageString("Report.DipSwitchTable.Name"), DIPfont2);
                                    cell = new Cell(indoor_T1);
                                    indoor_D.AddCell(cell);
                                    indoor_T1 = new Paragraph(MyAppConfig.LanguagesManager.GetLanguageString("Report.DipSwitchTable.Model"), DIPfont2);
                                    cell = new Cell(indoor_T1);
                                    indoor_D.AddCell(cell);
                                    indoor_T1 = new Paragraph("SW01", DIPfont2);
                                    cell = new Cell(indoor_T1);
                                    indoor_D.AddCell(cell);
                                    indoor_T1 = new Paragraph("SW03", DIPfont2);
                                    cell = new Cell(indoor_T1);
                                    indoor_D.AddCell(cell);

                                    // Rows come from pipingGraph. Without a piping graph the table
                                    // has headers only.
                                    List<EasyMRVvbDipSwitch> sm_easymrvvb = (currentOutdoorDsgn.pipingGraph != null) ? currentOutdoorDsgn.pipingGraph.GetEasyMRVvbDipSwitch() : new List<EasyMRVvbDipSwitch>();

                                    // Each entry fills exactly four cells (name, model, SW01,
                                    // SW03), matching the four columns.
                                    for (int k = 0; k < sm_easymrvvb.Count; k++)
                                    {
                                        indoor_T1 = new Paragraph(sm_easymrvvb[k].Name, DIPfont3);
                                        cell = new Cell(indoor_T1);
                                        indoor_D.AddCell(cell);
                                        indoor_T1 = new Paragraph(sm_easymrvvb[k].Model, DIPfont3);
                                        cell = new Cell(indoor_T1);
                                        indoor_D.AddCell(cell);
                                        indoor_T1 = new Paragraph(sm_easymrvvb[k].SW01, DIPfont3);
                                        cell = new Cell(indoor_T1);
                                        indoor_D.AddCell(cell);
                                        indoor_T1 = new Paragraph(sm_easymrvvb[k].SW03, DIPfont3);
                                        cell = new Cell(indoor_T1);
                                        indoor_D.AddCell(cell);
                                    }

                                    indoor_T1 = new Paragraph("", DIPfont4);
                                    indoor_T1.Add(indoor_D);
                                    doc.Add(indoor_T1);
                                }

                                //if exist sm grouped
                                List<GroupedSMidusDipSwitch> sm_grouped = currentOutdoorDsgn.wiringGraph.GetSM_GroupedDipSwitch();
                                // The grouped list is read from the wiring graph for every system.
                                // The table only appears when such units are connected and the
                                // list is not empty.
                                if (currentOutdoorDsgn.ConnectedSuperMatchIDUs() && (sm_grouped.Count > 0))
                                {
                                    Paragraph indoor_T1 = new Paragraph(indexNo.ToString() + "." + (i + 1).ToString() + "." + tableCount.ToString() + "." + tableIndexNumber++ + ". " + MyAppConfig.LanguagesManager.GetLanguageString("Report.DipSwitch.SuperMatch") + " (0:OFF, 1:ON)", DIPfont1);
                                    doc.Add(indoor_T1);
                                    indoorCount++;

                                    indoor_T1 = new Paragraph(MyAppConfig.LanguagesManager.GetLanguageString("Report.DipSwitch.YRE12DipSwitch"), DIPfont2);
                                    doc.Add(indoor_T1);

                                    indoor_D = new Table(4);
                                    columnWidths = new float[] { 20f, 30f, 40f, 40f };
                                    indoor_D.Widths = columnWidths;
                                    indoor_D.Width = 100;
                                    indoor_D.DefaultHorizontalAlignment = Element.ALIGN_CENTER;
                                    indoor_D.DefaultVerticalAlignment = Element.ALIGN_CENTER;
                                    indoor_D.DefaultCellBorderColor = Color.LIGHT_GRAY;
                                    indoor_D.BorderColor = Color.LIGHT_GRAY;
                                    indoor_D.Cellpadding = 3;

                                    indoor_T1 = new Paragraph(MyAppConfig.LanguagesManager.GetLanguageString("Report.DipSwitchTable.Name"), DIPfont2);
                                    cell = new Cell(indoor_T1);
                                    indoor_D.AddCell(cell);
                                    indoor_T1 = new Paragraph(MyAppConfig.LanguagesManager.GetLanguageString("Report.DipSwitchTable.Model"), DIPfont2);
                                    cell = new Cell(indoor_T1);
                                    indoor_D.AddCell(cell);
                                    indoor_T1 = new Paragraph("SW2", DIPfont2);
                                    cell = new Cell(indoor_T1);
                                    indoor_D.AddCell(cell);
                                    indoor_T1 = new Paragraph("SW3", DIPfont2);
                                    cell = new Cell(indoor_T1);
                                    indoor_D.AddCell(cell);

                                    // Each entry fills exactly four cells (name, model, SW2, SW3),
                                    // matching the captions above.
                                    for (int k = 0; k < sm_grouped.Count; k++)
                                    {
                                        indoor_T1 = new Paragraph(sm_grouped[k].Name, DIPfont3);
                                        cell = new Cell(indoor_T1);
                                        indoor_D.AddCell(cell);
                                        indoor_T1 = new Paragraph(sm_grouped[k].Model, DIPfont3);
                                        cell = new Cell(indoor_T1);
                                        indoor_D.AddCell(cell);
                                        indoor_T1 = new Paragraph(sm_grouped[k].SW2, DIPfont3);
                                        cell = new Cell(indoor_T1);
                                        indoor_D.AddCell(cell);
                                        indoor_T1 = new Paragraph(sm_grouped[k].SW3, DIPfont3);
                                        cell = new Cell(indoor_T1);
                                        indoor_D.AddCell(cell);
                                    }

                                    indoor_T1 = new Paragraph("", DIPfont4);
                                    indoor_T1.Add(indoor_D);
                                    doc.Add(indoor_T1);
                                }
                            }
                        }
                    }
                    // Raised once after all systems, so the central-control section gets the next
                    // number. It is raised only when the design section was written.
                    indexNo += 1;
                }

                /************end**********/

                /*CentralControl-Diagram*/
                if (ContainCentralCtrlDiagram)
                {
                // Central-control section: a numbered title, then one block per controller graph
                // with its drawing, interface switch table and catalog pictures.
                doc.NewPage();
                Title4 = new Phrase(indexNo.ToString() + "." + MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.CentralControl"), MyFont.GetFont(TitleSize, 0, iTextSharp.text.Color.BLACK));
                // Replaces the field's table, so repeated GenDoc calls do not add more cells to
                // the same heading.
                CentralControl = new Table(1);
                CentralControl.Width = 100;
                CentralControl.BorderColor = iTextSharp.text.Color.WHITE;
                Cell Cell2 = new Cell(Title4);
                Cell2.BorderColor = iTextSharp.text.Color.WHITE;
                Cell2.BackgroundColor = iTextSharp.text.Color.WHITE;
                Cell2.Colspan = 1;
                Cell2.HorizontalAlignment = Element.ALIGN_LEFT;
                Cell2.VerticalAlignment = Element.ALIGN_MIDDLE;
                CentralControl.AddCell(Cell2);
                doc.Add(CentralControl);
                /*CentralControl-topology*/
                for (int i = 0; i < CurrentProject.CentralCtrls.Count; i++)
                {
                    // Same temporary-folder approach as the diagrams. Every controller overwrites
                    // the same file name.
                    string TmpPath = Environment.GetEnvironmentVariable("TEMP") + Path.DirectorySeparatorChar;
                    Paragraph parapiping = new Paragraph("", FontFactory.GetFont(FontFactory.TIMES_ROMAN, 12, Font.BOLDITALIC));
                    // A null entry still gets an empty image paragraph. The interface table below
                    // reads the entry's first converter, so each entry must exist and have at
                    // least one converter.
                    if (CurrentProject.CentralCtrls[i] != null)
                    {
                        CurrentProject.CentralCtrls[i].ClearSelected();
                        CurrentProject.CentralCtrls[i].Scale = 1;
                        Bitmap jpg = CurrentProject.CentralCtrls[i].DrawCtrlImage();
                        //save this jpg
                        string filePath = TmpPath + "TempCtrl.jpg";
                        jpg.Save(filePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                        Image piping = Image.GetInstance(filePath);
                        ImageToFitPage.FitImage(piping, 0, "");
                        parapiping.Add(piping);
                    }
                    doc.Add(parapiping);
                    /*CentralControl-IFdipswitch*/
                    string DipStr = "-- ";
                    DipStr += "OFF:0, ON:1";

                    Paragraph par3 = new Paragraph(MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.Interface.Dipswitch") + DipStr, FontFactory.GetFont(FontFactory.TIMES_ROMAN, 10, Font.BOLDITALIC));
                    doc.Add(par3);

                    // Interface switch table. Rows are added for each connected outdoor system and
                    // the table is finished by OperationOK.
                    IFdipswitch IFdips = new IFdipswitch(doc);
                    // Only the first converter supplies the connected outdoor systems and, in BMS
                    // mode, the interface.
                    CentralCtrlNode cdev = CurrentProject.CentralCtrls[i].Converters[0];
                    string IFmodel = "";
                    string BMtitle = "";
                    string SW1 = "";
                    // Declared once per controller. Once any check below sets it, it stays set for
                    // that controller and prevents its structure and wiring pictures from being
                    // added.
                    bool isHAMA_Dipswitch=false;

                    // One row per outdoor system connected to the first converter. SW1 names them
                    // GW1, GW2 and so on.
                    for (int j = 0; j < cdev.ODUsIDsConnected.Count; j++)
                    {
                        SW1 = "GW" + (j + 1).ToString();
                        if (CurrentProject.CentralCtrls[i].ControlMode == CentralCtrlGraph.CentralControlMode)
                        {
                            // In central mode the interface model comes from the controller's
                            // catalog entry, read through its InterfaceID.
                            IFmodel = MyAppConfig.deviceDataManager.CentralCtrlIFs[MyAppConfig.deviceDataManager.CentralCtrls[CurrentProject.CentralCtrls[i].ModelID].InterfaceID].Model;
                            string ID1tmp = MyAppConfig.deviceDataManager.CentralCtrls[CurrentProject.CentralCtrls[i].ModelID].InterfaceID;
                            if (ID1tmp.Contains("CentralCtrlInterface-HAMA"))
                            {
                                isHAMA_Dipswitch = true;
                                // For the interface family tested here, the value is "010" plus
                                // the 5-bit position, so j = 3 gives 01000011.
                                BMtitle = "010" + IntToBin.ConvertIntToBin(j, 5);
                            }
                            else
                            {
                                // Other interfaces print "---" in place of the first three bits,
                                // followed by the same 5-bit position.
                                BMtitle = "---" + IntToBin.ConvertIntToBin(j, 5);
                            }
                        }
                        else if (CurrentProject.CentralCtrls[i].ControlMode == CentralCtrlGraph.BMScontrolMode)
                        {
                            // In BMS mode the interface model comes from the catalog entry of the
                            // first converter's interface.
                            IFmodel = MyAppConfig.deviceDataManager.BMSinterfaces[MyAppConfig.deviceDataManager.BMSconverters[cdev.ID].InterfaceID].Model;
                            string ID2tmp = MyAppConfig.deviceDataManager.BMSconverters[cdev.ID].InterfaceID;
                            if (ID2tmp.Contains("BMSinterface-HAMA"))
                            {
                                isHAMA_Dipswitch = true;
                                // For the interface family tested above, the prefix and offset
                                // depend on the first converter's ID. One ID gets "100" plus j,
                                // one gets "010" plus j+1 (so j = 0 prints 01000001), and the rest
                                // get "010" plus j.
                                if (CurrentProject.CentralCtrls[i].Converters[0].ID.Contains("BMSconverter-IGU07"))
                                {
                                    BMtitle = "100" + IntToBin.ConvertIntToBin(j, 5);
                                }
                                else if (CurrentProject.CentralCtrls[i].Converters[0].ID.Contains("BMSconverter-HCM03"))
                                {
                                    BMtitle = "010" + IntToBin.ConvertIntToBin(j + 1, 5);
                                }
                                else
                                {
                                    BMtitle = "010" + IntToBin.ConvertIntToBin(j, 5);
                                }
                            }
                            else
                            {
                                // Other interfaces count down from 63 in six bits: j = 0 gives
                                // 111111 and j = 1 gives 111110.
                                BMtitle = IntToBin.ConvertIntToBin(64 - j - 1, 6);
                            }
                        }
                        IFdips.AddRow(SW1, IFmodel, BMtitle);
                    }
                    // Called after all rows. The table was given doc when it was constructed.
                    IFdips.OperationOK();
                    /*CentralCTRL-Structure&Wiring*/
                    List<string> CtrlStructurePath = new List<string>();
                    List<string> CtrlWiringPath = new List<string>();
                    // Collects picture paths for the controller: one device entry in central mode,
                    // one per converter in BMS mode. File names that are blank after Trim add
                    // nothing, and neither does a controller flagged by the interface check above.
                    if (CurrentProject.CentralCtrls[i] != null)
                    {
                        switch (CurrentProject.CentralCtrls[i].ControlMode)
                        {
                            case CentralCtrlGraph.CentralControlMode:
                                CentralCtrlData DevData = MyAppConfig.deviceDataManager.CentralCtrls[CurrentProject.CentralCtrls[i].ModelID];
                                if (DevData.ControlStructureFile.Trim().Length > 0 && isHAMA_Dipswitch == false)
                                {
                                    // The picture name is appended straight after the Picture
                                    // folder, as for the outdoor unit picture.
                                    CtrlStructurePath.Add(Window.Application.StartupPath + "\\Picture" + DevData.ControlStructureFile);
                                }
                                if (DevData.ControlWiringFile.Trim().Length > 0 && (isHAMA_Dipswitch == false))
                                {
                                    CtrlWiringPath.Add(Window.Application.StartupPath + "\\Picture" + DevData.ControlWiringFile);
                                }
                                break;
                            case CentralCtrlGraph.BMScontrolMode:
                                for (int j = 0; j < CurrentProject.CentralCtrls[i].Converters.Count; j++)
                                {
                                    BMSconverterData DevData2 = MyAppConfig.deviceDataManager.BMSconverters[CurrentProject.CentralCtrls[i].Converters[j].ID];
                                    if (DevData2.ControlStructureFile.Trim().Length > 0 && isHAMA_Dipswitch == false)
                                    {
                                        CtrlStructurePath.Add(Window.Application.StartupPath + "\\Picture" + DevData2.ControlStructureFile);
                                    }
                                    if (DevData2.ControlWiringFile.Trim().Length > 0 && (isHAMA_Dipswitch == false))
                                    {
                                        CtrlWiringPath.Add(Window.Application.StartupPath + "\\Picture" + DevData2.ControlWiringFile);
                                    }
                                }
                                break;
                        }

                    }

                    // Each structure picture gets its own page and is scaled by ImageToFitPage
                    // with a tag naming the picture kind.
                    for (int j = 0; j < CtrlStructurePath.Count; j++)
                    {
                        if (CtrlStructurePath[j].Length > 0)
                        {
                            doc.NewPage();
                            Paragraph parapiping2 = new Paragraph("", FontFactory.GetFont(FontFactory.TIMES_ROMAN, 12, Font.BOLDITALIC));
                            Image picture = Image.GetInstance(CtrlStructurePath[j]);
                            ImageToFitPage.FitImage(picture, 0, "ControlStructure");
                            parapiping2.Add(picture);
                            doc.Add(parapiping2);
                        }
                    }
                    // Wiring pictures follow every structure picture of the same controller, each
                    // on its own page.
                    for (int j = 0; j < CtrlWiringPath.Count; j++)
                    {
                        if (CtrlWiringPath.Count > 0)
                        {
                            doc.NewPage();
                            Paragraph parapiping2 = new Paragraph("", FontFactory.GetFont(FontFactory.TIMES_ROMAN, 12, Font.BOLDITALIC));
                            Image picture2 = Image.GetInstance(CtrlWiringPath[j]);
                            ImageToFitPage.FitImage(picture2, 0, "ControlWiring");
                            parapiping2.Add(picture2);
                            doc.Add(parapiping2);
                        }
                    }
                    // Breaks only between controllers, so no empty page follows the last one.
                    if (i < CurrentProject.CentralCtrls.Count - 1)
                    {
                        doc.NewPage();
                    }
                }
                }
                /************end***********/

                /*Gen dxf-file*/
                if (GeneratedDXFfile)
                {
                    /*Dxf-File for piping, wiring, ctrl*/
                    string fname = FileName.Remove(FileName.LastIndexOf('.'));
                    // The folder is the report path without its extension plus "-CADfiles", so
                    // "reports\Job.pdf" gives "reports\Job-CADfiles".
                    fname = fname + "-CADfiles";
                    //Create directory...
                    try
                    {
                        // CreateDirectory does nothing when the folder already exists. On failure
                        // a message is shown and the DXF exports still run, each reporting its own
                        // error.
                        Directory.CreateDirectory(fname);
                    }
                    catch
                    {
                        Window.MessageBox.Show("Creating directory of CAD-files... Error!");
                    }

                    string currentDxfFileName = "";
                    
                    // Every outdoor system in the project is exported, not only those in
                    // ODUsIncluded. File names are the system name plus -Piping.dxf or -Wiring.dxf
                    // inside the folder.
                    for (int i=0; i<CurrentProject.projectODUsManager.ODUsCount; i++)
                    {
                        ProjectODUsData pODU=CurrentProject.projectODUsManager.GetProjectOutdoorByIndex(i);
                        currentDxfFileName = fname + "\\" 
                                                + pODU.Name 
                                                + "-Piping.dxf";

                        // Piping and wiring are exported independently, each only when its own
                        // check passes.
                        if (pODU.isPipingOK())
                        {
                            try
                            {
                                // The global DXF type is set before the MyDXF object is created
                                // and before any drawing, so it matches the kind of drawing being
                                // exported.
                                MyAppConfig.CurrentDXFtype = "_piping";
                                MyDXF dxf = new MyDXF(currentDxfFileName);
                                // The bitmap is drawn before the DXF export and is otherwise only
                                // disposed. The DXF content comes from DrawPipingDXF.
                                Bitmap bmp=pODU.pipingGraph.DrawPipingImage();                                

                                pODU.pipingGraph.DrawPipingDXF(dxf);
                                dxf.Save();
                                pODU.pipingGraph.DisposeDrawUnit();
                                bmp.Dispose();
                                bmp = null;                                
                            }
                            catch (Exception ex)
                            {
                                // A failure affects only this file. The message names the system
                                // and includes the exception text, and the loop continues.
                                Window.MessageBox.Show("Generating piping dxf-file... Error! --" + pODU.Name + "\r\n" + ex.ToString());
                            }
                        }

                        currentDxfFileName = fname + "\\"
                                                + pODU.Name
                                                + "-Wiring.dxf";
                        
                        if (pODU.isWiringOK())
                        {
                            try
                            {
                                // Changed to the wiring type before this export, because the
                                // piping export may have left the piping type set.
                                MyAppConfig.CurrentDXFtype = "_wiring";
                                MyDXF dxf = new MyDXF(currentDxfFileName);
                                Bitmap bmp = pODU.wiringGraph.DrawWiringImage();

                                pODU.wiringGraph.DrawWiringDXF(dxf);
                                dxf.Save();
                                pODU.wiringGraph.DisposeDrawUnit();
                                bmp.Dispose();
                                bmp = null;                               
                            }
                            catch (Exception ex)
                            {
                                Window.MessageBox.Show("Generating wiring dxf-file... Error! --" + pODU.Name + "\r\n" + ex.ToString());
                            }
                        }
                    }


                    // Set once before all controller exports. Controllers have no null check here,
                    // unlike on the report pages.
                    MyAppConfig.CurrentDXFtype = "_ctrl";
                    for (int i=0; i<CurrentProject.CentralCtrls.Count; i++)
                    {
                        currentDxfFileName = fname + "\\"
                                                + CurrentProject.CentralCtrls[i].Name
                                                + "-CentralCtrl.dxf";

                        try
                        {
                            MyDXF dxf = new MyDXF(currentDxfFileName);
                            // As with the other exports, the bitmap is drawn before the DXF and
                            // then disposed.
                            Bitmap bmp = CurrentProject.CentralCtrls[i].DrawCtrlImage();
                            
                            CurrentProject.CentralCtrls[i].DrawCtrlDXF(dxf);
                            dxf.Save();
                            bmp.Dispose();
                        }
                        catch
                        {
                            // This message does not include the exception text, unlike the piping
                            // and wiring messages.
                            Window.MessageBox.Show("Generating Central-ctrl-dxf-file... Error! --" + CurrentProject.CentralCtrls[i].Name);
                        }
                    }
                }
                /************end***********/
            }
            catch (Exception ex)
            {
                // On this path the document is not closed. Only the file handle is released before
                // the error is shown and false is returned.
                stream?.Close();
                Window.MessageBox.Show(MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.CreateFileError") + ex.ToString(), MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Error"));
                return false;
            }
            //END

            try
            {
                // doc.Close must come first so the writer finishes its output before the stream it
                // writes to is closed.
                doc.Close();
                stream.Close();
            }
            catch
            {
                Window.MessageBox.Show(MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.SavingError"), MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Error"));
                return false;
            }

            // Remembers the report's folder by removing the text from the last backslash onward,
            // so "D:\out\Job.pdf" gives "D:\out". This line runs outside both try blocks.
            MyAppConfig.MyConfig.ReportFilePath = FileName.Remove(FileName.LastIndexOf("\\"), FileName.Substring(FileName.LastIndexOf("\\")).Length);
            
            return true;
        }

        /// <summary>
        /// Two arrays of the same length: the model suffix found in capstr selects the code at the
        /// same index in codestr.
        /// </summary>
        public class R410AF
        {
            private static string[] capstr = new string[] { "072", "092", "122", "182" };
            private static string[] codestr = new string[] { "00", "01", "10", "11" };
            public static string GetSW01Low(string modelid)
            {
                // Keeps the text after the last '-'. With no '-', LastIndexOf gives -1 and the
                // whole ID is kept. "Console-122" yields "122".
                modelid = modelid.Substring(modelid.LastIndexOf('-') + 1);

                int tmpPointer = 0;
                for (tmpPointer = 0; tmpPointer < capstr.Length; tmpPointer++)
                {
                    if (modelid == capstr[tmpPointer])
                        break;
                }
                // No match returns an empty string. Callers that append it get a shorter switch
                // value instead of an error.
                if (tmpPointer >= capstr.Length)
                    return "";
                else
                    return codestr[tmpPointer];
            }
        }
        /// <summary>
        /// Two separate lookups by model suffix: indoor capacities to four-bit SW01 codes, and
        /// outdoor suffixes to three-bit codes.
        /// </summary>
        public class R410AMRVIIC
        {
            private static string[] capstr = new string[] { "072", "092", "122","162","182","242","282","302","382","482","722","962" };
            private static string[] codestr = new string[] { "0001", "0010", "0100", "0101", "0110", "0111", "1000", "1001", "1010","1011","1101","1110" };

            private static string[] outdoorcapstr = new string[] { "08", "10", "12", "14","16" };
            private static string[] outdoorcodestr = new string[] { "000", "001", "010", "011", "100" };
            
            /// <summary>
            /// The suffix "162" lands at index 3 and returns 0101. Unknown suffixes return an empty
            /// string.
            /// </summary>
            public static string GetSW01Low(string modelid)
            {
                modelid = modelid.Substring(modelid.LastIndexOf('-') + 1);

                int tmpPointer = 0;
                for (tmpPointer = 0; tmpPointer < capstr.Length; tmpPointer++)
                {
                    if (modelid == capstr[tmpPointer])
                        break;
                }
                if (tmpPointer >= capstr.Length)
                    return "";
                else
                    return codestr[tmpPointer];
            }

            /// <summary>
            /// Same suffix rule against the outdoor arrays. A suffix of "14" gives 011.
            /// </summary>
            public static string GetOutdoorCapStr(string modelid)
            {
                modelid = modelid.Substring(modelid.LastIndexOf('-') + 1);

                int tmpPointer = 0;
                for (tmpPointer = 0; tmpPointer < outdoorcapstr.Length; tmpPointer++)
                {
                    if (modelid == outdoorcapstr[tmpPointer])
                        break;
                }
                if (tmpPointer >= outdoorcapstr.Length)
                    return "";
                else
                    return outdoorcodestr[tmpPointer];
            }
        }

        /// <summary>
        /// One list of outdoor suffixes serves two code arrays: the capacity bits printed in BM3
        /// and the leading bits of BM5.
        /// </summary>
        public class R410AMRVIIC2
        {
            private static string[] outdoorcapstr = new string[] { "08", "10", "12", "14", "16" };
            private static string[] outdoorcodestr = new string[] {"001", "010","011", "100", "101" };
            private static string[] outdoorbm5 = new string[] { "0011", "0011", "1100", "1100", "1100" };
            
            /// <summary>
            /// A suffix of "08" returns 001. This table starts at 001, while the outdoor table in
            /// R410AMRVIIC starts at 000.
            /// </summary>
            public static string GetOutdoorCapStr(string modelid)
            {
                modelid = modelid.Substring(modelid.LastIndexOf('-') + 1);

                int tmpPointer = 0;
                for (tmpPointer = 0; tmpPointer < outdoorcapstr.Length; tmpPointer++)
                {
                    if (modelid == outdoorcapstr[tmpPointer])
                        break;
                }
                if (tmpPointer >= outdoorcapstr.Length)
                    return "";
                else
                    return outdoorcodestr[tmpPointer];
            }

            /// <summary>
            /// A suffix of "10" gives 0011, and "12" to "16" give 1100. An unknown suffix gives an
            /// empty string.
            /// </summary>
            public static string GetOutdoorBM5Str(string modelid)
            {
                modelid = modelid.Substring(modelid.LastIndexOf('-') + 1);

                int tmpPointer = 0;
                for (tmpPointer = 0; tmpPointer < outdoorcapstr.Length; tmpPointer++)
                {
                    if (modelid == outdoorcapstr[tmpPointer])
                        break;
                }
                if (tmpPointer >= outdoorcapstr.Length)
                    return "";
                else
                    return outdoorbm5[tmpPointer];
            }
        }

        /// <summary>
        /// Twelve suffixes from 06 to 28 in steps of 2, each mapped to its index in four bits. "16"
        /// is index 5, giving 0101.
        /// </summary>
        public class MX7dp
        {
            private static string[] capstr = new string[] { "06", "08", "10", "12","14","16","18","20","22","24","26","28" };
            private static string[] codestr = new string[] { "0000", "0001", "0010", "0011", "0100", "0101", "0110", "0111", "1000", "1001", "1010", "1011" };

            public static string GetOutdoorCapStr(string modelid)
            {
                modelid = modelid.Substring(modelid.LastIndexOf('-') + 1);

                int tmpPointer = 0;
                for (tmpPointer = 0; tmpPointer < capstr.Length; tmpPointer++)
                {
                    if (modelid == capstr[tmpPointer])
                        break;
                }
                if (tmpPointer >= capstr.Length)
                    return "";
                else
                    return codestr[tmpPointer];
            }
        }

        /// <summary>
        /// Nine suffixes from 08 to 24. The code is the index plus one in four bits, so "20" at
        /// index 6 gives 0111.
        /// </summary>
        public class T3MX7dp
        {
            private static string[] capstr = new string[] { "08", "10", "12", "14", "16", "18", "20", "22", "24" };
            private static string[] codestr = new string[] { "0001", "0010", "0011", "0100", "0101", "0110", "0111",  "1000", "1001"};
                                                            
            public static string GetOutdoorCapStr(string modelid)
            {
                modelid = modelid.Substring(modelid.LastIndexOf('-') + 1);

                int tmpPointer = 0;
                for (tmpPointer = 0; tmpPointer < capstr.Length; tmpPointer++)
                {
                    if (modelid == capstr[tmpPointer])
                        break;
                }
                if (tmpPointer >= capstr.Length)
                    return "";
                else
                    return codestr[tmpPointer];
            }
        }

        /// <summary>
        /// Five suffixes from 08 to 16. The code is the index plus one in four bits, so "12" gives
        /// 0011.
        /// </summary>
        public class PlusDP
        {
            private static string[] capstr = new string[] { "08", "10", "12", "14","16"};
            private static string[] codestr = new string[] { "0001", "0010", "0011", "0100", "0101"};

            public static string GetOutdoorCapStr(string modelid)
            {
                modelid = modelid.Substring(modelid.LastIndexOf('-') + 1);

                int tmpPointer = 0;
                for (tmpPointer = 0; tmpPointer < capstr.Length; tmpPointer++)
                {
                    if (modelid == capstr[tmpPointer])
                        break;
                }
                if (tmpPointer >= capstr.Length)
                    return "";
                else
                    return codestr[tmpPointer];
            }

            /// <summary>
            /// Picks the leading BM5 bits from the catalog horsepower: 10 or less gives 1100, more
            /// gives 0011. The ModelID must exist in the outdoor catalog.
            /// </summary>
            public static string GetODUbm5(string modelid)
            {
                if (MyAppConfig.deviceDataManager.OutdoorUnits[modelid].CapacityHP <= 10)
                {
                    return "1100";
                }
                else
                {
                    return "0011";
                }
            }
        }

        public class IntToBin
        {
            /// <summary>
            /// Returns val in binary, padded on the left with zeros to at least width digits.
            /// Longer results are returned whole, not cut. (5, 4) gives 0101 and (130, 7) gives
            /// 10000010. For a negative val, Convert.ToString returns the 32-digit two's-complement
            /// form, so -1 gives thirty-two ones.
            /// </summary>
            public static string ConvertIntToBin(int val, int width)
            {

                string strbin = Convert.ToString(val, 2);
                string tmpstr = "";
                // Runs width minus the digit count times. When that is zero or negative, nothing
                // is added.
                for (int i = 0; i < (width - strbin.Length); i++)
                {
                    tmpstr += "0";
                }

                tmpstr += strbin;

                return tmpstr;
            }
        }
    }
}
