using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;

namespace ObtaTia.DocumentLibrary.Forms
{
    /// <summary>
    /// Border painter of the main window, drawn with the skin of its look and feel.
    /// </summary>
    public class MyFormPainter : FormPainter
    {
        public MyFormPainter(Control owner, ISkinProvider provider)
            : base(owner, provider)
        {
        }
    }
}
