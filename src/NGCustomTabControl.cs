/*
 * A TabControl subclass that adds no behaviour of its own.
 */
using System.Windows.Controls;
using System.Windows;

namespace NGSolutionGlobals
{
    public class NGCustomTabControl : TabControl
    {
        public NGCustomTabControl()
        {
        }
    }
}
