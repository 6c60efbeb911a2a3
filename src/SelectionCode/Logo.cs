using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml.XPath;
using System.IO;
using System.Windows.Forms;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// A straight segment from (StartX, StartY) to (EndX, EndY), given in the parent's coordinate
    /// space and converted to screen pixels through the Actual* properties.
    /// </summary>
    public class LineUnit : DrawUnit 
    {
        public int EndX = 0;
        public int EndY = 0;
        /// <summary>
        /// Screen X of the end point. Positive StartX offsets of every ancestor are added, then the
        /// total is multiplied by scaleval.
        /// </summary>
        public int ActualEndX
        {
            get
            {
                if (parent != null)
                {
                    // pre and sum are not locals declared here, so every call overwrites them on
                    // the instance.
                    pre = parent;
                    sum = 0;
                    while (pre != null)
                    {
                        // Zero or negative ancestor offsets are skipped, so they never pull the
                        // line left.
                        if (pre.StartX > 0)
                        {
                            sum += pre.StartX;
                        }
                        pre = pre.parent;
                    }
                    // For example, a parent StartX of 10, a grandparent StartX of 5, EndX of 20
                    // and scaleval of 2 give (15 + 20) * 2 = 70.
                    return (int)(sum*scaleval + EndX * scaleval);
                }
                return (int)(EndX * scaleval);
            }
        }
        /// <summary>
        /// Same rule as ActualEndX, applied to Y offsets and EndY.
        /// </summary>
        public int ActualEndY
        {
            get
            {
                if (parent != null)
                {
                    pre = parent;
                    sum = 0;
                    while (pre != null)
                    {
                        if (pre.StartY > 0)
                        {
                            sum += pre.StartY;
                        }
                        pre = pre.parent;
                    }
                    return (int)(sum * scaleval + EndY * scaleval);
                }
                return (int)(EndY * scaleval); 
            }
        }
        public LineUnit(int sx, int sy, int ex, int ey)
        {
            StartX = sx;
            StartY = sy;
            EndX = ex;
            EndY = ey;
        }
        public LineUnit(int sx, int sy, int ex, int ey, Pen normalpen, Pen selectedpen)
        {
            StartX = sx;
            StartY = sy;
            EndX = ex;
            EndY = ey;
            NormalPen = normalpen;
            SelectedPen = selectedpen;
        }
        public void SetEndXY(int x, int y)
        {
            EndX = x;
            EndY = y;
        }
        public void SetLocation(int sx, int sy, int ex, int ey)
        {
            StartX = sx;
            StartY = sy;
            EndX = ex;
            EndY = ey;
        }
        public void SetLocation(Point sp, Point ep)
        {
            SetLocation(sp.X, sp.Y, ep.X, ep.Y);

        }
        public override void DrawMe(Graphics g)
        {
            base.DrawMe(g);
            // The line is not drawn at all if any scaled end is negative, rather than being
            // clipped.
            if (ActualStartX < 0 || ActualStartY < 0 || ActualEndX < 0 || ActualEndY < 0 || g==null )
            {
                return;
            }
            // The pen width steps up once per 0.5 of zoom above 1. At scaleval 1 or 1.4 it is 1x
            // NormalPen.Width, at 1.5 it is 2x, and at 2 it is 3x. Below 0.5 the multiplier
            // becomes 0. Convert.ToInt32 rounds the result, so a width of 1.5 at 1x gives 2.
            int t = Convert.ToInt32((1+(int)((scaleval-1)/0.5))*NormalPen.Width);
            Pen np = new Pen(NormalPen.Color, t);
            np.DashStyle = NormalPen.DashStyle;
            Pen sp = new Pen(SelectedPen.Color, t);
            sp.DashStyle = SelectedPen.DashStyle;
            if (Selected)
            {
                g.DrawLine(sp, ActualStartX, ActualStartY, ActualEndX, ActualEndY);
            }
            else
            {
                g.DrawLine(np, ActualStartX, ActualStartY, ActualEndX, ActualEndY);
            }

        }
        public override void DrawMeDXF(MyDXF dxf)
        {
            // This uses the same multiplier as DrawMe, but the (int) cast truncates, so a width of
            // 1.5 gives 1 here. DXF output always uses NormalPen, even when the line is selected.
            int t = (int)((1 + (int)((scaleval - 1) / 0.5)) * NormalPen.Width);
            Pen np = new Pen(NormalPen.Color, t);
            np.DashStyle = NormalPen.DashStyle;
            dxf.DrawLine(np, ActualStartX, ActualStartY, ActualEndX, ActualEndY);
        }
        public override DrawUnit MyClone()
        {
            // Coordinates go through the constructor. MyCopy then runs on the new instance with
            // this as the source.
            LineUnit temp = new LineUnit(this.StartX, this.StartY, this.EndX, this.EndY);
            temp.MyCopy(this);
            return temp;
        }
        public override ClickResult IsClickedMe(int x, int y)
        {
            // A hit reported by the base class wins, and no line geometry is tested.
            ClickResult r = base.IsClickedMe(x, y);
            if (r.ItsMe)
            {
                return r;
            }
            int sx, sy, ex, ey;
            // The ends are ordered so (sx, sy) has the smaller X. For a vertical line it has the
            // smaller Y. The range tests below rely on this order.
            if (this.ActualStartX == this.ActualEndX)
            {
                if (this.ActualStartY < this.ActualEndY)
                {
                    sx = this.ActualStartX; sy = this.ActualStartY;
                    ex = this.ActualEndX; ey = this.ActualEndY;
                }
                else
                {
                    sx = this.ActualEndX; sy = this.ActualEndY;
                    ex = this.ActualStartX; ey = this.ActualStartY;
                }
            }
            else
                if (this.ActualStartX < this.ActualEndX)
                {
                    sx = this.ActualStartX; sy = this.ActualStartY;
                    ex = this.ActualEndX; ey = this.ActualEndY;
                }
                else
                {
                    sx = this.ActualEndX; sy = this.ActualEndY;
                    ex = this.ActualStartX; ey = this.ActualStartY;
                }
            if (sx == ex)
            {
                // A vertical line accepts clicks within 6 px on either side, but only between its
                // end Y values, with no margin past the ends.
                if ((x >= sx - 6) && (x <= sx + 6) && (y >= sy) && (y <= ey))
                {
                    r.ItsMe = true;
                    r.ComponentsType = 1;
                    return r;
                }
                else
                {
                    return r;
                }
            }
            else
                if (sy == ey)
                {
                    // A horizontal line works the same way: a 6 px band in Y, limited to the X
                    // span.
                    if ((x >= sx) && (x <= ex) && (y >= sy - 6) && (y <= sy + 6))
                    {
                        r.ItsMe = true;
                        r.ComponentsType = 1;
                        return r;
                    }
                    else
                    {
                        return r;
                    }
                }
            // This is the absolute slope. Neither dx nor dy is zero here, because both
            // axis-aligned cases have already returned.
            double d = (double) (ey - sy) / (double) (ex - sx);
            d = Math.Abs(d);
            // On a steep line the span check uses Y, and on a shallow one it uses X. That way the
            // gate runs along the axis the segment covers most.
            if (d > 1)
            {
                if (sy > ey)
                {
                    if ((y >= ey) && (y <= sy))
                    {

                    }
                    else
                    {
                        return r;
                    }
                }
                else
                {
                    if ((y >= sy) && (y <= ey))
                    {

                    }
                    else
                    {
                        return r;
                    }
                }
            }
            else
            {
                if ((x >= sx) && (x <= ex))
                {

                }
                else
                {
                    return r;
                }
            }
            double a1;
            double a2;
            // Heron's formula gives the area of the triangle formed by the segment and the click
            // point. Twice the area divided by the segment length is the perpendicular distance.
            // For example, with ends (0,0)–(8,6) and a click at (8,0), the sides are a = 10, a1 =
            // 6 and a2 = 8. That gives z = 12, area = 24 and distance = 4.8, which is a hit.
            double a = Math.Sqrt((double)((ex - sx) * (ex - sx) + (ey - sy) * (ey - sy)));
            a1 = Math.Sqrt((double)((ex - x) * (ex - x) + (ey - y) * (ey - y)));
            a2 = Math.Sqrt((double)((x - sx) * (x - sx) + (y - sy) * (y - sy)));
            double z = (a1 + a2 + a) / 2;
            double s = Math.Sqrt(z * (z - a1) * (z - a2) * (z - a));
            double d2 = 2*s/ a;
            // For a point on the line, rounding can make the product under Sqrt slightly negative,
            // which yields NaN. NaN > 6 is false, so the click still counts as a hit.
            if (d2 > 6)
            {
                return r;
            }
            r.ItsMe = true;
            r.ComponentsType = 1;
            return r;
        }
    }
    /// <summary>
    /// An elliptical arc inside the box (StartX, StartY, Width, Height), with angles passed
    /// straight to Graphics.DrawArc.
    /// </summary>
    class ArcUnit : DrawUnit  
    {
        int StartAngle, SweepAngle;

        public ArcUnit(int x,int y,int w,int h,int startA,int sweepA)
        {
            setArc(x,y,w,h,startA,sweepA);
        }
        public ArcUnit(int x, int y, int w, int h, int startA, int sweepA, Pen normalpen, Pen selectedpen)
        {
            setArc(x, y, w, h, startA, sweepA);
            this.NormalPen = normalpen;
            this.SelectedPen = selectedpen;
        }
        public void setArc(int x,int y,int w,int h,int startA,int sweepA)
        {
            this.StartX = x; this.StartY = y; this.Width = w; this.Height = h; this.StartAngle = startA; this.SweepAngle = sweepA;
        }
        public override void DrawMe(Graphics g)
        {
            // Unlike LineUnit, this check looks at the unscaled box values, not the Actual* ones.
            if (StartX < 0 || StartY < 0 || Width < 0 || Height < 0 || g == null)
            {
                return;
            }
            int t = Convert.ToInt32((1+ (int) ((scaleval-1) / 0.5)) * NormalPen.Width);
            Pen np = new Pen(NormalPen.Color, t);
            np.DashStyle = NormalPen.DashStyle;
            Pen sp = new Pen(SelectedPen.Color, t);
            sp.DashStyle = SelectedPen.DashStyle;
            if (Selected)
            {
                g.DrawArc(sp, ActualStartX, ActualStartY, ActualWidth, ActualHeight, StartAngle, SweepAngle);
            }
            else
            {
                g.DrawArc(np, ActualStartX, ActualStartY, ActualWidth, ActualHeight, StartAngle, SweepAngle);
            }

        }

        public override void DrawMeDXF(MyCommonTools.MyDXF dxf)
        {
            int t = (int)((1 + (int)((scaleval - 1) / 0.5)) * NormalPen.Width);
            Pen np = new Pen(NormalPen.Color, t);
            np.DashStyle = NormalPen.DashStyle;
            dxf.DrawArc(np, ActualStartX, ActualStartY, ActualWidth, ActualHeight, StartAngle, SweepAngle);
        }

        public override DrawUnit MyClone()
        {
            ArcUnit temp = new ArcUnit(this.StartX, this.StartY, this.Width, this.Height, this.StartAngle, this.SweepAngle);
            temp.MyCopy(this);
            return temp;
        }

        public override ClickResult IsClickedMe(int x, int y)
        {
            // Always returns a new ClickResult without consulting the base class or the arc, so
            // clicking an arc never selects it.
            ClickResult r = new ClickResult();
            return r;
        }

    }
    /// <summary>
    /// Owns the project's indoor-unit list. It notifies registered clients and marks the project
    /// unsaved on every change.
    /// </summary>
    public class ProjectIDUsManager 
    {
        MyProject CurrentProject;
        List<ProjectIDUsData> IndoorUnits;
        List<ProjectIndoorClient> Clients;
        /// <summary>
        /// When true, client notifications are suppressed, but CurrentProject.Saved is still
        /// cleared.
        /// </summary>
        public bool LockedListener;
        public int IDUsCount
        {
            get
            {
                return IndoorUnits.Count;
            }
        }
        public ProjectIDUsManager(MyProject curProj)
        {
            CurrentProject = curProj;
            IndoorUnits = new List<ProjectIDUsData>();
            Clients = new List<ProjectIndoorClient>();
            LockedListener = false;
        }
        public bool AddProjectIndoor(ProjectIDUsData ind)
        {
            if(ind == null)
            {
                return false;
            }
            // Adding the same object twice is rejected. Duplicate IDs or names are not checked.
            if (IndoorUnits.Contains(ind))
            {
                return false;
            }
           IndoorUnits.Add(ind);
           if (LockedListener == false)
           {
               foreach (ProjectIndoorClient client in Clients)
               {
                   client.AddProjectIndoor(ind);
               }
           }
           CurrentProject.Saved = false;
           return true;
        }
        public bool DelProjectIndoorByID(string id)
        {
            int index = 0;
            for (index = 0; index < IndoorUnits.Count;index++)
            {
                if (IndoorUnits[index].ID == id)
                {
                    break;
                }
            }
            if (index < IndoorUnits.Count)
            {
                ProjectIDUsData ind = IndoorUnits[index];
                // The unit is detached from its room and its outdoor unit before it is removed
                // from this list.
                if (ind.Room != null)
                {
                    ind.Room.DelIndoorUnit(ind,false);
                }
                if (ind.ConnectedODU != null)
                {
                    ind.ConnectedODU.DelIndoorUnitByID(ind.ID);
                }
                // The index is re-checked after those calls, in case they changed the list.
                // RemoveAt runs only if that slot still holds the ID.
                if (index < IndoorUnits.Count)
                {
                    if (IndoorUnits[index].ID == id)
                    {
                        IndoorUnits.RemoveAt(index);
                    }
                }
                // Clients receive the removed object, and true is returned even if the re-check
                // above skipped RemoveAt.
                if (LockedListener == false)
                {
                    foreach (ProjectIndoorClient client in Clients)
                    {
                        client.DelProjectIndoor(ind);
                    }
                }
                CurrentProject.Saved = false;
                return true;
            }
            else
            {
                return false;
            }
        }

        public ProjectIDUsData GetProjectIndoorByID(string id)
        {
            int index = 0;
            for (index = 0; index < IndoorUnits.Count; index++)
            {
                if (IndoorUnits[index].ID == id)
                {
                    break;
                }
            }
            if (index < IndoorUnits.Count)
            {
                return IndoorUnits[index];
            }
            return null;
        }
        public ProjectIDUsData GetProjectIndoorByIndex(int index)
        {
            // An index past the end returns null.
            if (index < IndoorUnits.Count)
            {
                return IndoorUnits[index];
            }
            return null;
        }
        public ProjectIDUsData GetProjectIndoorByName(string name)
        {
            int  index = 0;
            for (index  =0 ;index < IndoorUnits.Count; index++)
            {
                if (IndoorUnits[index].Name == name)
                {
                    break;
                }
            }
            if (index < IndoorUnits.Count)
            {
                return IndoorUnits[index];
            }
            return null;

        }
        public void UpdatedIndoor(ProjectIDUsData ind)
        {
            if( ind == null)
            {
                return;
            }
            if (LockedListener == false)
            {
                foreach (ProjectIndoorClient client in Clients)
                {
                    client.UpdatedProjectIndoor(ind);
                }
            }
            CurrentProject.Saved = false;
            // After any change, the outdoor model is re-selected for that unit's series,
            // MaxCombination and current indoor list. The ODU's ModelID is switched, and its
            // manager notified, only when the chosen model differs.
            if (ind.ConnectedODU != null)
            {
                string temp_model = CurrentProject.SelectOutdoorForIDUs(MyAppConfig.deviceDataManager.OutdoorUnits[ind.ConnectedODU.ModelID].SeriesID, ind.ConnectedODU.MaxCombination.ToString(), ind.ConnectedODU.GetIndoorList());
                if (temp_model != ind.ConnectedODU.Model)
                {
                    ind.ConnectedODU.ModelID = MyAppConfig.deviceDataManager.OutdoorUnits.GetDataByModel(temp_model).ModelID;
                    CurrentProject.projectODUsManager.UpdatedProjectOutdoor(ind.ConnectedODU);
                }
            }

        }
        public void UpdateAllIDUs()
        {
            for (int i = 0; i < IndoorUnits.Count; i++)
            {
                UpdatedIndoor(IndoorUnits[i]);
            }
        }
        public void UpdatedIndoorByID(string id)
        {
            ProjectIDUsData ind = GetProjectIndoorByID(id);
            if (ind == null)
            {
                return;
            }
            UpdatedIndoor(ind);
        }

        public void RegisterClient(ProjectIndoorClient client)
        {
           Clients.Add(client);
        }

        public List<string> GetProjectIDUsName()
        {
            List<string> name = new List<string>();
            foreach (ProjectIDUsData ind in IndoorUnits)
            {
                name.Add(ind.Name);
            }
            return name;
        }
        public List<string> GetIDUsID()
        {
            List<string> id = new List<string>();
            for (int i = 0; i < IndoorUnits.Count; i++)
            {
                id.Add(IndoorUnits[i].ID);
            }
            return id;
        }
        public List<ProjectIDUsData> GetFreeIDUs()
        {
            List<ProjectIDUsData> freeIDU = new List<ProjectIDUsData>();
            foreach (ProjectIDUsData ind in IndoorUnits)
            {
                if (ind.ConnectedODU == null)
                {
                    freeIDU.Add(ind);
                }
            }
            return freeIDU;
        }
        public List<ProjectIDUsData> GetFreeIDUs(string seriesID)
        {
            // The result is a new list, so filtering it leaves IndoorUnits untouched.
            List<ProjectIDUsData> freeIDU = GetFreeIDUs();
            for (int i = 0; i < freeIDU.Count; i++)
            {
                if (!MyAppConfig.deviceDataManager.IndoorUnits[freeIDU[i].ModelID].ConnectingODUseriesID.Contains(seriesID))
                {
                    // Stepping i back keeps the element that slides into slot i from being
                    // skipped.
                    freeIDU.RemoveAt(i);
                    i--;
                }
            }
            return freeIDU;
        }


        public bool isExistIDUsName(string name)
        {
            foreach (ProjectIDUsData ind in IndoorUnits)
            {
                if (ind.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        public void DeleteTempIDU()
        {
            for (int i = 0; i < IndoorUnits.Count; i++)
            {
                if (IndoorUnits[i].isTemp)
                {
                    DelProjectIndoorByID(IndoorUnits[i].ID);
                    // DelProjectIndoorByID removes this entry, so the next unit now sits at i.
                    i--;
                }
               
            }
        }

        /// <summary>
        /// This builds three parallel lists with one entry per distinct model, limited to units
        /// whose ODU is in selectedODUs. Units A(M1, O1), B(M2, O1) and C(M1, O2) give models [M1,
        /// M2], names ["A,C", "B"] and odus ["O1,O2", "O1"]. Lists passed in are cleared and
        /// reused.
        /// </summary>
        public void StatisticModelAndName(ref List<string> models, ref List<string> names, ref List<string> odus, List<ProjectODUsData> selectedODUs)
        {
            if (models == null)
            {
                models = new List<string>();
            }
            else
            {
                models.Clear();
            }
            if (names == null)
            {
                names = new List<string>();
            }
            else
            {
                names.Clear();
            }
            if (odus == null)
            {
                odus = new List<string>();
            }
            else
            {
                odus.Clear();
            }
            int mIndex = 0;
            for (int i = 0; i < IndoorUnits.Count; i++)
            {
                if (!selectedODUs.Contains(IndoorUnits[i].ConnectedODU) )
                {
                    continue;
                }
                mIndex = models.IndexOf(IndoorUnits[i].Model);
                if (mIndex < 0)
                {
                    models.Add(IndoorUnits[i].Model);
                    names.Add(IndoorUnits[i].Name);
                    if (IndoorUnits[i].ConnectedODU == null)
                    {
                         // A blank placeholder keeps each comma position in odus aligned with
                         // names.
                         odus.Add("      ");
                    }
                    else
                    {
                        odus.Add(IndoorUnits[i].ConnectedODU.Name);
                    }
                }
                else
                {
                    names[mIndex] = names[mIndex] + "," + IndoorUnits[i].Name;
                    if (IndoorUnits[i].ConnectedODU == null)
                    {
                        odus[mIndex] = odus[mIndex] + ",      ";
                    }
                    else
                    {
                        odus[mIndex] = odus[mIndex] + "," + IndoorUnits[i].ConnectedODU.Name;
                    }
                }
            }
        }
        public bool Write(BinaryWriter bw)
        {
            // The stream format is a bool flag, then the full text of AHU.xml if the flag is true,
            // then an Int32 count, then each unit. Read must consume the same order.
            if (MyAppConfig.deviceDataManager.AHUunits.Count > 0)
            {
                bw.Write(true);
                FileStream fs = new FileStream(Application.StartupPath + "\\Database\\AHU.xml", FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs);
                bw.Write(sr.ReadToEnd());
                sr.Close();
                fs.Close();
            }
            else
            {
                bw.Write(false);
            }
            
            bw.Write(IndoorUnits.Count);
            foreach (ProjectIDUsData ind in IndoorUnits)
            {
                if(ind.Write(bw)==false)
                {
                    // On the first unit that fails, the method stops with the stream partly
                    // written.
                    return false;
                }
            }
            return true;
        }
        public void MyCopy(ProjectIDUsManager src,bool isColone = false)
        {
            IndoorUnits = new List<ProjectIDUsData>();
            ProjectIDUsData ind = null;
            for (int i = 0; i < src.IndoorUnits.Count; i++)
            {
                ind = new ProjectIDUsData(CurrentProject);
                ind.MyCopy(src.IndoorUnits[i],isColone,true);
                // Copies are added using this manager's current LockedListener and Clients,
                // because both are taken from src only after the loop.
                AddProjectIndoor(ind);
                UpdatedIndoor(ind);
            }
            LockedListener = src.LockedListener;
            // The client list is shared by reference, so a later RegisterClient on either manager
            // reaches both.
            Clients = src.Clients;
        }
        public bool Read(BinaryReader br)
        {   
            // Files below internal version 5 contain no AHU flag, and the data starts directly at
            // the count.
            if (MyProject.CurInterProjectVersion >= 5)
            {
                if (br.ReadBoolean())
                {
                    string data = br.ReadString();
                    string tempPath = Environment.GetEnvironmentVariable("TEMP") + "\\ahu";
                    // ".xml" is appended until the name is unused, e.g. ahu.xml, then ahu.xml.xml.
                    // The file is deleted once the data has been loaded.
                    do
                    {
                        tempPath = tempPath + ".xml";
                    }while(File.Exists(tempPath));
                    FileStream fs = new FileStream(tempPath, FileMode.OpenOrCreate);
                    StreamWriter sw = new StreamWriter(fs);
                    sw.Write(data);
                    sw.Close();
                    fs.Close();
                    AHUdataset ahudataset = new AHUdataset();
                    ahudataset.DataFromXml(tempPath);
                    List<AHUclass> temp =new  List<AHUclass>();
                    AHUclass TempAHU = null;
                    for (int i = 0; i < ahudataset.Tables[0].Rows.Count; i++)
                    {
                        TempAHU = new AHUclass();
                        // Missing columns fall back to an empty model and zero capacities and
                        // current.
                        TempAHU.Model = ExtractFromDataset.GetString(ahudataset, i, "Model", "");
                        TempAHU.CoolingCapacity = ExtractFromDataset.GetDouble(ahudataset, i, "CoolingCapacity", 0);
                        TempAHU.HeatingCapacity = ExtractFromDataset.GetDouble(ahudataset, i, "HeatingCapacity", 0);
                        TempAHU.Current = ExtractFromDataset.GetDouble(ahudataset, i, "Current",0);
                        temp.Add(TempAHU);
                    }
                    // The AHU catalog is refreshed before any unit is read, so units that refer to
                    // AHU models can resolve them.
                    MyAppConfig.deviceDataManager.RefreshAHUdata(temp, false);
                    File.Delete(tempPath);
                }
            }
            ProjectIDUsData ind = null;
            int Count = br.ReadInt32();
            IndoorUnits = new List<ProjectIDUsData>();
            for (int i = 0; i < Count; i++)
            {
                ind = new ProjectIDUsData(CurrentProject);
                if(ind.Read(br)==false)
                {
                    // Units read before a failure stay in the list.
                    return false;
                }
                AddProjectIndoor(ind);
                UpdatedIndoor(ind);
            }
            return true;
        }
    }
    public class RefChargePlus : RefChargeCompute
    {
        /// <summary>
        /// models and extra are parallel. extra[i] belongs to models[i], so both must keep the same
        /// length and order.
        /// </summary>
        List<string> models = new List<string>() { "ODU-MRVIIIPlus-08", "ODU-MRVIIIPlus-10", "ODU-MRVIIIPlus-12", "ODU-MRVIIIPlus-14", "ODU-MRVIIIPlus-16" };
        List<double> extra = new List<double>() { 0, 0, 0, 0, 0.5};
        public RefChargePlus(ProjectODUsData ODUsData)
        {
            Models = models;
            ExtraAdded = extra;
            projecctODU = ODUsData;
        }
    }
}
