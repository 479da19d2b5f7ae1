/*
 * Pairs an int value with a text description, both fixed at construction and exposed read-only.
 * ToString returns the description, so anything that displays the object as text shows the
 * description rather than the number.
 */
namespace SoldaNex.TypeLib
{
    /// <summary>
    /// 枚举值对象
    /// </summary>
    public class EnumObject
    {
        /// <summary>
        /// 枚举值
        /// </summary>
        private int _enumValue;
        /// <summary>
        /// 描述
        /// </summary>
        private string _description;

        public EnumObject(int enumValue, string description)
        {
            this._enumValue = enumValue;
            this._description=description;
        }

        /// <summary>
        /// 获取该枚举对象的值
        /// </summary>
        public int Value
        {
            get
            {
                return this._enumValue;
            }
        }

        /// <summary>
        /// 获取该枚举对象的值的描述
        /// </summary>
        public string Description
        {
            get
            {
                return this._description;
            }
        }

        /// <summary>
        /// 将对象转换为字符串表达式
        /// </summary>
        public override string ToString()
        {
            return this._description;
        }
    }
}
