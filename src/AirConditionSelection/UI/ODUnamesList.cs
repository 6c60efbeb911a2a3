/*
 * Shows a borderless pop-up list of outdoor-unit names and reports which unit the user clicks. The
 * constructor keeps the list and the current unit, and seeds the static SelectedODU with the
 * current unit. Load fills the list box, highlights the current unit and sizes the form to fit the
 * rows. A mouse press on a row updates SelectedODU and closes the form, so a caller reads
 * SelectedODU once the form has closed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SelectionCode;
using MyCommonTools;  

namespace AirConditionSelection.UI
{
    public partial class ODUnamesList : Form
    {
        List<ProjectODUsData> projODUs;
        ProjectODUsData CurrentODU;
        public static ProjectODUsData SelectedODU;    //选择的项目

        public ODUnamesList(List<ProjectODUsData> allODUs, ProjectODUsData curODU)
        {
            InitializeComponent();

            projODUs = allODUs;

            CurrentODU = curODU;

            SelectedODU = CurrentODU;
        }

        private void ODUnamesList_Load(object sender, EventArgs e)
        {
            listViewODUsName.Items.Clear();

            if (projODUs != null && projODUs.Count > 0)
            {
                Rectangle recLVPMItem;

                recLVPMItem = new Rectangle(0, 0, 0, 0); //生成矩形

                recLVPMItem.Width = listViewODUsName.Width;
                // The height is the row count times ItemHeight, plus 5 pixels for both list and
                // form; e.g. 5 units at 16 px give 85 px.
                recLVPMItem.Height = projODUs.Count * listViewODUsName.ItemHeight;   

                for (int ii = 0; ii < projODUs.Count; ii++)
                {
                    listViewODUsName.Items.Add(projODUs[ii].Name);       //加入项目名称

                    if (projODUs[ii] == CurrentODU)    //设置当前项目为选中项目
                        listViewODUsName.SelectedIndex = ii;
                }

                //调整显示区域大小
                listViewODUsName.SetBounds(0, 0, listViewODUsName.Width, recLVPMItem.Height + 5);
                this.SetBounds(this.Location.X, this.Location.Y, listViewODUsName.Width, recLVPMItem.Height + 5);
                
                listViewODUsName.Focus();
            }
        }

        //选择项目操作
        private void listViewODUsName_MouseDown(object sender, MouseEventArgs e)
        {
            int index = listViewODUsName.IndexFromPoint(e.X, e.Y);

            if (index != -1)
            {
                string ss = listViewODUsName.Items[index].ToString();
                // The comparison is by name text, so clicking the current unit, or any unit with
                // the same name, leaves SelectedODU as seeded. A press outside any row gives index
                // -1 and keeps the form open.
                if (ss != CurrentODU.Name)    //名称修改
                    SelectedODU = projODUs[index];

                Close();
            }
        }
    }
}
