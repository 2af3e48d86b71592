using System;
using System.Collections.Generic;
using System.IO; 
using System.Windows.Forms;
using System.Management;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Shapes;
using static NGSolutionGlobals.GlobalEnumerations;

namespace NGSolutionGlobals
{
    /// <summary>
    /// This class implements the common dialogs, which will be used across the modules.
    /// </summary>
    public static class NGCommonDialogs
    {
        /// <summary>
        /// Shows a Save dialog.
        /// </summary>
        /// <param name="path">
        /// File Path.
        /// </param>
        /// <param name="filename">
        /// File Name
        /// </param>
        /// <param name="ext">
        /// File Extension
        /// </param>
        /// <param name="filter">
        /// File filter
        /// </param>
        /// <param name="title">
        /// Dialog header text.
        /// </param>
        /// <param name="filterindex">Selected filter.</param>
        /// <returns>
        /// Selected file name with the complete path.
        /// </returns>
        private static string Save(string path, string filename, string ext, string filter, string title, int filterindex)
        {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.Title = title;
            // A remembered access path overrides the caller's path. Since _FileAccessPath is never
            // set here, path is always used.
            if (_FileAccessPath == string.Empty)
            {
                dlg.InitialDirectory = path;
            }
            else
            {
                dlg.InitialDirectory = _FileAccessPath;
            }
            
            dlg.FileName = filename;
            dlg.DefaultExt = ext;
            dlg.FilterIndex = filterindex;

            dlg.Filter = filter;
            if (dlg.ShowDialog() == true)
            {
                return dlg.FileName;
            }
            // Returns null when the user cancels.
            return null;
        }
        private static string SaveStagingFile(StagingStorageType type, string folderpath, string ext, string filter, string title, int filterindex, Window window)
        {
            string path = folderpath;
            // On major version 6 or later, USB targets use the custom folder picker; otherwise the
            // WinForms browser is used. The ext, filter and filterindex arguments are not used
            // here.
            if (Environment.OSVersion.Version.Major >= 6 && type == StagingStorageType.FLASH_DRIVE) // Check the OS Version whether it is vista or greater
            {
                if (path != null)
                {
                    OpenFolderDialog dlg = new OpenFolderDialog();
                    dlg.InitialFolder = path;
                    // The window must already be shown; if it has no presentation source, hWND is
                    // null and the Handle access throws.
                    HwndSource hWND = PresentationSource.FromVisual(window) as HwndSource;
                    System.Windows.Forms.IWin32Window win32 = new OpenFolderDialogWrapper(hWND.Handle);

                    if (dlg.ShowDialog(win32) == System.Windows.Forms.DialogResult.OK)
                    {
                        if (dlg.Folder != null)
                        {
                            return dlg.Folder;
                        }
                    }
                }
                else
                {
                    OpenFolderDialog dlg = new OpenFolderDialog();
                    dlg.InitialFolder = "";
                    HwndSource hWND = PresentationSource.FromVisual(window) as HwndSource;
                    System.Windows.Forms.IWin32Window win32 = new OpenFolderDialogWrapper(hWND.Handle);

                    if (dlg.ShowDialog(win32) == System.Windows.Forms.DialogResult.OK)
                    {
                        if (dlg.Folder != null)
                        {
                            return dlg.Folder;
                        }
                    }
                }
                
            }
            else
            {
                if (path != null)
                {
                    FolderBrowserDialog dlg = new FolderBrowserDialog();
                    dlg.SelectedPath = path;
                    dlg.Description = title;
                    // The root is My Computer so that removable drives can be browsed.
                    dlg.RootFolder = Environment.SpecialFolder.MyComputer;
                    dlg.ShowNewFolderButton = true;
                    DialogResult result = dlg.ShowDialog();
                    if (result.Equals(DialogResult.OK))
                    {
                        if (dlg.SelectedPath != null)
                        {
                             string usbpath= dlg.SelectedPath;
                             
                             DirectoryInfo folder = new DirectoryInfo(usbpath);
                            
                            return usbpath;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
                else
                {
                    FolderBrowserDialog dlg = new FolderBrowserDialog();
                    dlg.Description = title;
                    dlg.ShowNewFolderButton = false;
                    dlg.RootFolder = Environment.SpecialFolder.MyComputer;
                    dlg.ShowNewFolderButton = true;
                    DialogResult result = dlg.ShowDialog();
                    if (result.Equals(DialogResult.OK))
                    {
                        if (dlg.SelectedPath != null)
                        {
                            string usbpath = dlg.SelectedPath;
                            
                             DirectoryInfo folder = new DirectoryInfo(usbpath);
                            
                            return usbpath;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Shows a Save dialog for an image.
        /// </summary>
        /// <param name="path">
        /// File Path .
        /// </param>
        /// <param name="filename">
        /// File name
        /// </param>
        /// <param name="ext">
        /// File Extension
        /// </param>
        /// <param name="filter">
        /// File filter
        /// </param>
        /// <param name="filterindex">
        /// File filter index.
        /// </param>
        /// <returns>
        /// Selected file name with the complete path.
        /// </returns>
        public static string SaveImage(string path, string filename, string ext, string filter, int filterindex)
        {
            return Save(path,filename,ext,filter, "Save image", filterindex);
        }

        /// <summary>
        /// Shows a Save dialog for Report.
        /// </summary>
        /// <param name="path">
        /// File Path.
        /// </param>
        /// <param name="filename">
        /// File Name
        /// </param>
        /// <param name="ext">
        /// File Extension
        /// </param>
        /// <param name="filter">
        /// File filter
        /// </param>
        /// <returns>
        /// Selected file name with the complete path.
        /// </returns>
        public static string SaveReport(string path, string filename, string ext, string filter)
        {
            return Save(path, filename, ext, filter, "Save report",0);
        }

        /// <summary>
        /// Shows a Save dialog for staging configuration.
        /// </summary>
        /// <param name="type">
        /// Staging Storage Type.
        /// </param>
        /// <param name="pckname">
        /// Package Name.
        /// </param>
        /// <param name="folderpath">
        /// Folder Path name.
        /// </param>
        /// <param name="ext">
        /// File Extension
        /// </param>
        /// <param name="filter">
        /// File filter
        /// </param>
        /// <param name="window">
        /// Parent window.
        /// </param>
        /// <returns>
        /// Selected folder.
        /// </returns>
        public static string SaveStagingConfiguration(StagingStorageType type, string pckname, string folderpath, string ext, string filter, Window window)
        {
            // Only the title is built here; this method does not create the folder.
            string title = "A new folder \"Pritatro_Flash_Drive\" will be created in the selected location";
            return SaveStagingFile(type, folderpath, ext, filter, title, 0, window);
        }

        /// <summary>
        /// Shows a Save dialog for configuration.
        /// </summary>
        /// <param name="path">
        /// File Path.
        /// </param>
        /// <param name="filename">
        /// File Name
        /// </param>
        /// <param name="ext">
        /// File Extension
        /// </param>
        /// <param name="filter">
        /// File filter
        /// </param>
        /// <returns>
        /// Selected file name with the complete path.
        /// </returns>
        public static string SaveConfiguration(string path, string filename, string ext, string filter)
        {
            return Save(path, filename, ext, filter, "Save configuration", 0);
        }
        public static string SaveStatistics(string path, string filename, string ext, string filter)
        {
            return Save(path, filename, ext, filter, "Save statistics", 0);
        }
        public static string SaveStatisticsCSV(string path, string filename, string ext, string filter)
        {
            return Save(path, filename, ext, filter, "Export statistics", 0);
        }
        /// <summary>
        /// Shows a Save dialog for conModel List.
        /// </summary>
        /// <param name="path">
        /// File Path.
        /// </param>
        /// <param name="filename">
        /// File Name
        /// </param>
        /// <param name="ext">
        /// File Extension
        /// </param>
        /// <param name="filter">
        /// File filter
        /// </param>
        /// <returns>
        /// Selected file name with the complete path.
        /// </returns>
        public static string SaveModelList(string path, string filename, string ext, string filter)
        {
            return Save(path, filename, ext, filter, "Save supported model list",0);
        }

        /// <summary>
        /// Shows a Save As dialog for bconfiguration.
        /// </summary>
        /// <param name="path">
        /// File Path.
        /// </param>
        /// <param name="filename">
        /// File Name
        /// </param>
        /// <param name="ext">
        /// File Extension
        /// </param>
        /// <param name="filter">
        /// File filter
        /// </param>
        /// <returns>
        /// Selected file name with the complete path.
        /// </returns>
        public static string SaveConfigurationAs(string path, string filename, string ext, string filter)
        {
            return Save(path, filename, ext, filter, "Save configuration as",0);
        }

        /// <summary>
        /// Opens a configuration file.
        /// </summary>
        /// <param name="path">Default path.</param>
        /// <param name="filter">filter.</param>
        /// <param name="isMutliSelect">Is MultiSelect? Y/ N.</param>
        /// <returns>filenames.</returns>
        public static string[] OpenConfiguration(string path, string filter, bool isMutliSelect)
        {
            return ShowFileOpenDialog(path,filter,isMutliSelect,"Open configuration");
        }
        public static string[] OpenSMSPackage(string path, string filter, bool isMutliSelect)
        {
            return ShowFileOpenDialog(path, filter, isMutliSelect, "Open SMS package");
        }
        public static string SaveSMSPackage(string path, string filename, string ext, string filter)
        {
            return Save(path, filename, ext, filter, "Save SMS package", 0);
        }
        public static string[] ImportPlugIn(string path, string filter, bool isMutliSelect)
        {
            return ShowFileOpenDialog(path, filter, isMutliSelect, "Import plug-in");
        }
        public static string[] ImportRule(string path, string filter, bool isMutliSelect)
        {
            return ShowFileOpenDialog(path, filter, isMutliSelect, "Import rule");
        }

        public static string ExportRule(string path, string filename, string ext, string filter, bool library)
        {
            if (library)
                return Save(path, filename, ext, filter, "Export rule library", 0);
            else
                return Save(path, filename, ext, filter, "Export rule", 0);
        }

        public static string SaveTexFile(string path, string filename, string ext, string filter)
        {
            return Save(path, filename, ext, filter, "Save configuration",0);
        }

        public static string ImportConfig(StagingStorageType type,string path,bool isMutliSelect, string Message, Window window)
        {
            return ShowFolderOpenDialog(type, path,isMutliSelect,Message,window);
        }


        public static string[] OpenStatisticsConfiguration(string path, string filter, bool isMutliSelect)
        {
            return ShowFileOpenDialog(path, filter, isMutliSelect, "Select a statistics file to import");
        }

        #region Private Methods
        #region Generic File Functions
        /// <summary>
        /// Shows a folder browser dialog.
        /// </summary>
        /// <param name="type">
        /// Staging Storage type.
        /// </param>
        /// <param name="path">
        /// Default path.
        /// </param>
        /// <param name="isMutliSelect">
        /// Whether the dialog has MultiSelect.
        /// </param>
        /// <param name="title">
        /// Dialog Title.
        /// </param>
        /// <param name="window">
        /// Parent window.
        /// </param>
        /// <returns>
        /// Selected folder
        /// </returns>
        private static string ShowFolderOpenDialog(StagingStorageType type, string path, bool isMutliSelect, string title,Window window)
        {
            if (Environment.OSVersion.Version.Major >= 6 && type == StagingStorageType.FLASH_DRIVE)
            {
                if (path != null)
                {
                    // A bare drive such as "E:" gets a trailing backslash to become "E:\", the
                    // drive root, instead of the current folder on that drive.
                    if (path.Length == 2)
                        path += "\\";
                    OpenFolderDialog dlg = new OpenFolderDialog();
                    dlg.InitialFolder = path;
                    HwndSource hWND = PresentationSource.FromVisual(window) as HwndSource;
                    System.Windows.Forms.IWin32Window win32 = new OpenFolderDialogWrapper(hWND.Handle);

                    if (dlg.ShowDialog(win32) == System.Windows.Forms.DialogResult.OK)
                    {
                        if (dlg.Folder != null)
                        {
                            return dlg.Folder;
                        }
                    }
                }
                else
                {
                    OpenFolderDialog dlg = new OpenFolderDialog();
                    dlg.InitialFolder = "";
                    HwndSource hWND = PresentationSource.FromVisual(window) as HwndSource;
                    System.Windows.Forms.IWin32Window win32 = new OpenFolderDialogWrapper(hWND.Handle);

                    if (dlg.ShowDialog(win32) == System.Windows.Forms.DialogResult.OK)
                    {
                        if (dlg.Folder != null)
                        {
                            return dlg.Folder;
                        }
                    }
                }

            }
            else
            {
                if (path != null)
                {
                    if (path.Length==2)
                        path+="\\";
                    FolderBrowserDialog dlg = new FolderBrowserDialog();
                    dlg.RootFolder = Environment.SpecialFolder.MyComputer;
                    dlg.SelectedPath = path;
                    dlg.Description = title;
                    DialogResult result = dlg.ShowDialog();
                    if (result.Equals(DialogResult.OK))
                    {
                        if (dlg.SelectedPath != null)
                        {
                            string usbpath = dlg.SelectedPath;
                            
                            DirectoryInfo folder = new DirectoryInfo(usbpath);
                           
                            return usbpath;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
                else
                {
                    FolderBrowserDialog dlg = new FolderBrowserDialog();
                    dlg.Description = title;
                    dlg.ShowNewFolderButton = false;
                    dlg.RootFolder = Environment.SpecialFolder.MyComputer;
                    DialogResult result = dlg.ShowDialog();
                    if (result.Equals(DialogResult.OK))
                    {
                        if (dlg.SelectedPath != null)
                        {
                            string usbpath = dlg.SelectedPath;
                           
                            DirectoryInfo folder = new DirectoryInfo(usbpath);
                            
                            return usbpath;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Opens a file.
        /// </summary>
        /// <param name="path">Default path.</param>
        /// <param name="filter">filter.</param>
        /// <param name="isMutliSelect">Is MultiSelect? Y/ N.</param>
        /// <returns>filenames.</returns>
        private static string[] ShowFileOpenDialog(string path, string filter, bool isMutliSelect, string title)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Title = title;
            if (_FileAccessPath == string.Empty)
            {
                dlg.InitialDirectory = path;
            }
            else
            {
                dlg.InitialDirectory = _FileAccessPath;
            } 
            dlg.Filter = filter;
            dlg.Multiselect = isMutliSelect;
            if (dlg.ShowDialog() == true)
            {
                // FileNames holds every selected file, or a single item when Multiselect is off;
                // null means the user cancelled.
                return dlg.FileNames;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Follows USB disk, then partition, then logical disk, and returns drive captions such as
        /// "E:". Returns null on any WMI failure.
        /// </summary>
        public static string[] getLogicalUsbDisks()
        {
            try
            {
                ManagementObjectCollection drivecollection = new ManagementObjectSearcher("SELECT Caption, DeviceID FROM Win32_DiskDrive WHERE InterfaceType='USB'").Get();
                // One entry per volume, so a disk may give none or several.
                List<string> usbstring = new List<string>();
                foreach (ManagementObject obj in drivecollection)
                {
                    foreach (ManagementObject part in new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + obj["DeviceID"] + "'} WHERE AssocClass = Win32_DiskDriveToDiskPartition").Get())
                    {
                        foreach (ManagementObject logdisk in new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + part["DeviceID"] + "'} WHERE AssocClass = Win32_LogicalDiskToPartition").Get())
                        {
                            usbstring.Add(logdisk["CAPTION"].ToString());
                        }
                    }
                }
                return usbstring.ToArray(); 
            }
            catch (Exception)
            {
                return null;
            }
           
        }

        #endregion
        #endregion

        /// <summary>
        /// It starts as an empty string, and nothing shown here changes it.
        /// </summary>
        private static string _FileAccessPath = string.Empty; 
    }
}
