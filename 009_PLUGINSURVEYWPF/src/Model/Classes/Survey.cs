/*
 * Holds a launched survey: its server ID, first question and message.
 */
namespace PLUGIN_SURVEY_WPF.Model.Classes
{
      class Survey
      {
            #region PROPERTIES
            public int ID { get; set; }
            public Question FirstQuestion { get; set; }
            public Message Message { get; set; }
            #endregion
      }
}
