using System.Windows;
using static NGSolutionGlobals.GlobalEnumerations;

namespace NGSolutionGlobals
{
    /// <summary>
    /// Registers a bubbling routed event, so the screens that contain the raising element can
    /// handle it.
    /// </summary>
    public class NGGlobalActionsRoutedEvents : UIElement
    {
        // Create a custom routed event by first registering a RoutingStrategy
        public static readonly RoutedEvent NGActionRoutedEvent =
            EventManager.RegisterRoutedEvent("NGActionRouted",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(NGGlobalActionsRoutedEvents));

        // Provide CLR accessors for the event
        public event RoutedEventHandler NGActionRouted
        {
            add { AddHandler(NGActionRoutedEvent, value); }
            remove { RemoveHandler(NGActionRoutedEvent, value); }
        }

    }
    /// <summary>
    /// This Class Holds the Custom Routed Event Arg
    /// </summary>
    public class NGGlobalActionsRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Says which global action is requested; DataObject and Flag carry whatever that action
        /// needs.
        /// </summary>
        public GlobalActions ConfigMenuAction;
        public object DataObject;
        public bool Flag;
    }
}
