/*
 * Static helpers for WinForms ComboBox and ListBox controls whose items are IdNameListItem
 * objects, plus an email format check and an indentation prefix builder. The lookup methods read
 * the item at SelectedIndex or scan Items from index 0, skipping items of any other type. The
 * Select methods set SelectedIndex to the first match and leave the selection unchanged when
 * nothing matches.
 */
using DevComponents.DotNetBar;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SoldaNex.UI
{
    public class FormHelper
    {
        public static bool CheckMail(string mailAddr)
        {
            Regex re = new Regex(@"^[a-z0-9A-Z]([_|-|\.]?[a-z0-9A-Z])+@([a-z0-9A-Z]+(-[a-z0-9A-Z]+)?\.)+[a-zA-Z]{2,}$");
            return re.IsMatch(mailAddr);
        }
        public static string GetLevelPrefix(int level)
        {
            string r = "";
            // Three dashes per level: level 2 gives "------", and zero or negative levels give an
            // empty string.
            for (int i = 0; i < level; i++)
            {
                r += "---";
            }
            return r;
        }
        /// <summary>
        /// 获取当前选定的项的ID
        /// </summary>
        /// <param name="cmb"></param>
        /// <returns></returns>
        public static int GetSelectedID(ComboBox cmb)
        {
            // 0 is returned when nothing is selected or the selected item is not an
            // IdNameListItem, so callers cannot tell these cases apart from an item whose ID is 0.
            int r = 0;
            if (cmb.SelectedIndex != -1)
            {
                if (cmb.Items[cmb.SelectedIndex] is IdNameListItem)
                {
                    r = (cmb.Items[cmb.SelectedIndex] as IdNameListItem).ID;
                }
            }
            return r;
        }
        public static IdNameListItem GetSelectedItem(ComboBox cmb)
        {
            if (cmb.SelectedIndex != -1)
            {
                if (cmb.Items[cmb.SelectedIndex] is IdNameListItem)
                {
                    return cmb.Items[cmb.SelectedIndex] as IdNameListItem;
                }
            }
            // Null means there is no selection or the selected item is of another type.
            return null;
        }
        public static IdNameListItem GetSelectedItem(ListBox lst)
        {
            if (lst.SelectedIndex != -1)
            {
                if (lst.Items[lst.SelectedIndex] is IdNameListItem)
                {
                    return lst.Items[lst.SelectedIndex] as IdNameListItem;
                }
            }
            return null;
        }
        /// <summary>
        /// 列表中是否存在所指定的ID
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool ExistItem(ListBox cmb, int id)
        {
            // A linear scan that returns on the first item with a matching ID.
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                if (cmb.Items[i] is IdNameListItem)
                {
                    if ((cmb.Items[i] as IdNameListItem).ID == id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static void SelectItemById(ListBox lst, int id)
        {
            for (int i = 0; i < lst.Items.Count; i++)
            {
                if (lst.Items[i] as IdNameListItem != null)
                {
                    if ((lst.Items[i] as IdNameListItem).ID == id)
                    {
                        // Setting SelectedIndex raises the list's SelectedIndexChanged event; the
                        // scan stops at the first match, so duplicate IDs select the earliest one.
                        lst.SelectedIndex = i;
                        return;
                    }
                }
            }
        }
        public static void SelectItemById(ComboBox cmb, int id)
        {
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                if (cmb.Items[i] as IdNameListItem != null)
                {
                    if ((cmb.Items[i] as IdNameListItem).ID == id)
                    {
                        cmb.SelectedIndex = i;
                        return;
                    }
                }
            }
        }
        public static void SelectItemByGuid(ComboBox cmb, string guid)
        {
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                if (cmb.Items[i] as IdNameListItem != null)
                {
                    // Ordinal, case-sensitive string equality.
                    if ((cmb.Items[i] as IdNameListItem).GUID == guid)
                    {
                        cmb.SelectedIndex = i;
                        return;
                    }
                }
            }
        }
        public static void SelectItemByText(ComboBox cmb, string text)
        {
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                if (cmb.Items[i] as IdNameListItem != null)
                {
                    // Compares against Name, which is also the text the combo box shows through
                    // ToString.
                    if ((cmb.Items[i] as IdNameListItem).Name == text)
                    {
                        cmb.SelectedIndex = i;
                        return;
                    }
                }
            }
        }
    }
}
