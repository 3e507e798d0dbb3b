/*
 * Holds the inputs for launching a survey. ServiceConditions copies these fields into
 * DTO_Conditions and adds a state flag; the software name also picks the endpoint.
 */
using PLUGIN_SURVEY_WPF.WebService;

namespace PLUGIN_SURVEY_WPF.Model.Classes
{
      class Conditions
      {
            #region PROPERTIES
            public string customerHash { get; set; }
            public string eventKey { get; set; }
            public string language { get; set; }
            public string software { get; set; }
            public string version { get; set; }
            public enutargetSurvey target { get; set; }
            #endregion
      }
}
