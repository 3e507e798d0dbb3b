namespace UserlockWebAdmin.Reports
{
    public partial class RasSessionStatisticsEvolutionReport
    {
        protected global::UserlockWebAdmin.Reports.UserControls.GenerateButton GenerateButton1;

        protected global::UserlockWebAdmin.Reports.UserControls.RasSessionStatisticsEvolutionReport RasSessionStatisticsEvolutionReport1;

        protected global::UserlockWebAdmin.Reports.UserControls.GenerateButton GenerateButton2;
    }
}
