/*
 * Maps a web-service DTO_Answer to the model Answer, copying its ID, name and action and starting
 * it unselected.
 */
using System;
using PLUGIN_SURVEY_WPF.WebService;

namespace PLUGIN_SURVEY_WPF.Model.Services
{
      class ServiceAnswer
      {
            public Classes.Answer BuildAnswer(DTO_Answer oAnswer)
            {
                  // A null DTO or an ID below 1 means there is no answer, so null is returned.
                  if(oAnswer == null || oAnswer.ID < 1) return null;

                  return new Classes.Answer
                  {
                        ID = oAnswer.ID,
                        Name = oAnswer.Name,
                        Action = oAnswer.Action,
                        IsSelected = false
                  };
            }
      }
}
