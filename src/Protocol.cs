/*
 * Holds a protocol's ID and title, both fixed at construction, and an ordered list of capabilities
 * that Add appends to.
 */
using System.Collections.Generic;

namespace NGSolutionGlobals
{
    public class Protocol
    {

        private string _Title = "";
        private string _ID = "";
        private List<Capability> capabilitylist = new List<Capability>();


        public Protocol(string ID, string Title)
        {
            _ID = ID;
            _Title = Title;
        }
        
        public List<Capability> CapabilityList
        {
            // Returns the live list, so callers can change it directly as well as through Add.
            get { return capabilitylist; }
        }

        public void Add(Capability capability)
        {
            capabilitylist.Add(capability);
        }

        public string Title
        {
            get { return _Title; }
        }

        public string ID
        {
            get { return _ID; }
        }

    }

}
