/*
 * Collects match rows, each a string array, in order and lets later steps read the whole list or
 * one cell by expression.
 */
namespace SoldaNex.Spider
{
    using SoldaNex.TypeLib;
    using System;
    using System.Collections;

    public class ParseActionRetObject : IStepActionRetObject
    {
        protected ArrayList _loopList = new ArrayList();

        /// <summary>
        /// The expression is split on ':'; "MatchText:2:1" reads row 2, column 1, while a MatchText
        /// without exactly two more parts, or any unknown name, returns null.
        /// </summary>
        public object GetRetObject(string exp)
        {
            object obj2 = null;
            string[] strArray = exp.Split(new char[] { ':' });
            if (strArray[0] == "LoopList")
            {
                obj2 = this.LoopList;
            }
            else if ((strArray[0] == "MatchText") && (strArray.Length == 3))
            {
                obj2 = this.MatchText(ConvertHelper.ParseInt(strArray[1], 0), ConvertHelper.ParseInt(strArray[2], 0));
            }
            return obj2;
        }

        public void AddMatch(string[] matches)
        {
            this._loopList.Add(matches);
        }

        /// <summary>
        /// Both indices are 1-based: row 2 reads _loopList[1]; zero, negative or out-of-range
        /// indices, including non-numeric ones parsed as 0, give an empty string.
        /// </summary>
        public string MatchText(int rowIndex, int colIndex)
        {
            string str = "";
            if (rowIndex <= 0)
            {
                return str;
            }
            if (this._loopList.Count < rowIndex)
            {
                return str;
            }
            string[] strArray = (string[])this._loopList[rowIndex - 1];
            if ((colIndex <= 0) || (strArray.Length < colIndex))
            {
                return str;
            }
            return strArray[colIndex - 1].ToString();
        }

        public ArrayList LoopList
        {
            get
            {
                return this._loopList;
            }
        }
    }
}
