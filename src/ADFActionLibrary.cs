using System.Collections.Generic;

namespace NGSolutionGlobals
{
    /// <summary>
    /// The actions a profile offers. Several entries may share an ADFValue (for example the same
    /// action with other value lists), so a search can go on past a first match.
    /// </summary>
    public class ADFActionLibrary
    {
        private List<ADFAction> _ActionListUngrouped = new List<ADFAction>();

        public List<ADFAction> ActionListUngrouped
        {
            get { return _ActionListUngrouped; }
        }

        /// <summary>
        /// Index of the first entry at or after StartIndex with the action's ADFValue, else -1.
        /// </summary>
        public int GetIndexOf(ADFAction Action, int StartIndex)
        {
            for (int i = StartIndex; i < _ActionListUngrouped.Count; i++)
            {
                if (_ActionListUngrouped[i].ADFValue == Action.ADFValue)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
