using System.Collections.Generic;

namespace NGSolutionGlobals
{
    /// <summary>
    /// A group of key codes a KEYCODE action can send, each with its name.
    /// </summary>
    public class ADFKeyCodeGroup
    {
        private Dictionary<int, string> _KeyCodes = new Dictionary<int, string>();

        public Dictionary<int, string> KeyCodes
        {
            get { return _KeyCodes; }
        }
    }
}
