using System.Collections.Generic;

namespace NGSolutionGlobals
{
    /// <summary>
    /// LocaleDictionary is a static class. It cannot be instantiated.
    /// This holds locale language text and can be updated or get using the methods.
    /// This also holds font multiplier to update the font size to hold longer language texts.
    ///  </summary>
    public static class LocaleDictionary
    {
        /// <summary>
        /// Maps numeric text keys to translated strings; it is empty until SetLocaleDictionary
        /// succeeds.
        /// </summary>
        private static Dictionary<int, string> _LanguageDictionary;
        private static string _LanguageName;
        private static string _LanguageCode;
        private static float _FontMultiplier;
        private static bool _Enabled;

        ///<summary>
        ///LanguageName property which will be called by other classes
        ///</summary>
        public static string LanguageName
        {
            get 
            {
                return _LanguageName;
            }
        }
        ///<summary>
        ///LanguageCode property which will be called by other classes which holds culture code like en-US, de-DE etc
        ///</summary>
        public static string LanguageCode
        {
            get
            {
                return _LanguageCode;
            }
        }
        ///<summary> 
        ///FontMultiplier property which will be called by other classes
        /// </summary>
        public static float FontMultiplier
        {
            get
            {
                return _FontMultiplier;
            }
        }

        ///<summary> 
        ///Enabled property which tells whether a locale dictionary has been set
        /// </summary>
        public static bool Enabled
        {
            get
            {
                return _Enabled;
            }
        }

        ///<summary>
        ///Constructor to create default object for static class LocaleDictionary
        ///</summary>
        static LocaleDictionary()
        {
            _LanguageDictionary = new Dictionary<int,string>();
            _Enabled = false;
        }

        ///<summary>
        ///SetLocaleDictionary Method which updates the Language dictionary using the parameters, 
        ///LanguageDictionary which holds locale key value pairs, LanguageName long name which will be used in main application and help file title, 
        ///LanguageCode which will be used to select arrow , currency symbol etc.
        /// FontMultiplier is used to modify the font size and character spacing since different language lenght will vary
        ///</summary>
        public static void SetLocaleDictionary(Dictionary<int, string> LanguageDictionary, string LanguageName, string LanguageCode, float FontMultiplier)
        {
            // If any reference argument is null the whole call is ignored, leaving the previous
            // language and Enabled unchanged. The dictionary is stored by reference, not copied.
            if (LanguageDictionary != null && LanguageName != null && LanguageCode != null)
            {
                _LanguageDictionary = LanguageDictionary;
                _LanguageName = LanguageName;
                _LanguageCode = LanguageCode;
                _FontMultiplier = FontMultiplier;
                _Enabled = true;
            }
        }
        ///<summary>
        ///GetLocaleText Method is used to get the Locale dictionary specific text.
        ///</summary>
        public static string GetLocaleText(string CurrentText, int Key)
        {
            if (_Enabled == false)
            {
                return CurrentText;
            }
            if (_LanguageDictionary.ContainsKey(Key))
            {
                return _LanguageDictionary[Key];
            }
            return CurrentText;
        }
    } 
}
