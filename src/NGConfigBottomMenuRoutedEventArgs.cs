/*
 * Routed event data telling which configuration bottom-menu button was used; it is DONE unless the
 * raiser sets it.
 */
using System.Windows;
using static NGSolutionGlobals.GlobalEnumerations;

namespace NGSolutionGlobals
{
    public class NGConfigBottomMenuRoutedEventArgs : RoutedEventArgs
    {
        public ConfigurationBottomMenu ConfigButtonAction = ConfigurationBottomMenu.DONE;
    }
}
