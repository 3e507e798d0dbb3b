/*
 * The find panel used by the custom grid view. It styles the find, clear and close buttons and the
 * search box with the shared appearance, and takes the button captions from resources. A paint of
 * the box, a paint of its parent and each text change all call one routine that draws straight
 * onto the parent's surface. While the search text is empty it paints light gray over the panel's
 * full size; once text is entered it paints a 5-pixel amber strip along the top.
 */
using System;
using DevExpress.XtraGrid.Controls;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;
using ObtaTia.DocumentLibrary.Properties;
using DevExpress.Skins;

namespace ObtaTia.DocumentLibrary.Controls
{
    public class CustomFindControl : FindControl
    {
        CustomAppearance appearance = new CustomAppearance();

        /// <summary>
        /// Building through the parameterless base constructor skips all the styling and event
        /// wiring in the other constructor.
        /// </summary>
        public CustomFindControl()
            : base()
        {

        }

        public CustomFindControl(ColumnView view, object properties)
            : base(view, properties)
        {
            btFind.Appearance.Assign(appearance);
            btFind.Text = Resources.Find;
            teFind.Font = appearance.Font;
            btClear.Appearance.Assign(appearance);
            btClear.Text = Resources.Clear;
            btClose.Appearance.Assign(appearance);
            teFind.BackColor = Color.White;
            teFind.Paint += new PaintEventHandler(findControl_Paint);
            teFind.Parent.Paint += new PaintEventHandler(findControl_Paint);
            teFind.TextChanged += new EventHandler(discriptionTextbox_TextChanged);
        }

        private string findControlText
        {
            get 
            {
                return teFind.Text;
            }
        }

        void discriptionTextbox_TextChanged(object sender, EventArgs e)
        {
            findControl_borderpaint();
        }

        void findControl_Paint(object sender, PaintEventArgs e)
        {
            findControl_borderpaint();
        }

        private void findControl_borderpaint()
        {           
            // Drawing uses a temporary Graphics instead of paint arguments, so it can also run
            // from TextChanged. The rectangles use this control's Width and Height, not the
            // parent's.
            Graphics f = teFind.Parent.CreateGraphics();           
            if (string.IsNullOrEmpty(findControlText))
            {
                f.FillRectangle(new SolidBrush(Color.FromArgb(235, 236, 235)), new Rectangle(0, 0, Width, Height));
            }
            else
            {
                f.FillRectangle(new SolidBrush(Color.FromArgb(243, 201, 74)), new Rectangle(0, 0, Width, 5));
            }
            f.Dispose();
            // A white parent is switched once to the same gray used for the empty state; any other
            // color is left unchanged.
            if (teFind.Parent.BackColor == Color.White)
            {
                teFind.Parent.BackColor = Color.FromArgb(235, 236, 235);
            }
        }       
    }
}
