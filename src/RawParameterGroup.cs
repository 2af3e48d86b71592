/*
 * Groups parameters under a category name and a title. Equality and hashing use only the category
 * name, so two groups with the same category count as equal in sets and dictionary keys, even if
 * their titles or parameters differ. CategoryName and Parameters can be replaced only while they
 * are empty.
 */
using System.Collections.Generic;

namespace NGSolutionGlobals
{
    public class RawParameterGroup
    {
 

        public RawParameterGroup(string Category, string Title)
        {
            _CategoryName = Category;
            _Title = Title;
        }
        public override int GetHashCode()
        {
            // A null category hashes to 0, and Equals treats two null categories as equal, which
            // keeps the two methods consistent.
            return (_CategoryName == null) ? 0 : _CategoryName.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // The exact GetType comparison means a derived instance never equals a base instance,
            // even when both have the same category.
            if (obj == null || GetType() != obj.GetType()) return false;
            var item = (RawParameterGroup)obj;
            if (item.CategoryName == this.CategoryName)
                return true;
            return false;
        }
        private int _VariationFromDefault = 0;
        private string _Title = "";
        private string _CategoryName = "";
        private List<Parameter> _Parameters = new List<Parameter>();

        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                _Title = value;
            }
        }

        public string CategoryName
        {
            get
            {
                return _CategoryName;
            }
            set
            {
                _CategoryName = (_CategoryName == "") ? value : _CategoryName;
            }
        }

        public List<Parameter> Parameters
        {
            get
            {
                return _Parameters;
            }
            set
            {
                // A non-empty list is never replaced, but the getter returns the live list, so it
                // can still be changed in place.
                _Parameters = (_Parameters.Count == 0) ? value : _Parameters;
            }
        }

        public int VariationFromDefault
        {
            get
            {
                return _VariationFromDefault;
            }
            set
            {
                _VariationFromDefault = value;
            }
        }

    }
}
