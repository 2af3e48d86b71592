using System.Windows;
using System.Windows.Media.Imaging;

namespace NGSolutionGlobals
{
    /// <summary>
    /// This Class Holds the Custom Routed Event Arg
    /// While binding the New Value of the control is passed as EventArg
    /// While Display Specific Controls of an Attribute Then the Control Name is helpful in identifying the Source 
    /// from which the command was fired.
    /// </summary>
    public class NGDynamicRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// -1 means no control hash was set.
        /// </summary>
        public int ControlHash = -1;
        public string UiControlName;
        public string UiControlType;
        public string NewValue;
        public string PreviousValue;
        /// <summary>
        /// When true, DependencyGroupName names the group of controls that depend on this value.
        /// </summary>
        public bool HasDependency;
        public string DependencyGroupName;
        public string ParamID;
        public object EnumeratedValue;
        /// <summary>
        /// An image sent along with the event, for controls that display one.
        /// </summary>
        public BitmapSource Picture;
    }
}
