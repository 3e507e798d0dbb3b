/*
 * Holds one survey question with its description, whether an answer is required, its QuestionType
 * and the list of answer choices.
 */
using System;
using System.Collections.Generic;

namespace PLUGIN_SURVEY_WPF.Model.Classes
{
      class Question
      {
            #region PROPERTIES
            public string Name { get; set; }
            public string Description { get; set; }
            public bool RequiredAnswer { get; set; }
            public QuestionType Type { get; set; }
            public List<Answer> Answers { get; set; }
            #endregion
      }
}
