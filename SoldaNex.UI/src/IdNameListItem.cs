/*
 * Holds one list entry made of an integer ID, a GUID string and a name, as matched and selected by
 * FormHelper.
 */
namespace SoldaNex.UI
{
    public class IdNameListItem
    {
        private int _id;
        private string _guid;
        private string _name;
        public IdNameListItem(int id, string guid, string name)
        {
            _id = id;
            _guid = guid;
            _name = name;
        }
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        public string GUID
        {
            get { return _guid; }
            set { _guid = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// List controls display an item through ToString, so they show Name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
