/*
 * A report section with From and To date editors whose labels take their text from the begin-mode
 * and end-mode resource keys on load; it reports DateTimeFrameSection as its WinFormControlType.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using ObtaTia.DocumentConfigurations;
using ObtaTia.DocumentConfigurations.ConfigurationSections;

namespace UserlockWebAdmin.Reports.UserControls
{
	public class TimeSection : SectionControlBase
	{
        protected Label FromLabel;
        protected ASPxDateEdit FromDateEdit;
        protected Label ToLabel;
        protected ASPxDateEdit ToDateEdit;

        protected void Page_Load(object sender, EventArgs e)
        {
            FromLabel.Text = GetString("BeginMode.CheckBoxText");
            ToLabel.Text = GetString("EndMode.CheckBoxText");
        }

        protected override Type WinFormControlType
        {
            get
            {
                return typeof(DateTimeFrameSection);
            }
        }
    }
}
