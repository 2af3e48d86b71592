/*
 * Registers one bubbling routed event for this UIElement subclass and exposes it as a CLR event.
 * Its add and remove accessors go through AddHandler and RemoveHandler, so handlers attached here
 * also catch the event as it rises from descendant elements.
 */
using System.Windows;
using NGSolutionGlobals;
namespace NGDialogs
{
    //**************************************************************************
    // Summary:
    //   In this class, we use the RoutedEvent as a static member variable.
    public class NGFindScannerRoutedEvents : UIElement
    {
        public static readonly RoutedEvent NGFindScannerRoutedEvent = EventManager.RegisterRoutedEvent(
        name: "NGFindScannerRouted",
        routingStrategy: RoutingStrategy.Bubble,
        handlerType: typeof(RoutedEventHandler),
        ownerType: typeof(NGFindScannerRoutedEvents)
        );

        public event RoutedEventHandler NGFindScannerRouted
        {
            add { AddHandler(NGFindScannerRoutedEvent, value); }
            remove { RemoveHandler(NGFindScannerRoutedEvent, value); }
        }
    }
}
