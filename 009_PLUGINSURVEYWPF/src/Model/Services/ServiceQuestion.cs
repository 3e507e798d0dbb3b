/*
 * GetNextQuestion asks the web service for the question that follows a given answer. BuildQuestion
 * maps a DTO_Question and its answers to the model Question.
 */
using System;
using System.Collections.Generic;
using PLUGIN_SURVEY_WPF.WebService;

namespace PLUGIN_SURVEY_WPF.Model.Services
{
      class ServiceQuestion
      {
            public Classes.Question GetNextQuestion(string software, int idSurvey, int idAnswer)
            {
                  ServiceWeb oWeb = new ServiceWeb(software);
                  // A failed call yields a null DTO from ServiceWeb, which BuildQuestion turns
                  // into null, so the caller sees null for both a failed call and an invalid
                  // question.
                  return BuildQuestion(oWeb.GetNextQuestion(idSurvey, idAnswer));
            }

            public Classes.Question BuildQuestion(DTO_Question oQuestion)
            {
                  if(oQuestion == null || oQuestion.ID < 1) return null;

                  Classes.Question oNewQuestion = new Classes.Question();
                  oNewQuestion.Answers = new List<Classes.Answer>();

                  oNewQuestion.Name = oQuestion.Name;
                  oNewQuestion.Description = oQuestion.Description;
                  oNewQuestion.RequiredAnswer = oQuestion.RequiredAnswer;
                  // Enum.Parse is case-sensitive and throws for a Type string that names no
                  // QuestionType member; nothing here catches that exception.
                  oNewQuestion.Type = (Classes.QuestionType) Enum.Parse(typeof(Classes.QuestionType), oQuestion.Type);

                  ServiceAnswer oSrvAnswer = new ServiceAnswer();
                  // Answers must be non-null. Any answer with an ID below 1 is added as a null
                  // entry, which keeps list positions matching the DTO.
                  foreach(DTO_Answer oAnswer in oQuestion.Answers)
                  {
                        oNewQuestion.Answers.Add(oSrvAnswer.BuildAnswer(oAnswer));
                  }

                  return oNewQuestion;
            }
      }
}
