/*
 * Lists the kinds of question the model distinguishes.
 */
namespace PLUGIN_SURVEY_WPF.Model.Classes
{
    enum QuestionType {
        RADIO, CHECK, HELP, TEXT, DATE, SCORE
    }
}
