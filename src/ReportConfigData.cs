/*
 * Carries the settings and results of one report or data-view session: counters, session times,
 * filter, mode, report type and the scanned items. DataViewScanItem mixes text and image entries,
 * told apart by ItemType. The clear methods rebuild that same list object in place, so anyone
 * holding the list sees the change. ClearScanItems keeps only image entries, ClearImageScanItems
 * keeps only text entries, and ClearAll runs both in turn.
 */
using System;
using System.Collections.Generic;

namespace NGSolutionGlobals
{
    public class ReportConfigData
    {

        /// <summary>
        /// A separate, untyped list that none of the clear or delete methods touch.
        /// </summary>
        private List<object> reportScanItem = new List<object>();
        /// <summary>
        /// Starts as an empty list. The setter accepts any list, and a null one makes the clear and
        /// delete methods fail silently inside their try blocks.
        /// </summary>
        private List<DataViewInfo> dataViewScanItem = new List<DataViewInfo>();
        /// <summary>
        /// Plain counters; nothing here keeps UpdateSuccessTotal plus UpdateFailTotal equal to
        /// ScannerTotal.
        /// </summary>
        private int scannerTotal;
        private int updateSuccessTotal;
        private int updateFailTotal;
        private string filter;
        private string sessionStart;
        private string sessionEnd;
        private DateTime sessionStartDate;
        private DateTime sessionEndDate;
        private string errors;
        private ScannerEx scannerObj;
        private string mode;
        private int totalScans;
        /// <summary>
        /// Stays DATA until ReportType is set.
        /// </summary>
        private GlobalEnumerations.DataViewReportTypes reportType = GlobalEnumerations.DataViewReportTypes.DATA;
        private Boolean displaySpecialChars;
        public ReportConfigData()
        { }

        public int ScannerTotal
        {
            get
            {
                return scannerTotal;
            }
            set
            {
                scannerTotal = value;
            }
        }
        public int UpdateSuccessTotal
        {
            get
            {
                return updateSuccessTotal;
            }
            set
            {
                updateSuccessTotal = value;
            }
        }
        public int UpdateFailTotal
        {
            get
            {
                return updateFailTotal;
            }
            set
            {
                updateFailTotal = value;
            }
        }

        public string Filter
        {
            get
            {
                return filter;
            }
            set
            {
                filter = value;
            }
        }

        public string SessionStart
        {
            get
            {
                return sessionStart;
            }
            set
            {
                sessionStart = value;
            }
        }

        public string SessionEnd
        {
            get
            {
                return sessionEnd;
            }
            set
            {
                sessionEnd = value;
            }
        }

        public DateTime SessionStartDate
        {
            get
            {
                return sessionStartDate;
            }
            set
            {
                sessionStartDate = value;
            }
        }

        public DateTime SessionEndDate
        {
            get
            {
                return sessionEndDate;
            }
            set
            {
                sessionEndDate = value;
            }
        }

        public string Errors
        {
            get
            {
                return errors;
            }
            set
            {
                errors = value;
            }
        }
        public List<object> ReportScanItem
        {
            get
            {
                return reportScanItem;
            }
            set
            {
                reportScanItem = value;
            }
        }
        /// <summary>
        /// ClearScanItems leaves only image entries and ClearImageScanItems then removes those, so
        /// when no exception occurs the list ends empty.
        /// </summary>
        public void ClearAll()
        {
            ClearScanItems();
            ClearImageScanItems();

        }
        public List<DataViewInfo> DataViewScanItem
        {
            get
            {
                return dataViewScanItem;
            }
            set
            {
                dataViewScanItem = value;
            }
        }
        public void ClearImageScanItems()
        {
            // Exceptions are swallowed; a failure inside the loop, such as a null entry, leaves
            // the list unchanged.
            try
            {
                // Keeps the entries whose ItemType equals DV_TEXT_DATA_TYPE, in order; for
                // example, [text, image, text] becomes [text, text].
                List<DataViewInfo> tmpItemsList = new List<DataViewInfo>();
                for (int i = 0; i < dataViewScanItem.Count; i++)
                {
                    if (dataViewScanItem[i].ItemType == DataViewInfo.DV_TEXT_DATA_TYPE)
                    {
                        tmpItemsList.Add(dataViewScanItem[i]);
                    }
                }
                dataViewScanItem.Clear();
                dataViewScanItem.AddRange(tmpItemsList);
            }
            catch (Exception) { }
        }
        public void DeleteImageItem(Guid imgGuid)
        {
            try
            {
                // Removes only the first image entry whose GUID matches and returns at once, so
                // matching entries after it remain. Text entries are skipped even when their
                // ImageGuid matches.
                for (int i = 0; i < dataViewScanItem.Count; i++)
                {
                    if (dataViewScanItem[i].ItemType == DataViewInfo.DV_IMAGE_DATA_TYPE)
                    {
                        // Comparing the string forms gives the same result as comparing the Guid
                        // values.
                        if (dataViewScanItem[i].ImageGuid.ToString() == imgGuid.ToString())
                        {
                            dataViewScanItem.RemoveAt(i);
                            return;
                        }
                    }
                }

            }
            catch (Exception)
            { }
        }

        public void ClearScanItems()
        {
            try
            {
                List<DataViewInfo> tmpItemsList = new List<DataViewInfo>();
                // The mirror of ClearImageScanItems: only DV_IMAGE_DATA_TYPE entries survive, and
                // text entries or entries of any other type are dropped.
                for (int i = 0; i < dataViewScanItem.Count; i++)
                {
                    if (dataViewScanItem[i].ItemType == DataViewInfo.DV_IMAGE_DATA_TYPE)
                    {
                        tmpItemsList.Add(dataViewScanItem[i]);
                    }
                }
                dataViewScanItem.Clear();
                dataViewScanItem.AddRange(tmpItemsList);
            }
            catch (Exception) { }
        }


        public ScannerEx DataViewScannerObj
        {
            get
            {
                return scannerObj;
            }
            set
            {
                scannerObj = value;
            }
        }

        public string Mode
        {
            get
            {
                return mode;
            }
            set
            {
                mode = value;
            }
        }

        public int TotalScans
        {
            get
            {
                return totalScans;
            }
            set
            {
                totalScans = value;
            }
        }

        public GlobalEnumerations.DataViewReportTypes ReportType
        {
            get
            {
                return reportType;
            }
            set
            {
                reportType = value;
            }
        }

        public Boolean DisplaySpecialChars
        {
            get
            {
                return displaySpecialChars;
            }
            set
            {
                displaySpecialChars = value;
            }
        }

    }
}
