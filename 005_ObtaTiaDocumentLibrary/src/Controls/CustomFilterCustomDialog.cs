/*
 * A custom filter dialog for a grid column that applies the shared 9-point appearance to the
 * dialog and, through a recursive walk, to every nested control.
 */
using DevExpress.XtraGrid.Filter;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace ObtaTia.DocumentLibrary.Controls
{
    public class CustomFilterCustomDialog : FilterCustomDialog
    {
        CustomAppearance appearance = new CustomAppearance();
        public CustomFilterCustomDialog(GridColumn column)
                : base(column)
        {
            Appearance.Assign(appearance);
            SetCustomFilterFont(this);
        }

        /// <summary>
        /// Walks the child controls of obj depth-first. Group controls also get their body and
        /// caption appearance, and combo editors get their editor and dropdown appearance. Every
        /// control gets the font before its own children are visited.
        /// </summary>
        private void SetCustomFilterFont(object obj)
        {
            Control customPanel = obj as Control;
            foreach (Control contr in customPanel.Controls)
            {
                if (contr is GroupControl)
                {
                    (contr as GroupControl).Appearance.Assign(appearance);
                    (contr as GroupControl).AppearanceCaption.Assign(appearance);
                }
                if (contr is ComboBoxEdit)
                {
                    (contr as ComboBoxEdit).Properties.Appearance.Assign(appearance);
                    (contr as ComboBoxEdit).Properties.AppearanceDropDown.Assign(appearance);
                }
                contr.Font = appearance.Font;
                if (contr.Controls.Count > 0)
                {
                    SetCustomFilterFont(contr);
                }
            }
        }
    }
}
