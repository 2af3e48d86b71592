/*
 * Holds one named statistics group with a fixed ID, name and description, plus three WPF
 * Visibility values that control whether the group is shown, resettable and warned about.
 */
using System;
using System.Windows;

namespace NGSolutionGlobals
{
    public class StatGroup
    {
        /// <summary>
        /// Set once by the constructor; only getters are exposed, so they cannot change afterwards.
        /// </summary>
        String id, name, descriptions;
        /// <summary>
        /// All three start Collapsed, so a new group stays hidden, with no reset control and no
        /// warning, until a caller sets them.
        /// </summary>
        Visibility isVisible = Visibility.Collapsed;
        Visibility isResettable = Visibility.Collapsed;
        Visibility showWarning = Visibility.Collapsed;

        public StatGroup(String ID, String Name, String Description)
        {
            id = ID;
            name = Name;
            descriptions = Description;
        }


        public String ID
        {
            get
            {
                return id;
            }
        }

        public String Name
        {
            get
            {
                return name;
            }
        }

        public String Description
        {
            get
            {
                return descriptions;
            }
        }

        public Visibility IsVisible
        {
            get
            {
                return isVisible;
            }
            set
            {
                isVisible = value;
            }
        }

        public Visibility IsResettable
        {
            get
            {
                return isResettable;
            }
            set
            {
                isResettable = value;
            }
        }

        public Visibility ShowWarning
        {
            get
            {
                return showWarning;
            }
            set
            {
                showWarning = value;
            }
        }

    }
}
