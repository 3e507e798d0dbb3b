/*
 * A grid view with its own defaults and its own group-row drawing. The constructor turns off
 * adding and deleting rows, and keeps the find panel always shown without a close button. It also
 * hides the group panel and row indicator, and wires the style and draw handlers. Factory
 * overrides make the grid create the custom find panel, date filter popup and custom filter
 * dialog. The filter builder dialog is restyled after the base class builds it. Group rows are
 * colored per level first, and then drawn completely by the custom draw handler.
 */
using System;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraGrid.FilterEditor;
using DevExpress.XtraGrid.Filter;
using DevExpress.XtraGrid.Columns;
using ObtaTia.DocumentLibrary.Properties;

namespace ObtaTia.DocumentLibrary.Controls
{
    public class CustomGridView : GridView
    {
        /// <summary>
        /// The 9-point appearance shared by the filter dropdowns and the filter builder dialog.
        /// </summary>
        CustomAppearance appearance = new CustomAppearance();

        public CustomGridView()
        {         
            EnableModes();
            BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            RowHeight = 24;
            ShowFilterPopupListBox += new FilterPopupListBoxEventHandler(view_ShowFilterPopupListBox);
            ShowFilterPopupCheckedListBox += new FilterPopupCheckedListBoxEventHandler(view_ShowFilterPopupCheckedListBox);
            GroupLevelStyle += new GroupLevelStyleEventHandler(GridView_GroupLevelStyle);
            CustomDrawGroupRow += new RowObjectCustomDrawEventHandler(GridView_CustomDrawGroupRow);
            RowCellStyle += new RowCellStyleEventHandler(GridView_RowCellStyle);
        }

        void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Only the automatic filter row gets a pale yellow background; other cells keep their
            // style.
            if (e.RowHandle == GridControl.AutoFilterRowHandle)
            {
                e.Appearance.BackColor = Color.FromArgb(250, 248, 217);
            }
        }

        /// <summary>
        /// Takes over group-row drawing. Handled is set to true at the end, so the grid skips its
        /// default painting and everything visible on a group row is drawn here.
        /// </summary>
        void GridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            var gridView = sender as GridView;
            bool isSelected = gridView.IsRowSelected(e.RowHandle);
            GridGroupRowPainter gPainter = e.Painter as GridGroupRowPainter;
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            // Every group row is drawn in the focused state whatever its actual focus, so
            // selection shows only through the colors chosen below.
            info.RowState = GridRowCellState.Focused;

            if (isSelected)
            {

                // In selected rows one color tag in the group text is swapped for another. Text
                // without that exact tag is left unchanged.
                info.GroupText = info.GroupText.Replace(
                    "<color=#9b9f8d>",
                    "<color=#cddfa6>"
                    );
            }

            // Nested groups, which have indents, get their indent area painted green when selected
            // and light gray otherwise. Groups without indents get a 10-point font instead.
            if ((e.Info as GridGroupRowInfo).Indents.Count > 0)
            {
                e.Appearance.BackColor = isSelected ? Color.FromArgb(123, 171, 19) : Color.FromArgb(246, 246, 246);
                AppearanceObject drawAppearance = e.Appearance;
                drawAppearance.BackColor = isSelected ? Color.FromArgb(123, 171, 19) : Color.FromArgb(246, 246, 246);
                gPainter.DrawGroupRowIndent(e.Info as GridRowInfo, e.Cache, drawAppearance, (e.Info as GridGroupRowInfo).IndentRect);
            }
            else
            {
                e.Appearance.Font = new Font(e.Appearance.Font.FontFamily, 10f);
            }
            gPainter.DrawGroupRowBackground(e.Info);
            gPainter.DrawObject(e.Info);
            // A 2-pixel light gray line is drawn along the bottom edge after the background and
            // content, so neither covers it.
            e.Graphics.DrawLine(new Pen(Color.FromArgb(229, 229, 229), 2f),
                new Point(e.Bounds.Left, e.Bounds.Bottom - 1),
                new Point(e.Bounds.Right, e.Bounds.Bottom - 1)
                );


