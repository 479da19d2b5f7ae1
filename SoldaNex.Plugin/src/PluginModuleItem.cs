/*
 * Pairs a module type name with its runtime Type; both are set once in the constructor and only
 * read afterwards.
 */
using System;

namespace SoldaNex.Plugin
{
    public class PluginModuleItem
    {
        #region Class PluginModuleItem
        string _moduleTypeName;
        Type _moduleType;
        /// <summary>
        /// Neither argument is checked, so a null name or type is stored as given.
        /// </summary>
        public PluginModuleItem(string moduleTypeName, Type moduleType)
        {
            _moduleTypeName = moduleTypeName;
            _moduleType = moduleType;
        }

        public string ModuleTypeName
        {
            get { return _moduleTypeName; }
        }

        public Type ModuleType
        {
            get { return _moduleType; }
        }
        #endregion
    }
}
