/*
 * Routed event data carrying one generic configuration action; it is NONE unless the raiser sets
 * it.
 */
using System.Windows;
using static NGSolutionGlobals.GlobalEnumerations;

namespace NGSolutionGlobals
{
    public class NGConfigChangeItemRoutedEventArgs : RoutedEventArgs
    {
        public ConfigurationGenericActions ChangeItem = ConfigurationGenericActions.NONE;
    }
}
