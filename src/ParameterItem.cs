/*
 * Pairs one element of a parameter group, held as a plain object, with an NGItemTypes tag and a
 * dictionary of string attributes.
 */
using System;
using System.Collections.Generic;
namespace NGSolutionGlobals
{
    [Serializable]
    public class ParameterItem
    {
        #region Public Members

        #region Properties
        private GlobalEnumerations.NGItemTypes _ItemType;
        public GlobalEnumerations.NGItemTypes ItemType
        {
            get { return _ItemType; }
            set { _ItemType = value; }
        }

        /// <summary>
        /// Typed as object, so any reader must cast it, and the cast has to agree with whatever was
        /// stored.
        /// </summary>
        private object _Item;
        public object Item
        {
            get { return _Item; }
            set { _Item = value; }
        }

        private Dictionary<string, string> _ItemAttributes = new Dictionary<string, string>();
        public Dictionary<string, string> ItemAttributes
        {
            get { return _ItemAttributes; }
            set { _ItemAttributes = value; }
        }

        #endregion
        #endregion
    }
}
