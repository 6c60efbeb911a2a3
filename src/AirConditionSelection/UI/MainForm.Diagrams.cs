/*
 * Shows and edits the project's diagrams on three tabs of the main form. The piping and wiring
 * tabs each list the project's outdoor systems in a combo box. Each system's graph is bound once
 * to its own hidden-or-shown host form, and that host is reused for as long as the same project
 * object is current. A mouse action on a graph serializes the system and its indoor units and
 * compares the result with the last snapshot, so only real changes reach RecordEdit. The
 * central-control tab lists the project's central-control diagrams and draws the chosen one into a
 * picture box. New, Edit and Delete on that tab change the project's list, record an undo step,
 * and then refill the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MyCommonTools;
using SelectionCode;

namespace AirConditionSelection.UI
{
    /// <summary>
    /// The diagram tabs. Piping and Wiring show the diagram of the outdoor system chosen on the
    /// tab (the current system of the Outdoor units tab at first); the graph itself handles the
    /// mouse and opens LengthAndDrop, CableLengthForm and WiringCtrlForm. The graphs expect their
    /// panel to sit directly on a Form, so each diagram gets a borderless child form (TopLevel
    /// false) filling the tab and holding its scrolling panel, bound once with ShowBinding.
    /// Central control shows the project's central-control diagrams; CentralCtrlForm edits them.
    /// An edit in a diagram is recorded for undo like any other edit.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Builds the controls of the three diagram tabs and wires their events, plus the tab, menu
        /// and Load events that refresh them; the diagram hosts themselves are created later, on
        /// demand, by NewDiagramHost.
        /// </summary>
        private void InitializeDiagrams()
        {
            this.flowLayoutPanelPiping = new System.Windows.Forms.FlowLayoutPanel();
            this.comboBoxPipingODU = new System.Windows.Forms.ComboBox();
            this.buttonPipingZoomIn = new System.Windows.Forms.Button();
            this.buttonPipingZoomOut = new System.Windows.Forms.Button();
            this.flowLayoutPanelWiring = new System.Windows.Forms.FlowLayoutPanel();
            this.comboBoxWiringODU = new System.Windows.Forms.ComboBox();
            this.buttonWiringZoomIn = new System.Windows.Forms.Button();
            this.buttonWiringZoomOut = new System.Windows.Forms.Button();
            this.flowLayoutPanelCentralCtrl = new System.Windows.Forms.FlowLayoutPanel();
            this.comboBoxCentralCtrl = new System.Windows.Forms.ComboBox();
            this.buttonNewCentralCtrl = new System.Windows.Forms.Button();
            this.buttonEditCentralCtrl = new System.Windows.Forms.Button();
            this.buttonDeleteCentralCtrl = new System.Windows.Forms.Button();
            this.panelCentralCtrl = new System.Windows.Forms.Panel();
            this.pictureBoxCentralCtrl = new System.Windows.Forms.PictureBox();
            // 
            // tabPagePiping, tabPageWiring: the system and the zoom above the diagram
            // 
            this.tabPagePiping.Controls.Add(this.flowLayoutPanelPiping);
            this.flowLayoutPanelPiping.Controls.Add(this.comboBoxPipingODU);
            this.flowLayoutPanelPiping.Controls.Add(this.buttonPipingZoomIn);
            this.flowLayoutPanelPiping.Controls.Add(this.buttonPipingZoomOut);
            this.flowLayoutPanelPiping.Name = "flowLayoutPanelPiping";
            this.comboBoxPipingODU.Name = "comboBoxPipingODU";
            // Both system lists share one handler, which finds its tab page from the sender's
            // parents, so each combo box must stay directly inside its bar and each bar directly
            // on its page.
            this.comboBoxPipingODU.SelectedIndexChanged += new System.EventHandler(this.comboBoxDiagramODU_SelectedIndexChanged);
            this.buttonPipingZoomIn.Name = "buttonPipingZoomIn";
            this.buttonPipingZoomIn.Text = "+";
            // All four zoom buttons share one handler, which tells the tab and the direction apart
            // by comparing the sender with each button.
            this.buttonPipingZoomIn.Click += new System.EventHandler(this.buttonZoom_Click);
            this.buttonPipingZoomOut.Name = "buttonPipingZoomOut";
            this.buttonPipingZoomOut.Text = "-";
            this.buttonPipingZoomOut.Click += new System.EventHandler(this.buttonZoom_Click);
            this.tabPageWiring.Controls.Add(this.flowLayoutPanelWiring);
            this.flowLayoutPanelWiring.Controls.Add(this.comboBoxWiringODU);
            this.flowLayoutPanelWiring.Controls.Add(this.buttonWiringZoomIn);
            this.flowLayoutPanelWiring.Controls.Add(this.buttonWiringZoomOut);
            this.flowLayoutPanelWiring.Name = "flowLayoutPanelWiring";
            this.comboBoxWiringODU.Name = "comboBoxWiringODU";
            this.comboBoxWiringODU.SelectedIndexChanged += new System.EventHandler(this.comboBoxDiagramODU_SelectedIndexChanged);
            this.buttonWiringZoomIn.Name = "buttonWiringZoomIn";
            this.buttonWiringZoomIn.Text = "+";
            this.buttonWiringZoomIn.Click += new System.EventHandler(this.buttonZoom_Click);
            this.buttonWiringZoomOut.Name = "buttonWiringZoomOut";
            this.buttonWiringZoomOut.Text = "-";
            this.buttonWiringZoomOut.Click += new System.EventHandler(this.buttonZoom_Click);
            // 
            // tabPageCentralCtrl: the diagram's name and its buttons above its picture
            // 
            this.tabPageCentralCtrl.Controls.Add(this.panelCentralCtrl);
            // The fill panel is added before the bar, so WinForms docks the later-added bar first
            // and the panel takes only the space below it; swapping these two adds would put the
            // bar over the picture.
            this.tabPageCentralCtrl.Controls.Add(this.flowLayoutPanelCentralCtrl);
            this.flowLayoutPanelCentralCtrl.Controls.Add(this.comboBoxCentralCtrl);
            this.flowLayoutPanelCentralCtrl.Controls.Add(this.buttonNewCentralCtrl);
            this.flowLayoutPanelCentralCtrl.Controls.Add(this.buttonEditCentralCtrl);
            this.flowLayoutPanelCentralCtrl.Controls.Add(this.buttonDeleteCentralCtrl);
            this.flowLayoutPanelCentralCtrl.Name = "flowLayoutPanelCentralCtrl";
            this.comboBoxCentralCtrl.Name = "comboBoxCentralCtrl";
            this.comboBoxCentralCtrl.SelectedIndexChanged += new System.EventHandler(this.comboBoxCentralCtrl_SelectedIndexChanged);
            this.buttonNewCentralCtrl.Name = "buttonNewCentralCtrl";
            this.buttonNewCentralCtrl.Click += new System.EventHandler(this.buttonNewCentralCtrl_Click);
            this.buttonEditCentralCtrl.Name = "buttonEditCentralCtrl";
            this.buttonEditCentralCtrl.Click += new System.EventHandler(this.buttonEditCentralCtrl_Click);
            this.buttonDeleteCentralCtrl.Name = "buttonDeleteCentralCtrl";
            this.buttonDeleteCentralCtrl.Click += new System.EventHandler(this.buttonDeleteCentralCtrl_Click);
            // The picture box sizes itself to the drawn image, and this scrolling panel provides
            // the scroll bars when the diagram is larger than the tab.
            this.panelCentralCtrl.AutoScroll = true;
            this.panelCentralCtrl.BackColor = System.Drawing.Color.White;
            this.panelCentralCtrl.Controls.Add(this.pictureBoxCentralCtrl);
            this.panelCentralCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCentralCtrl.Name = "panelCentralCtrl";
            this.pictureBoxCentralCtrl.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxCentralCtrl.Name = "pictureBoxCentralCtrl";
            this.pictureBoxCentralCtrl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxCentralCtrl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxCentralCtrl_MouseDoubleClick);
            foreach (System.Windows.Forms.FlowLayoutPanel bar in new System.Windows.Forms.FlowLayoutPanel[] {
                this.flowLayoutPanelPiping, this.flowLayoutPanelWiring, this.flowLayoutPanelCentralCtrl})
            {
                bar.AutoSize = true;
                bar.Dock = System.Windows.Forms.DockStyle.Top;
            }
            foreach (System.Windows.Forms.ComboBox box in new System.Windows.Forms.ComboBox[] {
                this.comboBoxPipingODU, this.comboBoxWiringODU, this.comboBoxCentralCtrl})
            {
                // DropDownList allows only the listed names, so a selected index is always a
                // position in the project's list as it was when the box was filled.
                box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                box.Width = 200;
            }
            foreach (System.Windows.Forms.Button button in new System.Windows.Forms.Button[] {
                this.buttonPipingZoomIn, this.buttonPipingZoomOut, this.buttonWiringZoomIn, this.buttonWiringZoomOut})
            {
                button.Width = 30;
            }
            foreach (System.Windows.Forms.Button button in new System.Windows.Forms.Button[] {
                this.buttonNewCentralCtrl, this.buttonEditCentralCtrl, this.buttonDeleteCentralCtrl})
            {
                button.AutoSize = true;
            }
            // Switching tabs refreshes the newly selected diagram tab from the current project.
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.ShowDiagrams);
            // these menu items put another project in place
            this.newMenuItem.Click += new System.EventHandler(this.ShowDiagrams);
            this.openMenuItem.Click += new System.EventHandler(this.ShowDiagrams);
            this.undoMenuItem.Click += new System.EventHandler(this.ShowDiagrams);
            this.redoMenuItem.Click += new System.EventHandler(this.ShowDiagrams);
            // The texts of the central-control buttons are set at Load; the zoom buttons keep
            // their fixed "+" and "-".
            this.Load += new System.EventHandler(this.MainForm_LoadDiagrams);
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPiping;
        private System.Windows.Forms.ComboBox comboBoxPipingODU;
        private System.Windows.Forms.Button buttonPipingZoomIn;
        private System.Windows.Forms.Button buttonPipingZoomOut;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelWiring;
        private System.Windows.Forms.ComboBox comboBoxWiringODU;
        private System.Windows.Forms.Button buttonWiringZoomIn;
        private System.Windows.Forms.Button buttonWiringZoomOut;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCentralCtrl;
        private System.Windows.Forms.ComboBox comboBoxCentralCtrl;
        private System.Windows.Forms.Button buttonNewCentralCtrl;
        private System.Windows.Forms.Button buttonEditCentralCtrl;
        private System.Windows.Forms.Button buttonDeleteCentralCtrl;
        private System.Windows.Forms.Panel panelCentralCtrl;
        private System.Windows.Forms.PictureBox pictureBoxCentralCtrl;

        /// <summary>
        /// Gives the central-control buttons their texts in the configured language.
        /// </summary>
        private void MainForm_LoadDiagrams(object sender, EventArgs e)
        {
            MultiLanguageManager lang = MyAppConfig.LanguagesManager;
            this.buttonNewCentralCtrl.Text = lang.GetLanguageString("UI.Main.Menu.New");
            this.buttonEditCentralCtrl.Text = lang.GetLanguageString("UI.Main.Menu.Edit");
            this.buttonDeleteCentralCtrl.Text = lang.GetLanguageString("MenuItem.CentralCtrlDraw.Delete");
        }

        /// <summary>
        /// The host forms of the diagrams shown so far, each holding its graph in Tag; they belong
        /// to diagramsProject.
        /// </summary>
        private List<Form> diagramHosts = new List<Form>();
        /// <summary>
        /// The project whose graphs the hosts in diagramHosts are bound to; ShowDiagrams compares
        /// it by reference with CurrentProject.
        /// </summary>
        private MyProject diagramsProject;

        /// <summary>
        /// The state of the diagram shown (its system, diagrams and units as written to a file), to
        /// tell whether a mouse action changed it.
        /// </summary>
        private string diagramState;

        /// <summary>
        /// Brings the selected diagram tab in line with the project.
        /// </summary>
        private void ShowDiagrams(object sender, EventArgs e)
        {
            // A different project object, whether from New, Open, Undo or Redo, makes every host
            // stale, because each host is tied to one graph object of the old project.
            if (diagramsProject != CurrentProject)
            {
                foreach (Form host in diagramHosts)
                {
                    // Disposing a child form also removes it from its tab page, so no stale
                    // diagram stays on screen.
                    host.Dispose();
                }
                diagramHosts.Clear();
                diagramsProject = CurrentProject;
            }
            if (tabControlMain.SelectedTab == tabPagePiping)
            {
                ShowODUChoices(comboBoxPipingODU);
            }
            else if (tabControlMain.SelectedTab == tabPageWiring)
            {
                ShowODUChoices(comboBoxWiringODU);
            }
            else if (tabControlMain.SelectedTab == tabPageCentralCtrl)
            {
                // The same position is selected again, clamped to the new list, so an undo keeps
                // the user near the diagram they were viewing.
                ShowCentralCtrls(comboBoxCentralCtrl.SelectedIndex);
            }
        }

        /// <summary>
        /// The project's systems; the current one of the Outdoor units tab is chosen.
        /// </summary>
        private void ShowODUChoices(ComboBox box)
        {
            box.Items.Clear();
            foreach (ProjectODUsData odu in CurrentProject.projectODUsManager.ODUsList)
            {
                box.Items.Add(odu.Name);
            }
            // IndexOf is -1 when the outdoor units tab has no current system, or when that system
            // is not in this list.
            int index = CurrentProject.projectODUsManager.ODUsList.IndexOf(CurrentODU);
            // For example, with three systems and no match, the first system is chosen; with an
            // empty list the index stays -1.
            box.SelectedIndex = (index < 0 && box.Items.Count > 0) ? 0 : index;
            // After the clear the index is -1, so setting 0 or more raises SelectedIndexChanged,
            // which shows the diagram. Setting -1 raises nothing, so the direct call here hides
            // every host instead.
            if (box.SelectedIndex < 0)
            {
                ShowODUDiagram(box);
            }
        }

        private void comboBoxDiagramODU_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowODUDiagram((ComboBox)sender);
        }

        /// <summary>
        /// Returns the system at the box's position, or null when nothing is selected or the
        /// project's list has shrunk since the box was filled.
        /// </summary>
        private ProjectODUsData DiagramODU(ComboBox box)
        {
            List<ProjectODUsData> odus = CurrentProject.projectODUsManager.ODUsList;
            return (box.SelectedIndex < 0 || box.SelectedIndex >= odus.Count) ? null : odus[box.SelectedIndex];
        }

        /// <summary>
        /// The graph of the chosen system in its host; a graph is bound to a new host when first
        /// shown.
        /// </summary>
        private void ShowODUDiagram(ComboBox box)
        {
            // The combo box sits in its bar, and the bar sits on the tab page.
            TabPage page = (TabPage)box.Parent.Parent;
            ProjectODUsData odu = DiagramODU(box);
            object graph = null;
            if (odu != null)
            {
                graph = (page == tabPagePiping) ? (object)odu.pipingGraph : odu.wiringGraph;
            }
            Form shown = null;
            foreach (Form host in diagramHosts)
            {
                // Only the host of this page's current graph stays visible. Hosts on the other
                // diagram tab are hidden as well, and that tab picks its own host again when it is
                // selected.
                bool mine = (host.Parent == page && host.Tag == graph);
                host.Visible = mine;
                if (mine)
                {
                    shown = host;
                }
            }
            // With no system there is nothing to draw, and all hosts are already hidden.
            if (graph == null)
            {
                return;
            }
            if (shown == null)
            {
                // A graph seen for the first time gets a host, and ShowBinding attaches it to the
                // host's panel; this happens only once per graph and per project.
                Panel panel = NewDiagramHost(page, graph);
                if (graph is PipingGraph)
                {
                    ((PipingGraph)graph).ShowBinding(panel);
                }
                else
                {
                    ((WiringGraph)graph).ShowBinding(panel);
                }
                // after the graph's own handlers, which open the dialogs
                panel.Controls[0].MouseDown += new MouseEventHandler(this.diagram_MouseAction);
                // Both down and up are watched, so a change finished on either event is caught.
                // Because these handlers are added after ShowBinding, they run after the graph's
                // own handlers and any dialog those open.
                panel.Controls[0].MouseUp += new MouseEventHandler(this.diagram_MouseAction);
            }
            // The graph is redrawn on every showing, and the snapshot is taken afterwards as the
            // baseline for the next mouse action.
            DrawDiagram(graph);
            diagramState = DiagramState(odu);
        }

        /// <summary>
        /// A borderless child form filling the page under its bar, holding a white scrolling panel.
        /// </summary>
        private Panel NewDiagramHost(TabPage page, object graph)
        {
            Form host = new Form();
            Panel panel = new Panel();
            // A Form can only be added to another control when TopLevel is false.
            host.TopLevel = false;
            host.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            host.Dock = System.Windows.Forms.DockStyle.Fill;
            host.Tag = graph;
            panel.AutoScroll = true;
            panel.BackColor = System.Drawing.Color.White;
            panel.Dock = System.Windows.Forms.DockStyle.Fill;
            host.Controls.Add(panel);
            page.Controls.Add(host);
            // Bringing the host to the front makes WinForms dock it last, so it fills the space
            // under the bar rather than covering it.
            host.BringToFront();
            // Forms start hidden; without Show the diagram would not appear.
            host.Show();
            diagramHosts.Add(host);
            return panel;
        }

        private static void DrawDiagram(object graph)
        {
            if (graph is PipingGraph)
            {
                ((PipingGraph)graph).ShowPipingImage();
            }
            else
            {
                ((WiringGraph)graph).ShowWiringImage();
            }
        }

        /// <summary>
        /// Returns a comparable text snapshot of a system. It holds the system's own written data,
        /// then each indoor unit's Drop, ControllerID and isIndependentCtrl, all Base64-encoded. A
        /// null system gives an empty string.
        /// </summary>
        private static string DiagramState(ProjectODUsData odu)
        {
            if (odu == null)
            {
                return "";
            }
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            odu.Write(bw);
            foreach (ProjectIDUsData idu in odu.GetIndoorList())
            {
                // These indoor fields are written alongside the system's data, so edits made to
                // them through the diagram's dialogs also change the snapshot.
                bw.Write(idu.Drop + " " + idu.ControllerID + " " + idu.isIndependentCtrl);
            }
            // Base64 turns the bytes into a string, so two snapshots can be compared with a plain
            // string comparison.
            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// Records an undo step only when the mouse action changed the snapshot; clicks that merely
        /// select or open a cancelled dialog leave it equal.
        /// </summary>
        private void diagram_MouseAction(object sender, MouseEventArgs e)
        {
            // Any tab other than wiring is taken as piping, because only the two diagram panels
            // send this event.
            ComboBox box = (tabControlMain.SelectedTab == tabPageWiring) ? comboBoxWiringODU : comboBoxPipingODU;
            string state = DiagramState(DiagramODU(box));
            if (state != diagramState)
            {
                diagramState = state;
                RecordEdit();
            }
        }

        /// <summary>
        /// Zooms the diagram shown by a quarter, between half and twice its size.
        /// </summary>
        private void buttonZoom_Click(object sender, EventArgs e)
        {
            bool piping = (sender == buttonPipingZoomIn || sender == buttonPipingZoomOut);
            ProjectODUsData odu = DiagramODU(piping ? comboBoxPipingODU : comboBoxWiringODU);
            if (odu == null)
            {
                return;
            }
            // Each click moves the scale by a quarter.
            double step = (sender == buttonPipingZoomIn || sender == buttonWiringZoomIn) ? 0.25 : -0.25;
            if (piping)
            {
                PipingGraph graph = odu.pipingGraph;
                // For example, 1.75 goes to 2.0, and a further click is held at 2. Zooming out
                // from 0.5 stays at 0.5.
                graph.Scale = Math.Max(0.5, Math.Min(2, graph.Scale + step));
                graph.ShowPipingImage();
            }
            else
            {
                WiringGraph graph = odu.wiringGraph;
                graph.Scale = Math.Max(0.5, Math.Min(2, graph.Scale + step));
                graph.ShowWiringImage();
            }
            // The baseline is taken again after the zoom, so the zoom itself is never recorded as
            // an edit at the next mouse action.
            diagramState = DiagramState(odu);
        }

        #region Central control
        /// <summary>
        /// The selected central-control diagram, or null when nothing is selected or the index lies
        /// beyond the project's current list.
        /// </summary>
        private CentralCtrlGraph ShownCentralCtrl
        {
            get
            {
                int i = comboBoxCentralCtrl.SelectedIndex;
                return (i < 0 || i >= CurrentProject.CentralCtrls.Count) ? null : CurrentProject.CentralCtrls[i];
            }
        }

        /// <summary>
        /// The names of the project's central-control diagrams; the one at index is shown.
        /// </summary>
        private void ShowCentralCtrls(int index)
        {
            comboBoxCentralCtrl.Items.Clear();
            foreach (CentralCtrlGraph g in CurrentProject.CentralCtrls)
            {
                comboBoxCentralCtrl.Items.Add(g.Name);
            }
            // The index is clamped to the list. With three diagrams, -1 gives 0 and 5 gives 2;
            // with none, the result is -1 and nothing is selected.
            comboBoxCentralCtrl.SelectedIndex = Math.Min(Math.Max(index, 0), comboBoxCentralCtrl.Items.Count - 1);
            // Called directly because setting an unchanged index raises no SelectedIndexChanged;
            // when the event does fire, the picture is simply drawn again.
            ShowCentralCtrl();
        }

        private void comboBoxCentralCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowCentralCtrl();
        }

        private void ShowCentralCtrl()
        {
            // The old image is disposed only after the picture box has its new one, so the box
            // never holds a disposed image.
            System.Drawing.Image old = pictureBoxCentralCtrl.Image;
            CentralCtrlGraph graph = ShownCentralCtrl;
            pictureBoxCentralCtrl.Image = (graph == null) ? null : graph.DrawCtrlImage();
            if (old != null)
            {
                old.Dispose();
            }
            // Edit and Delete work only while a diagram is shown.
            buttonEditCentralCtrl.Enabled = (graph != null);
            buttonDeleteCentralCtrl.Enabled = (graph != null);
        }

        /// <summary>
        /// CentralCtrlForm edits the diagram (a new one when graph is null); OK has written it
        /// into the project.
        /// </summary>
        private void EditCentralCtrl(CentralCtrlGraph graph)
        {
            // The dialog is disposed when it closes, whatever the result; any result other than OK
            // leaves the project unrecorded and the list as it was.
            using (CentralCtrlForm form = new CentralCtrlForm(CurrentProject, graph))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }
            RecordEdit();
            // A new diagram selects the last entry in the list, while an edited one keeps its
            // position.
            ShowCentralCtrls(graph == null ? CurrentProject.CentralCtrls.Count - 1 : comboBoxCentralCtrl.SelectedIndex);
        }

        private void buttonNewCentralCtrl_Click(object sender, EventArgs e)
        {
            EditCentralCtrl(null);
        }

        private void buttonEditCentralCtrl_Click(object sender, EventArgs e)
        {
            if (ShownCentralCtrl != null)
            {
                EditCentralCtrl(ShownCentralCtrl);
            }
        }

        private void buttonDeleteCentralCtrl_Click(object sender, EventArgs e)
        {
            if (ShownCentralCtrl != null)
            {
                CurrentProject.CentralCtrls.Remove(ShownCentralCtrl);
                RecordEdit();
                // The same position is shown again and clamped. Deleting the last of three selects
                // the new last, index 1; deleting the only diagram leaves nothing selected and
                // disables Edit and Delete.
                ShowCentralCtrls(comboBoxCentralCtrl.SelectedIndex);
            }
        }

        /// <summary>
        /// A double click on a BMS gateway shows its data, elsewhere the diagram is edited.
        /// </summary>
        private void pictureBoxCentralCtrl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            CentralCtrlGraph graph = ShownCentralCtrl;
            if (graph == null)
            {
                return;
            }
            CentralCtrlNode node = null;
            // Finds the node under the double-click, if any; node stays null when the point hits
            // none.
            graph.LocateCtrlNode(e.X, e.Y, ref node);
            // A node without an ID is looked up under an empty key rather than null.
            BMSconverterData converter = (node == null) ? null : MyAppConfig.deviceDataManager.BMSconverters[node.ID ?? ""];
            if (converter != null)
            {
                using (BMSconverterInfo info = new BMSconverterInfo(converter))
                {
                    info.ShowDialog(this);
                }
            }
            else
            {
                // A double-click that finds no known converter opens the whole diagram in
                // CentralCtrlForm, exactly like the Edit button.
                EditCentralCtrl(graph);
            }
        }
        #endregion
    }
}
