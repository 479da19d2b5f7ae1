/*
 * Stores one text value, settable through the constructor or the Text property, and hands it back
 * from GetRetObject when the requested expression is "Text".
 */
namespace SoldaNex.Spider
{
    public class MathActionRetObject :IStepActionRetObject
    {
        private string _text;
        
        public MathActionRetObject(string text)
        {
            _text = text;
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public object GetRetObject(string exp)
        {
            object obj = null;
            // Matching is exact and case-sensitive, so any other expression, including null or
            // "text", returns null.
            if (exp == "Text")
            {
                obj = Text;
            }
            return obj;
        }
    }
}
