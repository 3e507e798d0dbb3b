/*
 * Starts a survey through the web service and maps the returned DTO_Survey, with its first
 * question and message, to the model Survey. It also forwards the AskAnonymousResponses query for
 * a customer hash.
 */
using PLUGIN_SURVEY_WPF.Helpers;
using PLUGIN_SURVEY_WPF.WebService;

namespace PLUGIN_SURVEY_WPF.Model.Services
{
      class ServiceSurvey
      {
            public Classes.Survey Launch(Classes.Conditions conditions)
            {
                  // conditions must be non-null, because its software name is read to pick the
                  // endpoint before any check.
                  ServiceWeb oWeb = new ServiceWeb(conditions.software);
                  return BuildSurvey(oWeb.LaunchSurvey(conditions));
            }

            public Classes.Survey BuildSurvey(DTO_Survey oSurvey)
            {
                  // A null DTO or an ID below 1 gives null. FirstQuestion and Message may each be
                  // null when their own DTOs are invalid.
                  if(oSurvey == null || oSurvey.ID < 1) return null;

                  return new Classes.Survey
                  {
                        ID = oSurvey.ID,
                        FirstQuestion = new ServiceQuestion().BuildQuestion(oSurvey.FirstQuestion),
                        Message = new ServiceMessage().BuildMessage(oSurvey.Message)
                  };
            }

            public bool AskAnonymousResponses(string software, string customerHash)
            {
                  ServiceWeb oWeb = new ServiceWeb(software);
                  return oWeb.AskAnonymousResponses(customerHash);
            }
      }
}
