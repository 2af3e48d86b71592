/*
 * Holds one ADFAction in a plain read-write property that does no checking or copying.
 */
namespace NGSolutionGlobals
{
    public class NGClipBoard
    {
        public NGClipBoard()
        {
        }

        /// <summary>
        /// Keeps its default value until a caller first sets it.
        /// </summary>
        private ADFAction _DataFormattingAction;
        public ADFAction DataFormattingAction
        {
            get
            {
                return _DataFormattingAction;
            }
            set
            {
                _DataFormattingAction = value;
            }
        }
    }
}