            e.Handled = true;
        }

        /// <summary>
        /// Level 0 groups get a light gray background, a 10-point font and dark gray text. Every
        /// deeper level gets only a white background.
        /// </summary>
        void GridView_GroupLevelStyle(object sender, DevExpress.XtraGrid.Views.Grid.GroupLevelStyleEventArgs e)
        {
            if (e.Level == 0)
            {
                e.LevelAppearance.BackColor = Color.FromArgb(236, 236, 236);
                e.LevelAppearance.Font = new Font(e.LevelAppearance.Font.FontFamily, 10f);
                e.LevelAppearance.ForeColor = Color.FromArgb(83, 87, 90);
            }
            else
                e.LevelAppearance.BackColor = Color.FromArgb(255, 255, 255);
        }

        /// <summary>
        /// Being protected internal, this exposes the protected SetGridControl to code in the same
        /// assembly, so that code can attach the view to a grid control.
        /// </summary>
        protected internal virtual void SetGridControlAccessMetod(GridControl newControl)
        {
            this.SetGridControl(newControl);
        }

        #region Create Full Configurated XtraControls

        /// <summary>
        /// Each factory returns the project's subclass instead of the standard control, so that
        /// subclass's styling is applied whenever the grid opens the find panel, a date filter or
        /// the custom filter dialog.
        /// </summary>
        protected override FindControl CreateFindPanel(object findPanelProperties)
        {
            return new CustomFindControl(this, findPanelProperties);
        }

        protected override DateFilterPopup CreateDateFilterPopup(GridColumn column, Control ownerControl, object creator)
        {
            return new CustomDateFilterPopup(this, column, ownerControl, creator);
        }

        protected override FilterCustomDialog CreateCustomFilterDialog(GridColumn column)
        {
            return new CustomFilterCustomDialog(column);
        }
        #endregion

        /// <summary>
        /// The base class builds the dialog first. Then the form font, and recursively every child
        /// control, are set from the shared appearance.
        /// </summary>
        protected override Form CreateFilterBuilderDialog(FilterColumnCollection filterColumns, FilterColumn defaultFilterColumn)
        {
            Form dialog = base.CreateFilterBuilderDialog(filterColumns, defaultFilterColumn);
            dialog.Font = appearance.Font;
            SetFilterControlFont(dialog);
            return dialog;
        }

        /// <summary>
        /// The same depth-first walk as the custom filter dialog, except that a grid filter control
        /// also gets its tree-line appearance.
        /// </summary>
        private void SetFilterControlFont(object obj)
        {
            Control customPanel = obj as Control;
            GridFilterControl filterControl;
            foreach (Control contr in customPanel.Controls)
            {
                if (contr is GridFilterControl)
                {
                    filterControl = contr as GridFilterControl;
                    filterControl.Appearance.Assign(appearance);
                    filterControl.AppearanceTreeLine.Assign(appearance);
                }
                contr.Font = appearance.Font;
                if (contr.Controls.Count > 0)
                {
                    SetFilterControlFont(contr);
                }
            }
        }

        private void EnableModes()
        {
            // DefaultBoolean.False switches these off explicitly instead of leaving them to the
            // default.
            OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            OptionsFind.AlwaysVisible = true;
            OptionsFind.ShowCloseButton = false;
            OptionsView.ShowGroupPanel = false;
            OptionsView.ShowIndicator = false;
            OptionsView.GroupDrawMode = GroupDrawMode.Office2003;
        }

        /// <summary>
        /// Assigns the given appearance to each listed grid element. The header panel gets a
        /// separate instance built with FontStyle.Regular.
        /// </summary>
        private void SetCustomFilterFont(CustomAppearance customAppearance)
        {
            Appearance.ColumnFilterButton.Assign(customAppearance);
            Appearance.ColumnFilterButtonActive.Assign(customAppearance);
            Appearance.CustomizationFormHint.Assign(customAppearance);
            Appearance.DetailTip.Assign(customAppearance);
            Appearance.Empty.Assign(customAppearance);
            Appearance.EvenRow.Assign(customAppearance);
            Appearance.FilterCloseButton.Assign(customAppearance);
            Appearance.FilterPanel.Assign(customAppearance);
            Appearance.FixedLine.Assign(customAppearance);
            Appearance.FocusedCell.Assign(customAppearance);
            Appearance.FocusedRow.Assign(customAppearance);
            Appearance.FooterPanel.Assign(customAppearance);
            Appearance.GroupButton.Assign(customAppearance);
            Appearance.GroupFooter.Assign(customAppearance);
            Appearance.GroupPanel.Assign(customAppearance);
            Appearance.GroupRow.Assign(customAppearance);
            Appearance.HideSelectionRow.Assign(customAppearance);
            Appearance.HorzLine.Assign(customAppearance);
            Appearance.OddRow.Assign(customAppearance);
            Appearance.Preview.Assign(customAppearance);
            Appearance.Row.Assign(customAppearance);
            Appearance.RowSeparator.Assign(customAppearance);
            Appearance.SelectedRow.Assign(customAppearance);
            Appearance.TopNewRow.Assign(customAppearance);
            Appearance.VertLine.Assign(customAppearance);
            Appearance.ViewCaption.Assign(customAppearance);
            CustomAppearance boldAppearance = new CustomAppearance(FontStyle.Regular);
            Appearance.HeaderPanel.Assign(boldAppearance);
        }

        /// <summary>
        /// Each column filter list dropdown is restyled when the grid raises the event before
        /// showing it.
        /// </summary>
        private void view_ShowFilterPopupListBox(object sender, FilterPopupListBoxEventArgs e)
        {
            e.ComboBox.AppearanceDropDown.Assign(appearance);
        }

        /// <summary>
        /// Same as the plain list handler, for the checked-list filter dropdown.
        /// </summary>
        private void view_ShowFilterPopupCheckedListBox(object sender, FilterPopupCheckedListBoxEventArgs e)
        {
            e.CheckedComboBox.AppearanceDropDown.Assign(appearance);
        }

        /// <summary>
        /// The fixed name this view type reports to the grid.
        /// </summary>
        protected override string ViewName
        {
            get
            {
                return "CustomGridView";
            }
        }
    }
}
