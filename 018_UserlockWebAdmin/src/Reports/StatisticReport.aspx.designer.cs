namespace UserlockWebAdmin.Reports
{
    public partial class StatisticReport
    {
        protected UserlockWebAdmin.Reports.UserControls.GenerateButton GenerateButton1;
        protected UserlockWebAdmin.Reports.UserControls.StatisticReport StatisticReport1;
        protected UserlockWebAdmin.Reports.UserControls.GenerateButton GenerateButton2;
    }
}
