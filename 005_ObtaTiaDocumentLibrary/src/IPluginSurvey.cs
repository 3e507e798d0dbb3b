/*
 * Starts a plugin survey identified by the given event key.
 */
namespace ObtaTia.DocumentLibrary
{
    public interface IPluginSurvey
    {
        void LaunchPluginSurvey(string eventKey);
    }
}
