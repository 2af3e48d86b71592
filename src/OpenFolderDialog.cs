using System.Windows.Forms;

namespace NGSolutionGlobals
{
    /// <summary>
    /// Folder picker used by NGCommonDialogs for flash-drive folders: starts at InitialFolder and,
    /// on OK, holds the chosen path in Folder.
    /// </summary>
    public class OpenFolderDialog
    {
        private string _InitialFolder = "";
        private string _Folder;

        public string InitialFolder
        {
            get { return _InitialFolder; }
            set { _InitialFolder = value; }
        }

        /// <summary>
        /// Null until the user confirms a folder.
        /// </summary>
        public string Folder
        {
            get { return _Folder; }
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.SelectedPath = _InitialFolder;
                dlg.ShowNewFolderButton = true;
                DialogResult result = dlg.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    _Folder = dlg.SelectedPath;
                }
                return result;
            }
        }
    }
}
