/*
 * Wraps each scanner of an observable collection in a tree node and keeps the input order. Every
 * node comes back with an empty Children list, so the result is one flat level. Item and Children
 * can be set only inside the class.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NGSolutionGlobals
{
    public class OfflineCascadedModel
    {
        public OfflineCascadedModel()
        {
            this.Item = new ScannerEx("", "", ""); this.Children = new List<OfflineCascadedModel>();
        }
        // properties
        public List<OfflineCascadedModel> Children { get; private set; }
        public ScannerEx Item { get; private set; }
        // static method
        public static List<OfflineCascadedModel> 
            CreateCascadedModel(ObservableCollection<ScannerEx> List)
        {
            List<OfflineCascadedModel> cascadedList =
                new List<OfflineCascadedModel>();
            // add items in the list to cascadedList
            for (Int32 i = 0; i < List.Count; i++)
            {
                OfflineCascadedModel temp = new OfflineCascadedModel();
                temp.Item = List[i];
                cascadedList.Add(temp);
            }
            return cascadedList;
        }
    }
}
