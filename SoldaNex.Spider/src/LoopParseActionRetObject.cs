/*
 * Extends the parse result so matches can also be grouped under a loop key, while every match
 * still goes into the flat, 1-based list of the base class.
 */
namespace SoldaNex.Spider
{
    using SoldaNex.TypeLib;
    using System;
    using System.Collections;

    public class LoopParseActionRetObject : ParseActionRetObject, IStepActionRetObject
    {
        protected Hashtable _loopMap = new Hashtable();

        /// <summary>
        /// A match always joins the flat list; with a non-empty loopkey it is also appended to that
        /// key's ArrayList, created on first use, so "" keeps a match out of the map.
        /// </summary>
        public void AddMatch(string loopkey, string[] matches)
        {
            base.AddMatch(matches);
            if (loopkey != "")
            {
                if (this._loopMap.Contains(loopkey))
                {
                    ArrayList list = (ArrayList)this._loopMap[loopkey];
                    list.Add(matches);
                    this._loopMap[loopkey] = list;
                }
                else
                {
                    ArrayList list2 = new ArrayList();
                    list2.Add(matches);
                    this._loopMap.Add(loopkey, list2);
                }
            }
        }

        /// <summary>
        /// Because the class lists IStepActionRetObject again, interface calls land here rather
        /// than on the base method; this adds "LoopMap", which returns the key-to-ArrayList table.
        /// </summary>
        public new object GetRetObject(string exp)
        {
            object obj2 = null;
            string[] strArray = exp.Split(new char[] { ':' });
            if (strArray[0] == "LoopList")
            {
                obj2 = this.LoopList;
            }
            else if (strArray[0] == "LoopMap")
            {
                obj2 = this.LoopMap;
            }
            else if ((strArray[0] == "MatchText") && (strArray.Length == 3))
            {
                obj2 = this.MatchText(ConvertHelper.ParseInt(strArray[1], 0), ConvertHelper.ParseInt(strArray[2], 0));
            }
            return obj2;
        }

        public Hashtable LoopMap
        {
            get
            {
                return this._loopMap;
            }
        }
    }
}
