using System.Drawing;

namespace SelectionCode
{
    /// <summary>
    /// The head of a central-control diagram: the central controller (with its model) or, in
    /// BMS mode, the BMS server (no model). It fills a 200 by 100 box; interface point 0 is the
    /// bottom centre of the picture, where the LAN cable leaves.
    /// </summary>
    public class CentralCtrlServer : DrawUnit
    {
        private string Name;
        private string Model;
        private ImageUnit ServerImg;

        public CentralCtrlServer(string name, string imageFile, string model)
            : base()
        {
            Name = name ?? "";
            Model = model ?? "";

            // Centred on x 75, so with the diagram's server at x 10 the cable runs straight down
            // to the switch at x 50 + 35.
            ServerImg = new ImageUnit(10, 0, 130, 80, imageFile);
            AddChild(ServerImg);
            Rectangle r = ImageRect(ServerImg);

            AddText(Name, new Font("Arial", 12, FontStyle.Bold), Brushes.DarkRed, r.X + r.Width + 4, r.Y + 5);
            if (Model.Length > 0)
            {
                AddText(Model, new Font("Arial", 10, FontStyle.Bold), Brushes.Purple, r.X + r.Width + 4, r.Y + 30);
            }

            AddInterfacePoint(r.X + r.Width / 2, r.Y + r.Height);
        }

        public override void DrawMe(Graphics g)
        {
            if (Selected)
            {
                g.FillRectangle(Brushes.LightGray, ActualStartX, ActualStartY,
                    (int)(DrawValue.CentralCtrlServerWidth * scaleval), (int)(DrawValue.CentralCtrlServerHeight * scaleval));
                // The children are drawn unselected over the grey box, then the flag is restored.
                SetSelected(false);
                base.DrawMe(g);
                SetSelected(true);
                return;
            }
            base.DrawMe(g);
        }

        /// <summary>
        /// A central controller reports CentralController (50); the BMS server reports
        /// BMSCtrlServer (51), the code CentralCtrlGraph takes converters onto.
        /// </summary>
        public override ClickResult IsClickedMe(int x, int y)
        {
            ClickResult cr = new ClickResult();
            if (ServerImg.IsClickedMe(x, y).ItsMe)
            {
                cr.ItsMe = true;
                cr.ID = Model;
                cr.ComponentsType = (Model.Length > 0) ? ClickResult.CentralController : ClickResult.BMSCtrlServer;
            }
            return cr;
        }
    }
}
