/*
 * Carries the text produced by a replace step; "Text" is the only expression recognized, and
 * because Text is settable, the value returned is whatever was last assigned.
 */
namespace SoldaNex.Spider
{
    public class ReplaceActionRetObject : IStepActionRetObject
    {
        private string _text;

        public ReplaceActionRetObject(string text)
        {
            this._text = text;
        }

        public object GetRetObject(string exp)
        {
            object obj2 = null;
            if (exp == "Text")
            {
                obj2 = this.Text;
            }
            return obj2;
        }

        public string Text
        {
            get
            {
                return this._text;
            }
            set
            {
                this._text = value;
            }
        }
    }
}
