/*
 * Adapts a raw window handle to IWin32Window, the owner type WinForms dialogs accept, and returns
 * the handle unchanged.
 */
using System;
using System.Windows.Forms;

namespace NGSolutionGlobals
{
    public class OpenFolderDialogWrapper : IWin32Window
    {
        public OpenFolderDialogWrapper(IntPtr handle)
        {
            _handle = handle;
        }
        private IntPtr _handle;
        IntPtr IWin32Window.Handle
        {
            get { return _handle; }
        }
    }
}
