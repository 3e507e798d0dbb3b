/*
 * Replaces the grid's date filter popup so that its dropdown can be resized and its controls use
 * the shared 9-point appearance. The grid view creates it through a factory override, and all the
 * work happens when the base class asks for the repository item. The controls inside the popup's
 * first inner container are visited in order. Calendars get the appearance on each of their
 * appearance slots, and other controls get only the font. Each control after the first is moved
 * directly below the one before it, keeping its X position.
 */
using DevExpress.XtraGrid.Views.Base;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Controls;
using System.Drawing;

namespace ObtaTia.DocumentLibrary.Controls
{
    public class CustomDateFilterPopup : DateFilterPopup
    {
        CustomAppearance appearance = new CustomAppearance();

        public CustomDateFilterPopup(ColumnView view, GridColumn column, Control ownerControl, object creator)
            : base(view, column, ownerControl, creator) { }

        /// <summary>
        /// Restyles and restacks the controls of the item that the base class built, then returns
        /// that same item.
        /// </summary>
        protected override RepositoryItemPopupBase CreateRepositoryItem()
        {
            RepositoryItemPopupContainerEdit res = base.CreateRepositoryItem() as RepositoryItemPopupContainerEdit;
            res.PopupSizeable = true;

            PopupContainerControl control = res.PopupControl;
            if (control.Controls.Count > 0)
            {
                // This stays 0 until a control has been handled, so the first control keeps its
                // position. For example, a first control at Top 4 with Height 20 sets it to 24,
                // and the next control moves to Y 24.
                int newOffsetY = 0;
                foreach (Control cc in control.Controls[0].Controls)
                {
                    if (newOffsetY != 0)
                    {
                        cc.Location = new Point(cc.Location.X, newOffsetY);
                    }
                    if (cc is DateControlEx)
                    {
                        DateControlEx calendar = cc as DateControlEx;
                        DateEditCalendar spinEdit = calendar;

                        spinEdit.Properties.Appearance.Assign(appearance);
                        spinEdit.Properties.AppearanceDropDown.Assign(appearance);
                        spinEdit.Properties.AppearanceDropDownHeader.Assign(appearance);
                        spinEdit.Properties.AppearanceDropDownHeaderHighlight.Assign(appearance);
                        spinEdit.Properties.AppearanceDropDownHighlight.Assign(appearance);
                    }
                    else
                    {
                        cc.Font = appearance.Font;
                    }
                    // This is read after any move, so the bottom reflects the new position and the
                    // offsets build up down the stack.
                    newOffsetY = cc.Top + cc.Height;
                }
            }

            
            return res;
        }
    }
}
