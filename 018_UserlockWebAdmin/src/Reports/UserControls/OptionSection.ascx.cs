/*
 * Adapts one shared options panel to the report page that hosts it. On every load it hides the
 * second column and the user-account and full-name rows, then checks the page type. For the
 * session statistics page it shows the view-type chooser. For the three remote-access pages it
 * swaps in the second column, fills the display-by and graph-type lists, and sets remote-access
 * labels. Each list is rebuilt from scratch, and the earlier selection is carried over by index.
 * Label texts common to every page are set last.
 */
using System;
using System.Web.UI;
using UserlockWebAdmin.Reports;
using ObtaTia.RemoteAccessLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary.Properties;
using DevExpress.XtraReports.UI;
using ObtaTia.RemoteAccessLibrary.DatabaseHelper;
using ObtaTia.RemoteAccessLibrary;
//======================================================================
namespace UserlockWebAdmin.Reports.UserControls
{
    //--------------------------------------------------------------------------
    public partial class OptionSection : SectionControlBase
    {
        //--------------------------------------------------------------------------
        protected void Page_Load(object sender, EventArgs e)
        {
            // These rows start hidden on every load, including postbacks, so a page type not
            // matched below always shows the basic layout.
            SecondColumn.Visible = false;
            UserAccountRow.Visible = false;
            UserFullNameRow.Visible = false;

            if (Page is UserlockWebAdmin.Reports.StatisticReport)
            {
                ClientNameRow.Visible = false;
                ClientAdressRow.Visible = false;

                ViewTypeRow.Visible = true;
                OrderLabel.Text = UserLockGlobal.GetString("ViewType.CheckBoxText", typeof(SessionStatisticsSection));

                // The index is read before Items.Clear so the user's choice survives the rebuild.
                // For example, index 1 with two items stays 1. An index of -1, meaning nothing was
                // selected, becomes 0.
                int selectedViewType = ViewTypeComboBox.SelectedIndex;
                ViewTypeComboBox.Items.Clear();
                ViewTypeComboBox.Items.Add(UserLockGlobal.GetString("ViewType.ComboBoxItems", typeof(SessionStatisticsSection)), 0);
                ViewTypeComboBox.Items.Add(UserLockGlobal.GetString("ViewType.ComboBoxItems1", typeof(SessionStatisticsSection)), 1);
                ViewTypeComboBox.SelectedIndex = (selectedViewType >= 0 && selectedViewType < ViewTypeComboBox.Items.Count) ? selectedViewType : 0;
            }
            else if (Page is UserlockWebAdmin.Reports.RasSessionHistoryReport || Page is UserlockWebAdmin.Reports.RasSessionStatisticsReport || Page is UserlockWebAdmin.Reports.RasSessionStatisticsEvolutionReport)
            {
                //Session history
                UserNameRow.Visible = false;
                // These hides apply to all three remote-access pages. The graph-type and
                // display-by rows are shown again further down only for the statistics and
                // evolution pages.
                ComputerNameRow.Visible = false;
                ClientAdressRow.Visible = false;
                DisplayBy.Visible = false;
                GraphType.Visible = false;

                SecondColumn.Visible = true;
                UserAccountRow.Visible = true;
                UserFullNameRow.Visible = true;

                // Session Statistics
                if (Page is UserlockWebAdmin.Reports.RasSessionStatisticsReport)
                {
                    int selectedGraphType = GraphTypeComboBox.SelectedIndex;
                    GraphTypeComboBox.Items.Clear();

                    // Item values are 0, 1, 2 and so on, in the order GraphTypeId yields its
                    // strings. Anything reading the value therefore depends on that order.
                    int valNum = 0;
                    foreach (string str in RemoteAccessFieldTranslator.GraphTypeId)
                    {
                        GraphTypeComboBox.Items.Add(str, valNum++);
                    }

                    GraphTypeComboBox.SelectedIndex = (selectedGraphType >= 0 && selectedGraphType < GraphTypeComboBox.Items.Count) ? selectedGraphType : 0;
                    GraphType.Visible = true;

                    // Display-by values are 0 for user account, 1 for full name and 2 for client
                    // name. The same numbers mean day, week and month on the evolution page, which
                    // adds 3 for year. Code reading the value must know which page produced it.
                    int selectedDisplayBy = DisplayByComboBox.SelectedIndex;
                    DisplayByComboBox.Items.Clear();

                    DisplayByComboBox.Items.Add(Resources.UserAccount, 0);
                    DisplayByComboBox.Items.Add(Resources.UserFullName, 1);
                    DisplayByComboBox.Items.Add(Resources.ClientName, 2);

                    DisplayByComboBox.SelectedIndex = (selectedDisplayBy >= 0 && selectedDisplayBy < DisplayByComboBox.Items.Count) ? selectedDisplayBy : 0;
                    DisplayBy.Visible = true;
                }
                else if (Page is UserlockWebAdmin.Reports.RasSessionStatisticsEvolutionReport)
                {
                    int selectedDisplayBy = DisplayByComboBox.SelectedIndex;
                    DisplayByComboBox.Items.Clear();

                    DisplayByComboBox.Items.Add(Resources.Day, 0);
                    DisplayByComboBox.Items.Add(Resources.Week, 1);
                    DisplayByComboBox.Items.Add(Resources.Month, 2);
                    DisplayByComboBox.Items.Add(Resources.Year, 3);

                    // The bounds check matters when switching meaning. For example, a saved index
                    // of 3 (year) is kept only if four items exist; otherwise the selection falls
                    // back to 0.
                    DisplayByComboBox.SelectedIndex = (selectedDisplayBy >= 0 && selectedDisplayBy < DisplayByComboBox.Items.Count) ? selectedDisplayBy : 0;
                    DisplayBy.Visible = true;                   
                }

                // Remote-access labels are looked up against the RasSessionStatisticsSection or
                // RasSessionStatisticsSectionBase types rather than through GetString. Each key
                // must therefore exist under the type named here.
                UserAccountCheckBox.Text = UserLockGlobal.GetString("UserName.CheckBoxText", typeof(RasSessionStatisticsSection));
                UserFullNameCheckBox.Text = UserLockGlobal.GetString("UserFullName.CheckBoxText", typeof(RasSessionStatisticsSection));
                ServerNameCheckBox.Text = UserLockGlobal.GetString("ServerName.CheckBoxText", typeof(RasSessionStatisticsSectionBase));
                ClientExternalIPCheckBox.Text = UserLockGlobal.GetString("ClientExternalIP.CheckBoxText", typeof(RasSessionStatisticsSection));
                ClientInternalIPCheckBox.Text = UserLockGlobal.GetString("ClientInternalIP.CheckBoxText", typeof(RasSessionStatisticsSection));
                PortNameCheckBox.Text = UserLockGlobal.GetString("PortName.CheckBoxText", typeof(RasSessionStatisticsSectionBase));

                DisplayByLabel.Text = UserLockGlobal.GetString("DisplayBy.CheckBoxText", typeof(RasSessionStatisticsSection));
                GraphTypeLabel.Text = UserLockGlobal.GetString("GraphType.CheckBoxText", typeof(RasSessionStatisticsSectionBase));
            }

            // These run for every page type after the branches above, so these five labels always
            // come from GetString.
            UserNameCheckBox.Text = GetString("UserName.CheckBoxText");
            DomainNameCheckBox.Text = GetString("DomainName.CheckBoxText");
            ComputerNameCheckBox.Text = GetString("ComputerName.CheckBoxText");
            ClientAdressCheckBox.Text = GetString("ClientAddress.CheckBoxText");
            ClientNameCheckBox.Text = GetString("ClientName.CheckBoxText");
        }
        //-------------------------------------------------------------------
        protected override Type WinFormControlType
        {
            get
            {
                // Reports SessionHistorySection as this section's WinFormControlType, overriding
                // the base member.
                return typeof(SessionHistorySection);
            }
        }
        //-------------------------------------------------------------------
    }
}
