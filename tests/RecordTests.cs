/*
 * Checks several small record types. It covers locale text lookup through a static dictionary, an
 * IP range whose two ends update together, and report item lists split into text and image
 * entries. It also covers file entries formatted for display, scan data turned into barcode text,
 * and scanner records copied by Clone. LocaleDictionary holds static state for the whole process,
 * so its settings carry over to any later test that reads localised text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using NGSolutionGlobals;
using Xunit;

namespace NGSolutionGlobals.Tests
{
    public class RecordTests
    {
        [Fact]
        public void LocaleTextComesFromTheDictionaryOnceItIsSet()
        {
            Parameter parameter = new Parameter();
            parameter.Title = "Beeper";
            // Until a dictionary is set, Title returns the assigned text even though a text ID is
            // present.
            parameter.TitleTextID = 900001;
            Assert.Equal("Beeper", parameter.Title);
            // A null dictionary leaves lookup disabled, so the title is unchanged.
            LocaleDictionary.SetLocaleDictionary(null, "Deutsch", "de-DE", 1.2f);
            Assert.False(LocaleDictionary.Enabled);
            Assert.Equal("Beeper", parameter.Title);

            LocaleDictionary.SetLocaleDictionary(new Dictionary<int, string> { { 900001, "Piepser" } }, "Deutsch", "de-DE", 1.2f);
            // Once a dictionary is set, the title is looked up by its text ID.
            Assert.Equal("Piepser", parameter.Title);
            // An ID that is not in the dictionary returns the fallback text passed in.
            Assert.Equal("Other", LocaleDictionary.GetLocaleText("Other", 900002));
            LocaleDictionary.SetLocaleDictionary(new Dictionary<int, string>(), null, "fr-FR", 1f);
            // A later call with an empty dictionary and a null language name leaves the earlier
            // entries and language name in effect.
            Assert.Equal(("Piepser", "Deutsch"), (parameter.Title, LocaleDictionary.LanguageName));
        }

        [Fact]
        public void IPRangeTakesBothAddressesOrNeither()
        {
            NGNetworkIP range = new NGNetworkIP();
            // Each address is split into four bytes, the start address first and then the end.
            range.SetIPs("10.0.1.2", "192.168.255.254");
            Assert.Equal(new byte[] { 10, 0, 1, 2, 192, 168, 255, 254 },
                new[] { range.StartOctet1, range.StartOctet2, range.StartOctet3, range.StartOctet4, range.EndOctet1, range.EndOctet2, range.EndOctet3, range.EndOctet4 });

            // An address with a prefix suffix does not parse, so neither end changes and the start
            // octet stays 2.
            range.SetIPs("10.0.1.2/24", "192.168.255.254");
            Assert.Equal(2, range.StartOctet4);
            range.SetIPs("10.0.0.300", "10.0.0.1");
            range.SetIPs("10.0.0.1", "10.0.0");
            // An octet above 255 and a three-part address are rejected in the same way, as a pair:
            // both ends keep their earlier values.
            Assert.Equal((10, 2, 254), (range.StartOctet1, range.StartOctet4, range.EndOctet4));
        }

        static DataViewInfo Item(int itemType)
        {
            DataViewInfo item = new DataViewInfo();
            item.ItemType = itemType;
            // Each item gets its own Guid, which DeleteImageItem uses to find it.
            item.ImageGuid = Guid.NewGuid();
            return item;
        }

        [Fact]
        public void ReportKeepsItsTextOrItsImageItems()
        {
            ReportConfigData report = new ReportConfigData();
            DataViewInfo text = Item(DataViewInfo.DV_TEXT_DATA_TYPE), first = Item(DataViewInfo.DV_IMAGE_DATA_TYPE), second = Item(DataViewInfo.DV_IMAGE_DATA_TYPE);
            report.DataViewScanItem.AddRange(new[] { first, text, second });

            // The text item survives even though its Guid matches, because only image items are
            // deleted.
            report.DeleteImageItem(text.ImageGuid);
            report.DeleteImageItem(second.ImageGuid);
            Assert.Equal(new[] { first, text }, report.DataViewScanItem);
            report.DataViewScanItem.Add(second);
            // ClearScanItems removes only the text entries and keeps the image entries in order.
            report.ClearScanItems();
            Assert.Equal(new[] { first, second }, report.DataViewScanItem);
            report.DataViewScanItem.Add(text);
            // ClearImageScanItems does the reverse and keeps only the text entry.
            report.ClearImageScanItems();
            Assert.Equal(new[] { text }, report.DataViewScanItem);
        }

        [Fact]
        public void FileEntriesShortenLongNamesAndLabelTheirType()
        {
            string path = Path.GetTempFileName();
            try
            {
                // This name, 36 characters plus the extension, is longer than the display limit,
                // and no file exists at that path.
                string longName = Path.Combine(Path.GetDirectoryName(path), new string('a', 36) + ".scncfg");
                FileItem item = new FileItem(GlobalEnumerations.FileTypes.CONFIG, "Shop", "7", longName, "DS1", new DateTime(2024, 3, 5));
                // The display form keeps the first 32 characters, drops the extension and appends
                // "...".
                Assert.Equal(new string('a', 32) + "...", item.FilenameFormatted);
                // The version is padded to three digits (7 gives 007). The date shows as day,
                // abbreviated month name and four-digit year.
                Assert.Equal(("Config File", "007", "05-Mar-2024"), (item.FileType, item.Version, item.ModifiedDateDisplay));
                Assert.False(item.FileExist());
                FileItem existing = new FileItem(GlobalEnumerations.FileTypes.PLUGIN, null, "", path, null, DateTime.MinValue);
                // A short name is shown in full and the PLUGIN label is the enum name. An empty
                // version stays empty, and DateTime.MinValue displays as an empty string.
                Assert.Equal((Path.GetFileName(path), "PLUGIN", "", ""), (existing.FilenameFormatted, existing.FileType, existing.Version, existing.ModifiedDateDisplay));
                Assert.True(existing.FileExist());
                // A default-constructed item has an empty type label.
                Assert.Equal("", new FileItem().FileType);

                Assert.Equal(Path.GetFileName(path), new ScannerFileItem(path, GlobalEnumerations.FileTypes.CONFIG, null, "DS1", "S1").Filename);
                ScannerFileItem missing = new ScannerFileItem(longName, GlobalEnumerations.FileTypes.CONFIG, null, "DS1", "S1");
                // For a file that does not exist, both names are left empty rather than taken from
                // the path.
                Assert.Equal(("", ""), (missing.Filename, missing.FilenameWithoutExtension));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ScannedCodePointsBecomeTheBarcodeText()
        {
            ScanData scan = new ScanData(new DateTime(2024, 3, 5, 14, 5, 9), "UPC-A", "USB", 3, new[] { 72, 105, 0x10021 });
            // 72 and 105 give "Hi". 0x10021 gives "!", the character for its low 16 bits, 0x21.
            // The length comes back as text, and the afternoon hour shows on a twelve-hour clock
            // with no AM/PM marker.
            Assert.Equal(("Hi!", "3", "02:05:09"), (scan.BarCodeText, scan.BarCodeLength, scan.TimeStamp));
        }

        [Fact]
        public void ScannerRecordsCopyTheirFields()
        {
            ScannerPlugInVersion plugIn = new ScannerPlugInVersion();
            RSMScanner scanner = new RSMScanner("S123", "DS1", IPAddress.Parse("10.0.0.7"));
            scanner.PlugIn = plugIn;
            scanner.Firmware = "CAACFS0B";
            scanner.ConfigName = "Shop";
            scanner.Id = 4;
            scanner.IsRSM2 = true;
            scanner.BluetoothState = 1;
            scanner.ScannerType = GlobalEnumerations.ScannerCommunicationMode.IMAGE_USB_SNAPI;

            RSMScanner copy = scanner.Clone();
            Assert.Equal(("S123", "DS1", "CAACFS0B", "Shop", 4, true, 1), (copy.SerialNumber, copy.Model, copy.Firmware, copy.ConfigName, copy.Id, copy.IsRSM2, copy.BluetoothState));
            Assert.Equal(GlobalEnumerations.ScannerCommunicationMode.IMAGE_USB_SNAPI, copy.ScannerType);
            // The clone shares the same plug-in object rather than a copy.
            Assert.Same(plugIn, copy.PlugIn);
            Assert.Equal(scanner.HostIPAddress, copy.HostIPAddress);
            // The host address is equal in value but is a separate IPAddress object.
            Assert.NotSame(scanner.HostIPAddress, copy.HostIPAddress);

            SPCIScanner spci = new SPCIScanner(3, "NBRPUCAM");
            spci.ConfigName = "Till";
            spci.SequentialIndex = 2;
            spci.PlugIn = plugIn;
            // Cloning an SPCIScanner copies the port, firmware, config name and index, and also
            // shares the plug-in.
            SPCIScanner spciCopy = spci.Clone();
            Assert.Equal((3, "NBRPUCAM", "Till", 2), (spciCopy.PortNumber, spciCopy.Firmware, spciCopy.ConfigName, spciCopy.SequentialIndex));
            Assert.Same(plugIn, spciCopy.PlugIn);
        }
    }
}
