/*
 * Holds option settings as plain get/set properties: quick launch, language-pack choices and a
 * list of network address entries. Each entry is an NGNetworkIP with a category label, a selected
 * flag, and start and end addresses stored as four bytes apiece. NGNetworkIP.SetIPs fills those
 * bytes from two address strings. No setter raises a notification, and the test-data method writes
 * fields directly.
 */
using System;
using System.Collections.Generic;

namespace NGSolutionGlobals
{
    //**************************************************************************
    // Summary:
    //   ecoStation Options.
    public class NGOptions
    {
        private bool _QuickLaunch = false;
        public bool QuickLaunch
        {
            get { return _QuickLaunch; }
            set { _QuickLaunch = value; }
        }

        private bool _WindowsLanguagePack = false;
        public bool WindowsLanguagePack
        {
            get { return _WindowsLanguagePack; }
            set { _WindowsLanguagePack = value; }
        }

        private bool _CustomLanguagePack = false;
        public bool CustomLanguagePack
        {
            get { return _CustomLanguagePack; }
            set { _CustomLanguagePack = value; }
        }

        /// <summary>
        /// The getter hands out the list by reference, so a caller's Add or Remove changes this
        /// object's list. The setter swaps in a whole new list and accepts null.
        /// </summary>
        private List<String> _CustomLanguagePackList = new List<String>();
        public List<String> CustomLanguagePackList
        {
            get { return _CustomLanguagePackList; }
            set { _CustomLanguagePackList = value; }
        }

        /// <summary>
        /// Index into CustomLanguagePackList. As a byte it stays within 0 to 255, and nothing here
        /// keeps it below the list's count.
        /// </summary>
        private byte _SelectedLanguagePackIndex = 0;
        public byte SelectedLanguagePackIndex
        {
            get { return _SelectedLanguagePackIndex; }
            set { _SelectedLanguagePackIndex = value; }
        }

        // IP Ranges and Subnets
        private List<NGNetworkIP> _NetworkIPList = new List<NGNetworkIP>();
        public List<NGNetworkIP> NetworkIPList
        {
            get { return _NetworkIPList; }
            set { _NetworkIPList = value; }
        }

        /// <summary>
        /// Writes fields directly rather than through the setters. Index 3 selects "LangPack 4",
        /// the fourth of the five names added.
        /// </summary>
        private void GenerateTestData()
        {
            _QuickLaunch = true;

            _WindowsLanguagePack = true;
            _CustomLanguagePack = false;
            _CustomLanguagePackList.Add("LangPack 1");
            _CustomLanguagePackList.Add("LangPack 2");
            _CustomLanguagePackList.Add("LangPack 3");
            _CustomLanguagePackList.Add("LangPack 4");
            _CustomLanguagePackList.Add("LangPack 5");
            _SelectedLanguagePackIndex = 3;

            NGNetworkIP ipRange = new NGNetworkIP();
            ipRange.Category = "IP Range";
            ipRange.IsSelected = true;
            ipRange.StartOctet1 = 1; ipRange.StartOctet2 = 2; ipRange.StartOctet3 = 3; ipRange.StartOctet4 = 4;
            ipRange.EndOctet1 = 11; ipRange.EndOctet2 = 12; ipRange.EndOctet3 = 13; ipRange.EndOctet4 = 14;
            _NetworkIPList.Add(ipRange);

            NGNetworkIP subnet = new NGNetworkIP();
            subnet.Category = "Subnet";
            subnet.IsSelected = false;
            subnet.StartOctet1 = 111; subnet.StartOctet2 = 112; subnet.StartOctet3 = 113; subnet.StartOctet4 = 114;
            subnet.EndOctet1 = 211; subnet.EndOctet2 = 212; subnet.EndOctet3 = 213; subnet.EndOctet4 = 214;
            _NetworkIPList.Add(subnet);
        }
    }

    //**************************************************************************
    // Summary:
    //   ecoStation IP Ranges and Subnets.
    public class NGNetworkIP
    {
        /// <summary>
        /// Free-text category label; the test data uses "IP Range" and "Subnet".
        /// </summary>
        private string _Category = "";
        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        private bool _IsSelected = false;
        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; }
        }

        private byte _StartOctet1 = 0;
        public byte StartOctet1
        {
            get { return _StartOctet1; }
            set { _StartOctet1 = value; }
        }

        private byte _StartOctet2 = 0;
        public byte StartOctet2
        {
            get { return _StartOctet2; }
            set { _StartOctet2 = value; }
        }

        private byte _StartOctet3 = 0;
        public byte StartOctet3
        {
            get { return _StartOctet3; }
            set { _StartOctet3 = value; }
        }

        private byte _StartOctet4 = 0;
        public byte StartOctet4
        {
            get { return _StartOctet4; }
            set { _StartOctet4 = value; }
        }

        private byte _EndOctet1 = 0;
        public byte EndOctet1
        {
            get { return _EndOctet1; }
            set { _EndOctet1 = value; }
        }

        private byte _EndOctet2 = 0;
        public byte EndOctet2
        {
            get { return _EndOctet2; }
            set { _EndOctet2 = value; }
        }

        private byte _EndOctet3 = 0;
        public byte EndOctet3
        {
            get { return _EndOctet3; }
            set { _EndOctet3 = value; }
        }

        private byte _EndOctet4 = 0;
        public byte EndOctet4
        {
            get { return _EndOctet4; }
            set { _EndOctet4 = value; }
        }

        /// <summary>
        /// Fills all eight octets from the address that each string holds, only when both strings
        /// hold one; otherwise the object is left unchanged and no error is raised.
        /// </summary>
        public void SetIPs(string FirstIPAddress, string SecondIPAddress)
        {
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"\b(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b");
            // Both strings must hold an address, or nothing is written. A null string makes
            // Regex.Match throw ArgumentNullException.
            if (r.Match(FirstIPAddress).Success && r.Match(SecondIPAddress).Success)
            {
                string[] arrFirstIPAddress = r.Match(FirstIPAddress).Value.Split(new char[] { '.' });
                StartOctet1 = Byte.Parse(arrFirstIPAddress[0]);
                StartOctet2 = Byte.Parse(arrFirstIPAddress[1]);
                StartOctet3 = Byte.Parse(arrFirstIPAddress[2]);
                StartOctet4 = Byte.Parse(arrFirstIPAddress[3]);

                string[] arrSecondIPAddress = r.Match(SecondIPAddress).Value.Split(new char[] { '.' });
                EndOctet1 = Byte.Parse(arrSecondIPAddress[0]);
                EndOctet2 = Byte.Parse(arrSecondIPAddress[1]);
                EndOctet3 = Byte.Parse(arrSecondIPAddress[2]);
                EndOctet4 = Byte.Parse(arrSecondIPAddress[3]);
            }
        }
    }
}
