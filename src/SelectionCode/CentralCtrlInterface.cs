/*
 * Builds the drawing of one central-control or BMS interface: an 80×80 picture with name, model
 * and DIP-switch text to its right, optional U labels, and connection points at the top and bottom
 * centre of the picture. The constructor does all the work, and controlMode decides both how ifobj
 * is read and which U label is chosen.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace SelectionCode
{
    public  class CentralCtrlInterface:DrawUnit
    {
        private string Name;
        private string Model;
        private string DipSwitch;
        private string imgFile;

        private ImageUnit InterfaceImg;
        private int ControlMode;

        private string modelID;

        public CentralCtrlInterface(int controlMode,object ifobj,string name="",string dipsw="",string convertor="")
        {
            this.Name = name;
            this.DipSwitch = dipsw;
            this.ControlMode = controlMode;
            // ifobj must match the mode: CentralCtrlIFdata for CentralControlMode and BMSifData
            // for BMScontrolMode, or the cast throws InvalidCastException. Any other mode leaves
            // Model, modelID and imgFile unset.
            switch(ControlMode)
            {
                case CentralCtrlGraph.CentralControlMode:
                    CentralCtrlIFdata ifd = (CentralCtrlIFdata)ifobj;
                    this.Model = ifd.Model;
                    this.modelID = ifd.ID;
                    // PictureFile is appended directly after "Picture", with no separator added
                    // between them.
                    this.imgFile = Application.StartupPath+"\\Picture"+ifd.PictureFile;
                    break;
                case CentralCtrlGraph.BMScontrolMode:
                    BMSifData bd = (BMSifData)ifobj;
                    this.Model = bd.Model;
                    this.modelID = bd.ID;
                    this.imgFile = Application.StartupPath + "\\Picture" + bd.PictureFile;
                    break;
                default:
                    break;
            }
            InterfaceImg = new ImageUnit(35, 0, 80, 80, this.imgFile);
            AddChild(InterfaceImg);
            // All text and both interface points are placed from this rectangle, so they follow
            // the picture's actual position and size.
            Rectangle imgrect = InterfaceImg.GetActualRect();
            Font smallFont = new Font("Arial", 10, FontStyle.Bold);
            // Name and DIP-switch lines are skipped when blank, but the model line is always
            // added, giving rows at y 10, 30 and 50 just right of the picture.
            if (Name.Trim().Length > 0)
            {
                AddText(Name, smallFont, Brushes.SaddleBrown, imgrect.X + imgrect.Width + 2, 10);
            }
            AddText(Model, smallFont, Brushes.Purple, imgrect.X + imgrect.Width + 2, 30);
            if (dipsw.Trim().Length > 0)
            {
                AddText("DP:"+DipSwitch, smallFont, Brushes.DarkOliveGreen, imgrect.X + imgrect.Width + 2, 50);
            }
            string ucontroller = "";
            string utotal = "U3";
            switch (ControlMode)
            {
                case CentralCtrlGraph.CentralControlMode:
                    ucontroller = "U1";
                    break;
                case CentralCtrlGraph.BMScontrolMode:
                    ucontroller = "U2";
                    // A convertor string containing IGU07 switches a BMS interface to the U1
                    // label.
                    if (convertor.Contains("IGU07"))
                    {
                        ucontroller = "U1";
                    }
                    break;
            }
            // U labels appear only when the model ID contains HAMA. The controller label goes left
            // of the picture's top, and U3 goes under the picture just right of its centre.
            if (modelID.Contains("HAMA"))
            {
                Font modelfont = new Font("Arial", 8, FontStyle.Bold);
                AddText(ucontroller, modelfont, Brushes.Blue, imgrect.X - 13, imgrect.Y);
                AddText(utotal, modelfont, Brushes.Blue, imgrect.X + imgrect.Width / 2 + 2, imgrect.Y+imgrect.Height+2);
            }
            // For a picture rectangle of (35, 0, 80, 80), the two points are (75, 0) and (75, 80).
            AddInterfacePoint(imgrect.X + imgrect.Width / 2, imgrect.Y);
            AddInterfacePoint(imgrect.X + imgrect.Width / 2, imgrect.Y+ imgrect.Height);
        }

        public override ClickResult IsClickedMe(int x, int y)
        {
            return base.IsClickedMe(x, y);
        }
    }
}
