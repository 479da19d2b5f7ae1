/*
 * Wraps a single filter result so a later step can fetch it by name; "FilterObject" is the only
 * expression recognized, and any other string yields null.
 */
namespace SoldaNex.Spider
{
    public class FilterActionRetObject : IStepActionRetObject
    {
        protected object _FilterObject;

        public FilterActionRetObject(object filterObject)
        {
            this._FilterObject = filterObject;
        }

        public object GetRetObject(string exp)
        {
            if (exp == "FilterObject")
            {
                return this.FilterObject;
            }
            return null;
        }

        public object FilterObject
        {
            get
            {
                return this._FilterObject;
            }
        }
    }
}
