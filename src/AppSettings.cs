/*
 * Settings class with only an empty constructor and no state.
 */
namespace NGSolutionGlobals
{
    public class AppSettings
    {
        public AppSettings()
        {
        }
    }
}
