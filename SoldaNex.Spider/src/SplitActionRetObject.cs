/*
 * Returns the list of strings from a split step when asked for "StringList"; any other expression
 * gives null. The list is handed out by reference.
 */
namespace SoldaNex.Spider
{
    using System.Collections;

    public class SplitActionRetObject : IStepActionRetObject
    {
        private ArrayList _stringList;

        public SplitActionRetObject(ArrayList stringList)
        {
            this._stringList = stringList;
        }

        public object GetRetObject(string exp)
        {
            object obj2 = null;
            if (exp == "StringList")
            {
                obj2 = this._stringList;
            }
            return obj2;
        }
    }
}
