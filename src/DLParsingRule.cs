/*
 * Holds a named parsing rule with its current and default output fields. Any change to the current
 * field collection is reported to the shared global data by calling its MemoryChangedEventRaiser.
 * The OutputFields setter moves that collection handler to the new collection, and Dispose removes
 * it from whichever collection is current.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace NGSolutionGlobals
{
    #region DLParsing Rule
    public class DLParsingRule: IDisposable
    {
        DLParsingGlobalData globalData;
        string ruleName;
        ObservableCollection<DLParsingField> outputFields = new ObservableCollection<DLParsingField>();
        ObservableCollection<DLParsingField> defaultOutputFields = new ObservableCollection<DLParsingField>();

        public event EventHandler RuleNameChanged;
        /// <summary>
        /// GlobalData is dereferenced on every output field change, so it must be non-null once
        /// fields are added, removed or replaced.
        /// </summary>
        public DLParsingRule(string RuleName, DLParsingGlobalData GlobalData)
        {
            ruleName = RuleName;
            globalData = GlobalData;

            // The handler is attached to the collection created here, and moved to any collection
            // set later.
            outputFields.CollectionChanged += new NotifyCollectionChangedEventHandler(OutputFields_CollectionChanged);
        }

        void OutputFields_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            globalData.MemoryChangedEventRaiser();
        }

        public string RuleName
        {
            get
            {
                return ruleName;
            }
            set
            {
                ruleName = value;
                // RuleNameChanged fires on every assignment, even when the name is the same.
                if (RuleNameChanged != null)
                {
                    RuleNameChanged(this, EventArgs.Empty);
                }
            }
        }

        public ObservableCollection<DLParsingField> OutputFields
        {
            get
            {
                return outputFields;
            }
            set
            {
                // The handler leaves the old collection first, so later edits to that collection
                // no longer report. A null value is stored and then fails at the subscribe.
                outputFields.CollectionChanged -= new NotifyCollectionChangedEventHandler(OutputFields_CollectionChanged);
                outputFields = value;
                outputFields.CollectionChanged += new NotifyCollectionChangedEventHandler(OutputFields_CollectionChanged);
            }
        }

        public ObservableCollection<DLParsingField> DefaultOutputFields
        {
            get
            {
                return defaultOutputFields;
            }
            set
            {
                // Default fields carry no handler, so edits to them report no memory change.
                defaultOutputFields = value;
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            try
            {
                // Removal uses the current collection, because the setter already detached any
                // replaced one. Exceptions here are swallowed.
                OutputFields.CollectionChanged -= new NotifyCollectionChangedEventHandler(OutputFields_CollectionChanged);
            }
            catch (Exception )
            {

            }
        }

        #endregion
    }

    #endregion
}
