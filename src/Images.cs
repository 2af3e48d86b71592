using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using static NGSolutionGlobals.GlobalEnumerations;

namespace NGSolutionGlobals
{
    /// <summary>
    /// Image Store Class which holds the images resource.
    /// This is a static class. It cannot be instantiated. 
    /// This class has the following methods:
    /// 1. RefreshImageDictionary to load the images from the plug-in and image folders.
    /// 2. GetImage to get the specific image through its type and key.
    /// 3. FindImage to check whether an image with the given key exists.
    /// </summary>
    public static class Images
    {
        #region LocalVariables
        /// <summary>
        /// Maps each image type to its own key-to-image table; the static constructor creates
        /// SCANNER, PARAMETER, GROUP and BARCODE, and GetImage answers any other type from them.
        /// </summary>
        private static Dictionary<NGImageType, Dictionary<string, BitmapImage>> _ImageLibrary = new Dictionary<NGImageType, Dictionary<string, BitmapImage>>();

        private static string PluginPath = "";
        private static string ImagePath = "";


        #endregion

        #region PublicMethods

        ///<summary>
        ///Load the default scanner, scale, cable and barcode images from the embedded resources,
        ///then set up the final image library.
        ///</summary>
        static Images()
        {
            _ImageLibrary.Add(NGImageType.SCANNER, new Dictionary<string, BitmapImage>());
            _ImageLibrary.Add(NGImageType.PARAMETER, new Dictionary<string, BitmapImage>());
            _ImageLibrary.Add(NGImageType.GROUP, new Dictionary<string, BitmapImage>());
            _ImageLibrary.Add(NGImageType.BARCODE, new Dictionary<string, BitmapImage>());
            BitmapImage bitmapImage = new BitmapImage();
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // Resource names are the assembly name plus the file name, so the resource file names
            // must match these strings exactly, spelling included.
            using (Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".GenericScannner.png"))
            {
                try
                {
                    bitmapImage.BeginInit();
                    // OnLoad decodes the whole stream on EndInit, before the using block disposes
                    // it.
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.StreamSource = stream;
                    bitmapImage.EndInit();
                    // GetImage falls back to the "GENERIC" scanner picture, so this key must
                    // always be present.
                    _ImageLibrary[NGImageType.SCANNER].Add("GENERIC", bitmapImage); 
                }
                catch (Exception ex)
                {
                    throw new Exception("Error retrieving from Resources.\r\n" + ex.ToString());
                }
            }
            using (Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".GenericScale.png"))
            {
                try
                {                   
                    bitmapImage = new BitmapImage();                   
                    bitmapImage.BeginInit();
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.StreamSource = stream;
                    bitmapImage.EndInit();
                    // Scale pictures share the SCANNER table under "GENERIC_SCALE", which is where
                    // GetImage looks for SCALE requests.
                    _ImageLibrary[NGImageType.SCANNER].Add("GENERIC_SCALE", bitmapImage);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error retrieving from Resources.\r\n" + ex.ToString());
                }
            }
            using (Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".GenericCable.png"))
            {
                try
                {
                    bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.StreamSource = stream;
                    bitmapImage.EndInit();
                    // The cable fallback lives in the GROUP table under "GENERIC", the same key
                    // name as the scanner fallback but in a different table.
                    _ImageLibrary[NGImageType.GROUP].Add("GENERIC", bitmapImage); 
                }
                catch (Exception ex)
                {
                    throw new Exception("Error retrieving from Resources.\r\n" + ex.ToString());
                }
            }
            using (Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".SPCI.png"))
            {
                try
                {
                    bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.StreamSource = stream;
                    bitmapImage.EndInit();
                    // "SPCI" is the barcode fallback that GetImage returns for unknown barcode
                    // keys.
                    _ImageLibrary[NGImageType.BARCODE].Add("SPCI", bitmapImage); 
                }
                catch (Exception ex)
                {
                    throw new Exception("Error retrieving from Resources.\r\n" + ex.ToString());
                }
            }
            try
            {
                // The plug-in folder is under common application data; an OEM build takes its
                // folder name from the vendor text, otherwise "123Scan2" is used.
                PluginPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + (NGVendor.VendorInfo.IsOEM ? NGVendor.VendorInfo.GetText("folder-name") : "123Scan2") + "\\Plug-ins";
            }
            catch(Exception)
            {
                // If building the path throws, plug-ins are looked for next to the executable
                // instead.
                PluginPath = Application.StartupPath + "\\Plug-ins";
            }
            ImagePath = Application.StartupPath + "\\Images";
            // Runs only after both paths are set, because RefreshImageDictionary reads them.
            RefreshImageDictionary();
        }

        /// <summary>
        /// Adds images from disk without replacing keys that are already loaded, so calling it
        /// again only picks up new keys. The plug-in tree is read as
        /// Plug-ins\vendor\scanner\version\*.png.
        /// </summary>
        public static void RefreshImageDictionary()
        {
            string key;
            BitmapImage img;
            if (Directory.Exists(PluginPath))
            {
                for (int i = 0, mLen = Directory.GetDirectories(PluginPath).Length; i < mLen; ++i)
                {
                    var vendor = Directory.GetDirectories(PluginPath)[i];
                    for (int j = 0, mLen1 = Directory.GetDirectories(vendor).Length; j < mLen1; ++j)
                    {
                        var scanner = Directory.GetDirectories(vendor)[j];
                        // Versions are sorted in descending order, so the highest version folder
                        // wins each key. Numeric names are compared as numbers, so "10" comes
                        // before "9".
                        foreach (var version in Directory.GetDirectories(scanner)
                            .OrderByDescending(s => { int number; return int.TryParse(Path.GetFileName(s), out number) ? number : -1; })
                            .ThenByDescending( s => s).ToArray())
                        {
                            foreach (string file in Directory.GetFiles(version, "*.png"))
                            {
                                FileInfo fi = new FileInfo(file);
                                // The key is the file name without its four-character ".png"
                                // extension, in upper case. For example, "ds4308.png" becomes
                                // "DS4308".
                                key = fi.Name.Substring(0, fi.Name.Length - 4).ToUpper();
                                if (!_ImageLibrary[NGImageType.SCANNER].ContainsKey(key))
                                {
                                    img = new BitmapImage();
                                    img.BeginInit();
                                    // OnLoad reads the whole file during EndInit, so the file is
                                    // not kept open and the plug-in folder can later be changed or
                                    // deleted.
                                    img.CacheOption = BitmapCacheOption.OnLoad;
                                    img.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                                    img.UriSource = new Uri(file, UriKind.Absolute);
                                    img.EndInit();
                                    _ImageLibrary[NGImageType.SCANNER].Add(key, img);
                                }              
                                // Each scanner folder name, such as "DS4308" under a vendor
                                // folder, is also stored as a key that maps to its first png.
                                key = scanner.Substring(vendor.Length + 1);
                                if (_ImageLibrary[NGImageType.SCANNER].ContainsKey(key))
                                {
                                    // Once the folder key exists, only the file-name keys of the
                                    // remaining pngs are added.
                                    continue;
                                } 
                                           
                                img = new BitmapImage();
                                img.BeginInit();
                                img.CacheOption = BitmapCacheOption.OnLoad;
                                img.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                                img.UriSource = new Uri(file, UriKind.Absolute);
                                img.EndInit();
                                _ImageLibrary[NGImageType.SCANNER].Add(key, img);
                            }
                        }
                    }
                }
            }
            string localImagepath = ImagePath + "\\Cables";
            if (Directory.Exists(localImagepath))
            {
                foreach (string file in Directory.GetFiles(localImagepath, "*.png"))
                {
                    FileInfo fi = new FileInfo(file);
                    key = fi.Name.Substring(0, fi.Name.Length - 4).ToUpper();
                    // A cable file whose key already exists is skipped; the files after it are
                    // still loaded.
                    if (_ImageLibrary[NGImageType.GROUP].ContainsKey(key))
                    {
                        continue;
                    }
                    img = new BitmapImage();
                    img.BeginInit();
                    img.CacheOption = BitmapCacheOption.OnLoad;
                    img.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    img.UriSource = new Uri(file, UriKind.Absolute);
                    img.EndInit();
                    _ImageLibrary[NGImageType.GROUP].Add(key, img);
                }
            }

            string localBarcodeimagepath = ImagePath + "\\Barcodes";
            if (Directory.Exists(localBarcodeimagepath))
            {
                foreach (string file in Directory.GetFiles(localBarcodeimagepath, "*.png"))
                {
                    FileInfo fi = new FileInfo(file);
                    key = fi.Name.Substring(0, fi.Name.Length - 4).ToUpper();
                    // A barcode file whose key already exists is skipped; the files after it are
                    // still loaded.
                    if (_ImageLibrary[NGImageType.BARCODE].ContainsKey(key))
                    {
                        continue;
                    }
                    img = new BitmapImage();
                    img.BeginInit();
                    img.CacheOption = BitmapCacheOption.OnLoad;
                    img.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    img.UriSource = new Uri(file, UriKind.Absolute);
                    img.EndInit();
                    _ImageLibrary[NGImageType.BARCODE].Add(key, img);
                }
            }
        }
       


        /// <summary>
        /// Method to get an image from the image library.
        /// </summary>
        /// <param name="ImageType">
        /// Type of the image to be returned.
        /// </param>
        /// <param name="Key">
        /// Name of the image; a generic image is returned if it is not found.
        /// </param>
        /// <returns>The requested image.</returns>
        public static BitmapSource GetImage(NGImageType ImageType, string Key)
        {
            // Keys are matched in upper case, so lookups ignore case. A null Key throws here;
            // FindImage checks for null but this method does not.
            switch(ImageType)
            {
                case NGImageType.SCANNER :
                    {
                        if (_ImageLibrary[NGImageType.SCANNER].ContainsKey(Key.ToUpper()))
                        {
                            return _ImageLibrary[NGImageType.SCANNER][Key.ToUpper()];
                        }
                        else
                        {
                            // A key not found as given is tried again with "-S" appended before
                            // falling back to the generic scanner.
                            if (_ImageLibrary[NGImageType.SCANNER].ContainsKey(Key.ToUpper() + "-S"))
                            {
                                return _ImageLibrary[NGImageType.SCANNER][Key.ToUpper() + "-S"];
                            }

                            return _ImageLibrary[NGImageType.SCANNER]["GENERIC"];
                        }
                    }
                case NGImageType.PARAMETER:
                    {
                        if (_ImageLibrary[NGImageType.PARAMETER].ContainsKey(Key.ToUpper()))
                        {
                            return _ImageLibrary[NGImageType.PARAMETER][Key.ToUpper()];
                        }
                        else
                            return _ImageLibrary[NGImageType.SCANNER]["GENERIC"];
                    }
                case NGImageType.GROUP:
                    {
                        if (_ImageLibrary[NGImageType.GROUP].ContainsKey(Key.ToUpper()))
                        {
                            return _ImageLibrary[NGImageType.GROUP][Key.ToUpper()];
                        }
                        else
                            return _ImageLibrary[NGImageType.GROUP]["GENERIC"];
                    }
                case NGImageType.BARCODE:
                    {
                        if (_ImageLibrary[NGImageType.BARCODE].ContainsKey(Key.ToUpper()))
                        {
                            return _ImageLibrary[NGImageType.BARCODE][Key.ToUpper()];
                        }
                        else
                            return _ImageLibrary[NGImageType.BARCODE]["SPCI"];
                    }
                case NGImageType.SCALE:
                    {
                       return _ImageLibrary[NGImageType.SCANNER]["GENERIC_SCALE"];
                    }
                // Any other image type gets the generic cable picture.
                default :
                    {
                        return _ImageLibrary[NGImageType.GROUP]["GENERIC"];
                    }
            }
        }


        /// <summary>
        /// Method to check whether the an image with specified name exists.
        /// </summary>
        /// <param name="ImageType">
        /// Type of the image to be checked.
        /// </param>
        /// <param name="Key">
        /// name of the image to be checked if it exists.
        /// </param>
        /// <returns>true if the image exists, false otherwise.</returns>
        public static bool FindImage(NGImageType ImageType,string Key)
        {
            if (Key == null)
                return false;
            // Any type other than SCANNER, PARAMETER, GROUP or BARCODE has no table, so it holds
            // no image.
            return _ImageLibrary.ContainsKey(ImageType) && _ImageLibrary[ImageType].ContainsKey( Key.ToUpper());
        }

        #endregion
    }
}
