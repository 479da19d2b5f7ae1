/*
 * A string-keyed store of objects used for a task's arguments and cache.
 */
namespace SoldaNex.Spider
{
    using System;
    using System.Collections;

    public class SpdCache : ICloneable
    {
        private Hashtable _values = new Hashtable();

        /// <summary>
        /// Hashtable.Clone is shallow: the copy has its own table, so adding or replacing keys does
        /// not affect the original, but the stored objects are shared.
        /// </summary>
        public object Clone()
        {
            SpdCache cache = new SpdCache();
            cache.SetValues((Hashtable)this._values.Clone());
            return cache;
        }

        /// <summary>
        /// A missing key and a key stored with null both return null.
        /// </summary>
        public object Get(string key)
        {
            if (this._values.ContainsKey(key))
            {
                return this._values[key];
            }
            return null;
        }

        public void Set(string key, object obj)
        {
            if (this._values.ContainsKey(key))
            {
                this._values[key] = obj;
            }
            else
            {
                this._values.Add(key, obj);
            }
        }

        public void SetValues(Hashtable values)
        {
            this._values = values;
        }
    }
}
