namespace UserlockWebAdmin.Reports
{
  public partial class DashboardReport
  {
    protected global::UserlockWebAdmin.Reports.UserControls.GenerateButton GenerateButton1;
    protected global::UserlockWebAdmin.Reports.UserControls.DashboardReport DashboardReport1;
    protected global::UserlockWebAdmin.Reports.UserControls.GenerateButton GenerateButton2;
  }
}
