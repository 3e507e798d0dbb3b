/*
 * Gives the list-answer views four sample options, set by name only, so they can be previewed in
 * the designer.
 */
using PLUGIN_SURVEY_WPF.Helpers;
using PLUGIN_SURVEY_WPF.Model.Classes;
using PLUGIN_SURVEY_WPF.ViewModel.Interface;
using System.Collections.Generic;

namespace PLUGIN_SURVEY_WPF.ViewModel.Design
{
    class DesignListAnswerViewModel : IListAnswerViewModel
    {
        public List<Answer> Answers
        {
            // Builds a new list on each read, so an IsSelected change made in the designer is lost
            // on the next read; the setter discards anything assigned.
            get 
            {
                return new List<Answer>()
                {
                    new Answer(){Name = "Grâce à votre site web"},
                    new Answer(){Name = "Grâce aux réseaux sociaux"},
                    new Answer(){Name = "J'ai aperçu votre logiciel sur un forum"},
                    new Answer(){Name = "Un ami m'a conseillé votre logiciel car il l'a déjà testé"}
                };
            }
            set { }
        }
    }
}
