using System;
using System.Collections;
using System.ComponentModel;

namespace SoldaNex.TypeLib
{
    /// <summary>
    /// 有序的Hashtable
    /// </summary>
    [TypeConverter(typeof(KeyArrayListConverter))]
    public class KeyArrayList : ICollection 
    {
        /// <summary>
        /// 有序列表
        /// </summary>
        private ArrayList _keys = new ArrayList();
        /// <summary>
        /// 哈希表
        /// </summary>
        private Hashtable _list = new Hashtable();

        /// <summary>
        /// 构造函数
        /// </summary>
        public KeyArrayList() 
        {}

        /// <summary>
        /// 得到所有的key列表，该列表是有序的
        /// </summary>
        /// <returns>所有的key列表</returns>
        public ArrayList GetKeys()
        {
            // Returns the internal list itself, so changes by the caller desynchronise keys and
            // values.
            return _keys;
        }

        /// <summary>
        /// 得到所有的值列表，以key列表的顺序
        /// </summary>
        /// <returns>所有的值列表</returns>
        public ArrayList GetValues()
        {
            ArrayList vals = new ArrayList();
            foreach (object key in _keys)
            {
                // A null value and a missing entry both appear as null here.
                vals.Add(_list[key]);
            }
            return vals;
        }

        /// <summary>
        /// 得到指定下标的key值
        /// </summary>
        /// <param name="index">指定的下标</param>
        /// <returns>key值</returns>
        public object GetKeyAt(int index)
        {
            return _keys[index];
        }

        /// <summary>
        /// 得到指定下标的value值
        /// </summary>
        /// <param name="index">指定的下标</param>
        /// <returns>value值</returns>
        public object GetValueAt(int index)
        {
            // Index order is insertion order; an index out of range throws from ArrayList.
            return _list[_keys[index]];
        }

        /// <summary>
        /// 得到指定key的value值，如果该key不存在，则返回null。
        /// 对该属性可以进行设置，如果key不存在，则自动插入到
        /// key列表中成为最后一个元素。
        /// 如果key已经存在，则覆盖掉原来的value值。
        /// </summary>
        public object this[object key]
        {
            get
            {
                // ContainsKey is a linear search of the key list, so each lookup costs O(n).
                if (!ContainsKey(key))
                {
                    return null;
                }
                return _list[key];
            }
            set
            {
                if (!ContainsKey(key))
                {
                    // New keys go to the end; assigning an existing key keeps its position.
                    _keys.Add(key);
                }
                _list[key] = value;
            }
        }

        /// <summary>
        /// 指定的key是否存在
        /// </summary>
        /// <param name="key">指定的key</param>
        /// <returns>存在返回true，不存在返回false</returns>
        public bool ContainsKey(object key)
        {
            // Uses the ordered list and Equals, not the hashtable, so checks are linear; a null
            // key is found here but would throw in the hashtable.
            return _keys.Contains(key);
        }

        /// <summary>
        /// 指定的value是否存在，效率比较低
        /// </summary>
        /// <param name="value">指定的value</param>
        /// <returns>存在返回true，不存在返回false</returns>
        public bool Contains(object value)
        {
            return _list.ContainsValue(value);
        }

        /// <summary>
        /// 指定的value是否存在，效率比较低
        /// </summary>
        /// <param name="value">指定的value</param>
        /// <returns>存在返回true，不存在返回false</returns>
        public bool ContainsValue(object value)
        {
            return _list.ContainsValue(value);
        }

        /// <summary>
        /// 向末尾添加元素
        /// </summary>
        /// <param name="value">新添加的元素</param>
        public void Add(object value)
        {
            // The key is the first int from the current count up that is not a key yet, so after a
            // Remove the value is still appended.
            int key = _keys.Count;
            while (_keys.Contains(key)) key++;
            Add(key, value);
        }

        /// <summary>
        /// 向末尾添加元素
        /// </summary>
        /// <param name="key">新添加的元素的key值</param>
        /// <param name="value">新添加的value值</param>
        public void Add(object key, object value)
        {
            // A duplicate key replaces the value and keeps its original position instead of
            // throwing like Hashtable.Add.
            if (_keys.Contains(key))
            {
                _list[key] = value;
                return;
            }
            _keys.Add(key);
            _list.Add(key, value);
        }

