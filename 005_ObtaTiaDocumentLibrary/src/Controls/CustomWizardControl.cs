/*
 * Extends the DevExpress wizard with its own Previous, Advanced and Finish buttons and a layout
 * without header areas. On each CustomizeCommandButtons event the handler relabels Next and Cancel
 * and hides the built-in Finish. It then places the custom buttons relative to Next. Their clicks
 * reach callers only through the three click events. CreateViewInfo routes layout through
 * CustomWizardViewInfo, whose Aero or Wizard97 model removes title and header areas and gives the
 * freed height to page content.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWizard;

namespace ObtaTia.DocumentLibrary.Controls
{
    public class CustomWizardControl : WizardControl
    {
        private WizardButton buttonPrevious;
        public WizardButton buttonAdvanced;
        private WizardButton buttonFinish;

        public CustomWizardControl()
        {
            buttonPrevious = new WizardButton(this);
            buttonPrevious.Visible = true;
            // Stays disabled until the first CustomizeCommandButtons event sets it from the
            // current page.
            buttonPrevious.Enabled = false;
            buttonPrevious.SetText("< " + Properties.Resources.Previous);

            buttonAdvanced = new WizardButton(this);
            buttonAdvanced.Visible = true;
            buttonAdvanced.SetText(Properties.Resources.Advanced);

            buttonFinish = new WizardButton(this);
            // Hidden until a completion page is shown.
            buttonFinish.Visible = false;
            buttonFinish.SetText(Properties.Resources.Finish);

            CustomizeCommandButtons += CustomWizardControl_CustomizeCommandButtons;
        }

        private void CustomWizardControl_CustomizeCommandButtons(object sender, CustomizeCommandButtonsEventArgs e)
        {
            e.NextButton.Text = Properties.Resources.Next + " >";
            e.CancelButton.Text = Properties.Resources.Cancel;

            // Set Advanced Button on the left
            buttonAdvanced.Location = new Point(10, e.NextButton.Location.Y);
            buttonAdvanced.Size = new Size(100, 24);

            // Set the previous button position
            buttonPrevious.Enabled = !(e.Page is WelcomeWizardPage);
            buttonPrevious.Size = new Size(75, 24);
            // Sits 8 pixels left of Next on the same row. For example, Next at X=400 puts Previous
            // at 400-75-8=317.
            buttonPrevious.Location = new Point(e.NextButton.Location.X - buttonPrevious.Width - 8, e.NextButton.Location.Y);
            // The built-in Finish is hidden on every page. The custom Finish sits exactly over
            // Next and is visible only on a completion page.
            e.FinishButton.Visible = false;

            // Set the Finish button location
            buttonFinish.Size = new Size(75, 24);
            buttonFinish.Location = new Point(e.NextButton.Location.X, e.NextButton.Location.Y);
            buttonFinish.Visible = e.Page is CompletionWizardPage;
        }
        protected override WizardViewInfo CreateViewInfo()
        {
            return new CustomWizardViewInfo(this);
        }
        public event EventHandler ButtonPreviousClick
        {
            add { buttonPrevious.Click += value; }
            remove { buttonPrevious.Click -= value; }
        }
        public event EventHandler ButtonAdvancedClick
        {
            add { buttonAdvanced.Click += value; }
            remove { buttonAdvanced.Click -= value; }
        }
        public event EventHandler ButtonFinishClick
        {
            add { buttonFinish.Click += value; }
            remove { buttonFinish.Click -= value; }
        }
        /// <summary>
        /// Enables or disables only the custom Finish button; its visibility still follows the page
        /// type.
        /// </summary>
        public bool AllowFinish
        {
            get { return buttonFinish.Enabled; }
            set { buttonFinish.Enabled = value; }
        }
    }

    public class CustomWizardViewInfo : WizardViewInfo
    {
        public CustomWizardViewInfo(CustomWizardControl wizard)
            : base(wizard)
        {

        }
        protected override WizardViewInfo.WizardModelBase CreateWizardModelCore(WizardStyle style)
        {
            // Any style other than WizardAero gets the Wizard97-based model.
            if (style == WizardStyle.WizardAero)
            {
                return new CustomWizardAeroModel(this);
            }
            return new CustomWizard97Model(this);
        }

        /// <summary>
        /// Gives code in the same assembly access to the protected paint appearances and divider
        /// size.
        /// </summary>
        internal WizardAppearanceCollection AppearancesInternal
        {
            get
            {
                return PaintAppearance;
            }
        }

        internal int GetDividerSizeInternal()
        {
            return GetDividerSize();
        }
    }

    public class CustomWizardAeroModel : WizardViewInfo.WizardAeroModel
    {
        public CustomWizardAeroModel(CustomWizardViewInfo wizardViewInfo)
            : base(wizardViewInfo)
        {

        }
        /// <summary>
        /// The title bar and the page-less header title both get empty bounds.
        /// </summary>
        public override Rectangle GetTitleBarBounds()
        {
            return Rectangle.Empty;
        }

        public override System.Drawing.Rectangle GetContentBounds()
        {
            Rectangle contentBounds = base.GetContentBounds();
            // Content grows 38 pixels upward while its bottom edge stays fixed.
            contentBounds.Y -= 38;
            contentBounds.Height += 38;
            return contentBounds;
        }

        public override Rectangle GetHeaderTitleBounds()
        {
            return Rectangle.Empty;
        }

        public override Rectangle GetHeaderTitleBounds(DevExpress.XtraWizard.BaseWizardPage page)
        {
            Rectangle bounds = base.GetHeaderTitleBounds(page);
            // The top moves up 38 and the height shrinks by 38, so the bottom rises by 76. For
            // example, Y=50 and height 60 become Y=12 and height 22.
            bounds = new Rectangle(bounds.X, bounds.Y - 38, bounds.Width, bounds.Height - 38);
            return bounds;
        }
        
    }

    public class CustomWizard97Model : WizardViewInfo.Wizard97Model
    {
        public CustomWizard97Model(CustomWizardViewInfo wizardViewInfo)
            : base(wizardViewInfo)
        {

        }
        public override Rectangle GetInteriorHeaderBounds()
        {
            return Rectangle.Empty;
        }

        public override Rectangle GetInteriorPageBounds(BaseWizardPage page)
        {
            Rectangle bounds = base.GetInteriorPageBounds(page);

            // Pages after the first gain 65 pixels at the top with the bottom fixed. For example,
            // Y=70 and height 300 become Y=5 and height 365. The first page, and a page not found
            // in the list (index -1), keep the base bounds.
            if (page.Owner.Pages.IndexOf(page) > 0 && page.Owner.Pages.IndexOf(page) < page.Owner.Pages.Count)
            {
                bounds = new Rectangle(bounds.X, bounds.Y - 65, bounds.Width, bounds.Height + 65);
            }

            return bounds;
        }
    }
}
