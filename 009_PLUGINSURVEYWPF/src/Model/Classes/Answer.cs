/*
 * Holds one answer choice: its server ID, name, action text and whether the user picked it.
 */
using System;

namespace PLUGIN_SURVEY_WPF.Model.Classes
{
      class Answer
      {
            #region PROPERTIES
            public int ID { get; set; }
            public string Name { get; set; }
            public string Action { get; set; }
            public bool IsSelected { get; set; }
            #endregion
      }
}
