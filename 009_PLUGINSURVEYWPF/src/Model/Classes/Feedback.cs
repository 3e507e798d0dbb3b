/*
 * Holds one user response for sending: the survey and answer IDs, customer identifiers and any
 * free-text answer.
 */
namespace PLUGIN_SURVEY_WPF.Model.Classes
{
      class Feedback
      {
            #region PROPERTIES
            public int IDSurvey { get; set; }
            public int IDAnswer { get; set; }
            public string CustomerHash { get; set; }
            public string CustomerKey { get; set; }
            public string CustomerAnswer { get; set; }
            #endregion
      }
}
