/*
 * Sends one feedback record to the web service for the given software. A null feedback is ignored,
 * and ServiceWeb swallows send errors, so the caller gets no result either way.
 */
using PLUGIN_SURVEY_WPF.WebService;

namespace PLUGIN_SURVEY_WPF.Model.Services
{
      class ServiceFeedback
      {
            public void SendFeedback(string software, Classes.Feedback feedback)
            {
                  if(feedback == null) return;

                  // Each call builds a new client, whose endpoint comes from the software's
                  // registry settings.
                  ServiceWeb oWeb = new ServiceWeb(software);
                  oWeb.SendFeedback(new DTO_Feedback
                  {
                        IDSurvey = feedback.IDSurvey,
                        IDAnswer = feedback.IDAnswer,
                        CustomerHash = feedback.CustomerHash,
                        CustomerKey = feedback.CustomerKey,
                        CustomerAnswer = feedback.CustomerAnswer
                  });


            }
      }
}
