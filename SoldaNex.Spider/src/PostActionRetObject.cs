/*
 * Wraps one string result and returns it through a name-based lookup, which only the key "Text"
 * resolves.
 */
using System;

namespace SoldaNex.Spider
{
    public class PostActionRetObject:IStepActionRetObject
    {
        string _text = null;

        public PostActionRetObject(string text)
        {
            _text = text;
        }

        public String Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public Object GetRetObject(String exp)
        {
            Object obj = null;

            // The match is exact and case-sensitive, so any other key, including null, returns
            // null.
            if (exp == "Text") 
            { 
                obj = Text; 
            }

            return obj;
        }
    }
}
