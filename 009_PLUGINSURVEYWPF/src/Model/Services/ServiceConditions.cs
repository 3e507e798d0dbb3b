/*
 * Turns model Conditions into the DTO_Conditions that the survey web service receives, adding a
 * state flag read from the current user's registry.
 */
using PLUGIN_SURVEY_WPF.WebService;
using PLUGIN_SURVEY_WPF.Helpers;

namespace PLUGIN_SURVEY_WPF.Model.Services
{
      class ServiceConditions
      {
            /// <summary>
            /// Formatted with the software name, which replaces {0}, to give a per-software subkey
            /// path.
            /// </summary>
            public const string REGISTRY_KEY_TEST_PATH = @"Software\ObtaTia\{0}\";
            public const string REGISTRY_KEY_TEST = "SurveyTesting";

            public DTO_Conditions TransfertConditions(Classes.Conditions conditions)
            {
                  RegistryHelper oReg = new RegistryHelper();

                  string sRegValue = string.Empty;
                  // State defaults to 1. It becomes 2 only when the SurveyTesting value under the
                  // software's subkey equals "true" ignoring case, so "TRUE" gives 2, while "yes"
                  // or a missing value gives 1.
                  int iState = 1;

                  // Null conditions give null, which ServiceWeb.LaunchSurvey then passes to the
                  // web service as is.
                  if(conditions == null) return null;

                  sRegValue = oReg.ReadRegistry(string.Format(REGISTRY_KEY_TEST_PATH, conditions.software), REGISTRY_KEY_TEST);
                  if(!string.IsNullOrWhiteSpace(sRegValue) && string.Compare(sRegValue, "true", true) == 0)
                  {
                        iState = 2;
                  }

                  return new DTO_Conditions
                  {
                        customerHash = conditions.customerHash,
                        eventKey = conditions.eventKey,
                        language = conditions.language,
                        software = conditions.software,
                        version = conditions.version,
                        state = iState,
                        target = conditions.target
                  };
            }
      }
}