        /// <summary>
        /// 移除指定key的元素，如果key不存在，什么都不做。
        /// </summary>
        /// <param name="key">指定的key</param>
        public void Remove(object key)
        {
            if (_keys.Contains(key))
            {
                // Both stores must change together so that _keys and _list always hold the same
                // keys.
                _list.Remove(key);
                _keys.Remove(key);
            }
        }

        /// <summary>
        /// 清空列表
        /// </summary>
        public void Clear()
        {
            _list.Clear();
            _keys.Clear();
        }

        /// <summary>
        /// 将所有的value集和复制成一个指定类型的数组返回
        /// </summary>
        /// <param name="itemType">指定数组的类型</param>
        /// <returns>返回的数组</returns>
        public Array ToArray(Type itemType)
        {
            // Throws InvalidCastException if any value cannot be stored in an array of itemType.
            return GetValues().ToArray(itemType);
        }

        /// <summary>
        /// 返回一个按照顺序遍历Value值的枚举器
        /// </summary>
        /// <returns>按照顺序遍历Value值的枚举器</returns>
        public IEnumerator GetEnumerator ()
        {
            // Enumerates values, not keys or DictionaryEntry pairs, in insertion order.
            return new KeyArrayListEnumerator(this);
        }

        /// <summary>
        /// Not thread-safe; callers must lock externally.
        /// </summary>
        public bool IsSynchronized
        {
            get {
                return false; 
            }
        }

        public int Count
        {
            get {
                return _keys.Count; 
            }
        }

        /// <summary>
        /// Copies nothing.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
        }

        public object SyncRoot
        {
            get {
                // Returns null, so lock(SyncRoot) would throw.
                return null; 
            }
        }

        /// <summary>
        /// 从ArrayList导入
        /// </summary>
        /// <param name="list">要导入的ArrayList</param>
        /// <returns>导入成功返回自己</returns>
        public KeyArrayList FromArrayList(ArrayList list)
        {
            // Each item gets its position-based int key; items already present with those keys are
            // overwritten.
            foreach (object value in list)
            {
                Add(value);
            }
            return this;
        }

        /// <summary>
        /// 将自己导出为ArrayList
        /// </summary>
        public ArrayList ToArrayList()
        {
            return GetValues();
        }

        /// <summary>
        /// 将KeyArrayList转换为ArrayList类型
        /// </summary>
        /// <param name="list">要转换的KeyArrayList对象</param>
        /// <returns>转换为ArrayList对象</returns>
        public static explicit operator ArrayList(KeyArrayList list)
        {
            return list.ToArrayList();
        }

        /// <summary>
        /// 将ArrayList转换为KeyArrayList
        /// </summary>
        /// <param name="list">要转换的ArrayList对象</param>
        /// <returns>转换为KeyArrayList对象</returns>
        public static explicit operator KeyArrayList(ArrayList list)
        {
            // Always builds a new list, so keys are 0..n-1 in list order.
            KeyArrayList kList = new KeyArrayList();
            return kList.FromArrayList(list);
        }
        
    }

    /// <summary>
    /// KeyArrayList的枚举器
    /// </summary>
    public class KeyArrayListEnumerator : IEnumerator
    {
        /// <summary>
        /// 要枚举的KeyArrayList对象
        /// </summary>
        private KeyArrayList _kaList;
        /// <summary>
        /// 当前枚举到的下标号
        /// </summary>
        private int _index = -1;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="kaList">要枚举的KeyArrayList对象</param>
        public KeyArrayListEnumerator(KeyArrayList kaList)
        {
            _kaList = kaList;
        }

        /// <summary>
        /// 重设枚举列表
        /// </summary>
        public void Reset()
        {
            _index = -1;
        }

        /// <summary>
        /// 得到当前枚举的元素
        /// </summary>
        public object Current
        {
            get
            {
                // Reads by index live, so changes to the list during enumeration show through or
                // throw instead of being detected.
                return _kaList.GetValueAt(_index);
            }
        }

        /// <summary>
        /// 继续枚举
        /// </summary>
        /// <returns>移动成功返回true，否则返回false 已经到达列表的尽头。</returns>
        public bool MoveNext()
        {
            // Stops at the last index; calling Current before the first MoveNext or after the end
            // throws.
            if ((_kaList.Count - 1) > _index)
            {
                _index++;
                return true;
            }
            return false;
        }
    }
}
