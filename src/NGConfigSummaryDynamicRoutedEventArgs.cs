/*
 * Routed event data carrying a generic configuration action and a menu name, which are NONE and
 * empty by default.
 */
using System.Windows;
using static NGSolutionGlobals.GlobalEnumerations;

namespace NGSolutionGlobals
{
    public class NGConfigSummaryDynamicRoutedEventArgs : RoutedEventArgs
    {
        public ConfigurationGenericActions ChangeItem = ConfigurationGenericActions.NONE;
        public string MenuName = "";
    }
}
