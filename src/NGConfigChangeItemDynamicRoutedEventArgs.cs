/*
 * Routed event data carrying a generic configuration action and a menu hash code.
 */
using System.Windows;
using static NGSolutionGlobals.GlobalEnumerations;

namespace NGSolutionGlobals
{
    public class NGConfigChangeItemDynamicRoutedEventArgs : RoutedEventArgs 
    {
        public ConfigurationGenericActions ChangeItem = ConfigurationGenericActions.NONE;
        /// <summary>
        /// Stays -1 until the raiser sets it.
        /// </summary>
        public int MenuHashCode = -1;
    }
}
