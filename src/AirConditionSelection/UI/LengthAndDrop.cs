/*
 * Shows the stored length or height drop of one piping segment or unit, with its allowed range,
 * and writes a new value back into the piping node, the graph or the project's indoor data. The
 * parameterized constructor stores the node type, node and graph. On Load the texts are localized
 * and CheckCurNode reads the current value into the static LengthDrop, then asks
 * VerifyPipingPipeLength for the bounds and error text. While the user types, an out-of-range
 * value is written into the model for a moment, verified again to get its error message, and then
 * replaced by the old value, while a timer makes the range label blink. OK converts the text and
 * writes it through SetNewVal; Cancel only closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelectionCode;
using static SelectionCode.CodeConstants;
using MyCommonTools;
namespace AirConditionSelection.UI
{
    /// <summary>
    /// 配管batie标签
    /// </summary>
    public partial class LengthAndDrop : Form
    {
        #region fields
        /// <summary>
        /// 配管节点类型
        /// </summary>
        private int NodeType;
        /// <summary>
        /// 当前配管节点
        /// </summary>
        private PipingNode curPipingNode;
        /// <summary>
        /// 当前配管map
        /// </summary>
        private PipingGraph curPipingGraph;
        /// <summary>
        /// Static, so it is shared by every instance of this dialog. It holds the stored value in
        /// standard units as read by the latest CheckCurNode, and textBoxValue_TextChanged uses it
        /// to restore the model after a trial write.
        /// </summary>
        public static double LengthDrop = 0;
        /// <summary>
        /// Static bounds in standard units. CheckCurNode resets them to 999999/-999999 before each
        /// verification, so these initial values only matter before the first call.
        /// </summary>
        public static double MaxValue = -999, MinValue = 999;
        /// <summary>
        /// Filled by reference from VerifyValueOfNode and copied into textBoxError when the typed
        /// value is out of range.
        /// </summary>
        private string ErrorInfo = "";
        #endregion
        #region constructor
        /// <summary>
        /// 构造
        /// </summary>
        public LengthAndDrop()
        {
            // NodeType stays at 0 and the node and graph stay null here; only the constructor
            // below supplies them.
            InitializeComponent();
        }
        /// <summary>
        /// 带参构造
        /// </summary>
        /// <param name="type">室内机还是室外机点击</param>
        /// <param name="node">选中的室内机还是室外机</param>
        /// <param name="pipingGraph">当前配管map</param>
        public LengthAndDrop(int type, PipingNode node, PipingGraph pipingGraph)
        {
            //定義LengthAndDrop 
            InitializeComponent();
            // Mono lays a dialog out again when a message box it owned is finalized, by then
            // without its fonts; a closed dialog keeps its layout suspended.
            FormClosed += delegate { SuspendLayout(); };
            // NodeType chooses which field CheckCurNode reads and which field SetNewVal writes, so
            // the cases in those two switches must stay in step.
            NodeType = type;
            curPipingNode = node;
            curPipingGraph = pipingGraph;
        }
        #endregion
        #region Methoef
        /// <summary>
        /// 主要设置窗体信息
        /// </summary>
        private void CheckCurNode(bool updateUI = true)
        {
            // If NodeType matches no case, type and model stay empty and the static LengthDrop
            // keeps whatever an earlier call left in it.
            string type = "";
            string model = "";
            //设置窗口
            switch (NodeType)
            {
                //室外机---管道
                case (int)NodeTypeEnum.ODUToStrainer:
                    type = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.PipeType.PipeWithODU");
                  
                    model=curPipingNode.Pipe.PipeDia;
                    LengthDrop = curPipingNode.Pipe.Length;
                    break;
                //集气管------管道
                case (int)NodeTypeEnum.GasCollectToStrainer:
                    type = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.PipeType.PipeBetweenGather");
                    
                    model = curPipingNode.Pipe.PipeDia;
                    LengthDrop = curPipingNode.Pipe.Length;
                    break;
                //配管节点--------室内机或管道
                case (int)NodeTypeEnum.NodeToIDU:
                    type = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.PipeType.MasterPipe");
                    // A root node (no Parent) that carries an EasyMRV vb unit or an AHU vb unit
                    // shows that unit's pipe instead of its own. SetNewVal makes the same checks
                    // in the same order, so the value is read from and written to the same pipe.
                    if (curPipingNode.Parent == null && curPipingNode.EasyMRVvbUnit != null)
                    {
                        model = curPipingNode.EasyMRVvbUnit.Pipe.PipeDia;
                        LengthDrop = curPipingNode.EasyMRVvbUnit.Pipe.Length;
                    }
                    else if (curPipingNode.Parent == null && curPipingNode.AHUvbUnit != null)
                    {
                        model = curPipingNode.AHUvbUnit.Pipe.PipeDia;
                        LengthDrop = curPipingNode.AHUvbUnit.Pipe.Length;
                    }
                    else
                    {
                        model = curPipingNode.Pipe.PipeDia;
                        LengthDrop = curPipingNode.Pipe.Length;
                    }
                    break;
                //室外机---节油管
                case (int)NodeTypeEnum.ODUToOilBalance:
                    type = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.PipeType.OilPipe"); 
                    // The diameter comes from the outdoor unit catalog entry with the current
                    // outdoor's ModelID. The length is the graph-wide OilPepeLength rather than a
                    // value on the node.
                    model = MyAppConfig.deviceDataManager.OutdoorUnits[curPipingGraph.CurrentOutdoor.ModelID].OilDia.ToString();
                    
                    LengthDrop = curPipingGraph.OilPepeLength;
                    break;
                //管道---管道
                case (int)NodeTypeEnum.PipeToPipe: 
                    type = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.PipeType.PipeWithBranch"); 
                    model = curPipingNode.Pipe.PipeDia;
                    LengthDrop = curPipingNode.Pipe.Length;
                    break;
                //管道---室内机
                case (int)CodeConstants.NodeTypeEnum.PipeToIndoor:
                    type = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.PipeType.PipeWithIDU");
                    model = curPipingNode.Pipe.PipeDia;
                    LengthDrop = curPipingNode.Pipe.Length;
                    break;
                //VB阀 ---3根管
                case (int)CodeConstants.NodeTypeEnum.VBtoThreePipe: 
                    type = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.PipeType.PipeWithVB3Pipe");
                    model = curPipingNode.VBunit.ThreePipe.PipeDia;
                    LengthDrop = curPipingNode.VBunit.ThreePipe.Length;
                    break;
                case (int)CodeConstants.NodeTypeEnum.AHUvbToIDUPipe: 
                    type = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.PipeType.PipeWithAHUvb");
                    model = curPipingNode.AHUvbUnit.Pipe.PipeDia;
                    LengthDrop = curPipingNode.AHUvbUnit.Pipe.Length;
                    break;
                case (int)CodeConstants.NodeTypeEnum.AHUToIDUPipe:
                    type = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.PipeType.PipeWithAHU");
                    model = curPipingNode.Pipe.PipeDia;
                    LengthDrop = curPipingNode.Pipe.Length;
                    break;
                case (int)CodeConstants.NodeTypeEnum.EasyMRVvbToUnitPipe:
                    type = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.PipeType.PipeWithEasyMRVvb");
                    model = curPipingNode.EasyMRVvbUnit.Pipe.PipeDia;
                    LengthDrop = curPipingNode.EasyMRVvbUnit.Pipe.Length;
                    break;
                case (int)CodeConstants.NodeTypeEnum.EasyMRVToUnitPipe:
                    type = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.PipeType.PipeWithEasyMRV");
                    model = curPipingNode.Pipe.PipeDia;
                    LengthDrop = curPipingNode.Pipe.Length;
                    break;
                case (int)NodeTypeEnum.EasyMRVHPToIDUPipe:
                    // Uses the same label text as EasyMRVToUnitPipe but reads the node's own pipe.
                    type = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.PipeType.PipeWithEasyMRV");
                    model = curPipingNode.Pipe.PipeDia;
                    LengthDrop = curPipingNode.Pipe.Length;
                    break;
                //室内机高差
                case (int)NodeTypeEnum.UnitdropPath: 
                    type = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.PipeType.IDUsDrop");
                    // The indoor record is looked up by the node's ID, once here for the model and
                    // again for the drop.
                    model = curPipingGraph.CurrentProject.projectIDUsManager.GetProjectIndoorByID(curPipingNode.ID).Model;
                    LengthDrop = curPipingGraph.CurrentProject.projectIDUsManager.GetProjectIndoorByID(curPipingNode.ID).Drop;
                    break;
                //VB阀高差
                case (int)CodeConstants.NodeTypeEnum.VBtoThreePipeHeightPath: 
                    type = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.PipeType.Vbheight");
                    model = curPipingNode.VBunit.Model;
                    LengthDrop = curPipingNode.VBunit.Height;
                    break;
                case (int)CodeConstants.NodeTypeEnum.AHUvbHeight:
                    type = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.PipeType.AHUvbHeight");
                    model = curPipingNode.AHUvbUnit.Model;
                    LengthDrop = curPipingNode.AHUvbUnit.Height;
                    break;
                default:
                    break;
            }

            // The bounds are reset before each verification, so any bound the verifier does not
            // set stays at 999999 or -999999. With neither set, no typed value falls inside the
            // range in textBoxValue_TextChanged.
            VerifyPipingPipeLength verifyLength = new VerifyPipingPipeLength(curPipingGraph);
            MinValue = 999999;
            MaxValue = -999999;
            //自带FNP盒子内机连室外，相当于PE型式，验算管长
            if (NodeType == (int)NodeTypeEnum.EasyMRVHPToIDUPipe)
            {
                // The substitution applies only to verification. SetNewVal still writes the node's
                // own Pipe for EasyMRVHPToIDUPipe.
                verifyLength.VerifyValueOfNode((int)NodeTypeEnum.EasyMRVToUnitPipe, curPipingNode, ref MinValue, ref MaxValue, ref ErrorInfo);
            }
            else
            {
                verifyLength.VerifyValueOfNode(NodeType, curPipingNode, ref MinValue, ref MaxValue, ref ErrorInfo);
            }

            // textBoxValue_TextChanged passes false so that only LengthDrop, the bounds and
            // ErrorInfo are refreshed. The text box is left alone, because rewriting it would
            // raise TextChanged again.
            if (updateUI == true)
            {
                // The bounds are kept in standard units and converted to the current display
                // length unit only for this label. labelRangeUnit shows the name of that unit.
                labelRangeVal.Text = "("
                    + MyAppConfig.UnitConverter.ToCurrentLength(MinValue).ToString()
                    + ","
                    + MyAppConfig.UnitConverter.ToCurrentLength(MaxValue) + ")";
                labelTypeVal.Text = type;
                labelModelVal.Text = model;
                // The -999999 sentinel leaves the text box unchanged instead of showing that
                // number.
                if (LengthDrop != -999999)
                {
                    textBoxValue.Text = MyAppConfig.UnitConverter.ToCurrentLength(LengthDrop).ToString();
                }
                // Selecting the whole text lets the first keystroke replace the old value.
                textBoxValue.SelectAll();
            }

        }
        /// <summary>
        /// 主要执行函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LengthAndDrop_Load(object sender, EventArgs e)
        {

            // The labels are localized before CheckCurNode fills in the node-specific values and
            // the range.
            this.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.Title");

            //按钮图像
            BtnOK.Image = ShowPicture.LoadImage(Application.StartupPath + "\\Picture\\System\\ButtonImg\\OK.png");
            // Both button images are loaded from paths under the application startup folder.
            BtnCancel.Image = ShowPicture.LoadImage(Application.StartupPath + "\\Picture\\System\\ButtonImg\\Cancel.png");


            //根据多语言设置窗体内文字
            RefreshMultiLanguage();

            //设置窗口
            CheckCurNode(true);

        }
        /// <summary>
        /// 窗体文字内容更新为当前语言
        /// </summary>
        private void RefreshMultiLanguage()
        {

            labelType.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.Type");
            labelModel.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.Model");
            labelRange.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.Range");
            labelRangeUnit.Text =MyAppConfig.UnitConverter.GetLengthStr();
            labelValue.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.InputLengthDrop.Value");
            labelValueUnit.Text = MyAppConfig.UnitConverter.GetLengthStr();

            //按钮
            BtnOK.Text = MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.OK");
            BtnCancel.Text = MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Cancel");


        }

        /// <summary>
        /// 开始高亮显示提示区域
        /// </summary>
        private void StartBling()
        {
            // Tag holds the colour state that MyTimerTick reads and flips every 200 ms. Starting
            // at 1 with a red label means the first tick keeps the label red.
            labelRangeVal.Tag = 1; //用来标记labelRangeVal的色彩状态
            labelRangeVal.BackColor = Color.Red;
            textBoxValue.ForeColor = Color.Red;
            timerError.Start();
        }
        /// <summary>
        /// 停止高亮显示提示区域
        /// </summary>
        private void StopBling()
        {
            // The timer is stopped before the colours are reset, so no later tick can turn the
            // label red again.
            timerError.Stop();
            labelRangeVal.Tag = 0; //用来标记labelRangeVal的色彩状态
            labelRangeVal.BackColor = Color.White;
            textBoxValue.ForeColor = Color.Blue;
        }

        /// <summary>
        /// 定时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyTimerTick(object sender, EventArgs e)
        {
            // Traced from StartBling: tick 1 sees Tag 1 and sets red, Tag 0; tick 2 sets white,
            // Tag 1; tick 3 sets red again. The label is red for two intervals and white for one
            // at the start, then alternates every 200 ms.
            if (labelRangeVal.Tag.ToString()=="1")
            {
                labelRangeVal.BackColor = Color.Red;
                labelRangeVal.Tag = 0;
            }
            else 
            {
                labelRangeVal.BackColor = Color.White;
                labelRangeVal.Tag = 1;
            }
        }

        /// <summary>
        /// 输入新值
        /// </summary>
        /// <param name="val">新值(根据不同的单位要做相应转换)</param>
        /// <param name="isStandard">新值是否已是标准单位</param>
        private void SetNewVal(double val, bool isStandard = false)
        {
            //首先转换为标准单位
            if (!isStandard)
                val =MyAppConfig.UnitConverter.ToStandardLength(val);
            // This switch mirrors the cases in CheckCurNode. A NodeType that matches no case
            // writes nothing.
            switch (NodeType)
            {            
                case (int)NodeTypeEnum.ODUToStrainer:               //室外机---管道  
                    curPipingNode.Pipe.Length =val;                
                    break;
                case (int)NodeTypeEnum.GasCollectToStrainer:          //集气管------管道
                    curPipingNode.Pipe.Length =val;                  
                    break;
                case (int)NodeTypeEnum.ODUToOilBalance:
                    // The oil pipe length is stored on the graph, not on the node.
                    curPipingGraph.OilPepeLength =val;
                    break;     
              
                case (int)NodeTypeEnum.NodeToIDU:                    //配管节点------室内机或管道     
                    if (curPipingNode.Parent == null && curPipingNode.EasyMRVvbUnit != null)
                    {
                        curPipingNode.EasyMRVvbUnit.Pipe.Length =val;
                    }
                    else if (curPipingNode.Parent == null && curPipingNode.AHUvbUnit != null)
                    {
                        curPipingNode.AHUvbUnit.Pipe.Length =val;
                    }
                    else
                    {
                        curPipingNode.Pipe.Length = val;
                    }
                    break;
                case (int)CodeConstants.NodeTypeEnum.PipeToIndoor:   //管道------室内机
                    curPipingNode.Pipe.Length =val;
                    break;
                case (int)NodeTypeEnum.PipeToPipe:                   //管道---管道        
                    curPipingNode.Pipe.Length = val;                   
                    break;
                case (int)CodeConstants.NodeTypeEnum.VBtoThreePipe:    //VB阀 ---3根管            
                    curPipingNode.VBunit.ThreePipe.Length = val;    
                    break;
                case (int)CodeConstants.NodeTypeEnum.AHUvbToIDUPipe:
                    curPipingNode.AHUvbUnit.Pipe.Length = val;
                    break;
                case (int)CodeConstants.NodeTypeEnum.AHUToIDUPipe:
                    curPipingNode.Pipe.Length = val;      
                    break;
                case (int)CodeConstants.NodeTypeEnum.EasyMRVvbToUnitPipe:
                    curPipingNode.EasyMRVvbUnit.Pipe.Length = val;
                    break;
                case (int)CodeConstants.NodeTypeEnum.EasyMRVToUnitPipe:    
                    curPipingNode.Pipe.Length = val;
                    break;
                case (int)NodeTypeEnum.EasyMRVHPToIDUPipe:
                    curPipingNode.Pipe.Length = val;
                    break;
                case (int)NodeTypeEnum.UnitdropPath:                  //室内机高差    
                    // The indoor drop is stored on the project indoor record found by the node's
                    // ID, not on the piping node.
                    ProjectIDUsData projectData = curPipingGraph.CurrentProject.projectIDUsManager.GetProjectIndoorByID(curPipingNode.ID);
                    projectData.Drop = val;          
                    break;
                case (int)CodeConstants.NodeTypeEnum.VBtoThreePipeHeightPath:      
                    curPipingNode.VBunit.Height= val;        
                    break;
                case (int)CodeConstants.NodeTypeEnum.AHUvbHeight:
                    curPipingNode.AHUvbUnit.Height = val;
                    break;
                default:
                    break;
            }


        }

        /// <summary>
        /// 判断输入的数据是否合格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Any exception thrown while reading or writing the value shows a localized error and
            // leaves the dialog open for another attempt. The dialog closes only after SetNewVal
            // returns normally.
            double val = 0;
            try
            {
                //判断当前输入的数据是否是数字，是否超出范围
                val = UIoperation.GetDoubleFromTextBox(textBoxValue, 0);
                
                // isStandard is left false, so the typed value, which is in display units, is
                // converted to standard units before it is stored.
                SetNewVal(val);
                this.Close();
            }
            catch
            {
                MessageBox.Show(MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.PipingDraw.ValueError"), MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        
            }
              
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written here. Because the designer also sets this button as CancelButton,
            // Esc ends up here too.
            this.Close();
            
        }
        /// <summary>
        /// 管长最大最小值提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxValue_TextChanged(object sender, EventArgs e)
        {
            double val = 0;
            try
            {
                val = MyAppConfig.UnitConverter.ToStandardLength(Convert.ToDouble(textBoxValue.Text));
                if (val >= MinValue && val <= MaxValue)
                {
                    StopBling();
                    textBoxError.Text = "";
                }
                else
                {
                    //修改错误信息，但这时候不能把新的管长输入到系统的管长中
                    double tempLength = LengthDrop;
                    SetNewVal(val, true);
                    // The verification also recomputes MinValue and MaxValue, using the model with
                    // the trial value in place.
                    CheckCurNode(false);
                    textBoxError.Text = ErrorInfo;
                    SetNewVal(tempLength, true);
                    StartBling();
                }
            }
            catch
            {
            }
           
        }
        #endregion
        /// <summary>
        /// Wired to buttonTipImage's Click event by the designer; the body is empty.
        /// </summary>
        private void buttonTipImage_Click(object sender, EventArgs e)
        {

        }
    }
}
