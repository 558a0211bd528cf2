/*
 * Keeps an older static entry point for the dialog helpers. Each call is forwarded to
 * Managers.FormManager, and fixed values fill parameters the older signatures lack. The [Obsolete]
 * mark makes the compiler warn at each caller. The checked-list methods first drop selected keys
 * that are missing from the item dictionary, so the dialog is only asked to preselect items it
 * has.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GameDesignerToolsHelper.Managers;

namespace GameDesignerToolsHelper
{
    [Obsolete]
    public static class FormManager
    {
        public static List<string> ShowSortForm(List<string> itemGroup, string titleText)
        {
            return Managers.FormManager.ShowSortForm(itemGroup, titleText);
        }

        //编辑表格
        public static Dictionary<string, DataTable> ShowEditDataTableForm(string titleText, Dictionary<string, DataTable> tableDic, bool autoAdjustColumn, bool readOnly)
        {
            // The last two arguments are always false here, so callers of this wrapper cannot set
            // them.
            return Managers.FormManager.ShowEditDataTableForm(titleText, tableDic, autoAdjustColumn, readOnly, false, false);
        }

        public static string ShowInputSingleLineTextForm(string inputText, string titleText)
        {
            // The third argument is fixed to false for callers of this wrapper.
            return Managers.FormManager.ShowInputSingleLineTextForm(inputText, titleText, false);
        }

        public static string ShowInputMultipleLineTextForm(string inputText, string titleText)
        {
            // Defaults showDialog to true.
            return ShowInputMultipleLineTextForm(inputText, titleText, true);
        }

        //输入文本
        public static string ShowInputMultipleLineTextForm(string inputText, string titleText, bool showDialog)
        {
            return Managers.FormManager.ShowInputMultipleLineTextForm(inputText, titleText, showDialog);
        }


        public static string ShowInputListTextForm(string inputText, string titleText, List<string> selectionGroup, bool listStyle)
        {
            // Defaults acceptEmpty to false, so this overload cannot accept empty input.
            return ShowInputListTextForm(inputText, titleText, selectionGroup, listStyle, false);
        }

        public static string ShowInputListTextForm(string inputText, string titleText, List<string> selectionGroup, bool listStyle, bool acceptEmpty)
        {
            return Managers.FormManager.ShowInputListTextForm(inputText, titleText, selectionGroup, listStyle, acceptEmpty);
        }

        //选中列表
        public static List<object> ShowInputCheckedListForm(string titleText, Dictionary<string, object> itemDic)
        {
            // Starts with an empty selection, so the pruning in the overload removes nothing.
            return ShowInputCheckedListForm(titleText, itemDic, new List<string>());
        }

        //选中列表
        public static List<object> ShowInputCheckedListForm(string titleText, Dictionary<string, object> itemDic, List<string> selectedItem)
        {
            // Missing keys are gathered first because removing from selectedItem while enumerating
            // it would throw InvalidOperationException. The removal edits the caller's list in
            // place. Example: selected [a, x] with itemDic keys {a, b} leaves [a].
            List<string> deleteItemGroup = new List<string>();
            foreach (string str in selectedItem) {
                if (!itemDic.ContainsKey(str)) {
                    deleteItemGroup.Add(str);
                }
            }

            foreach (string de in deleteItemGroup) {
                selectedItem.Remove(de);
            }

            return Managers.FormManager.ShowInputCheckedListForm(titleText, itemDic, selectedItem);
           
        }


        //选中列表
        public static List<object> ShowInputCheckedeByColumnForm(string titleText, Dictionary<string, object> itemDic, List<string> selectedItem)
        {
            // Same pruning as ShowInputCheckedListForm, then the call goes to the column variant
            // of the dialog.
            List<string> deleteItemGroup = new List<string>();
            foreach (string str in selectedItem)
            {
                if (!itemDic.ContainsKey(str))
                {
                    deleteItemGroup.Add(str);
                }
            }

            foreach (string de in deleteItemGroup)
            {
                selectedItem.Remove(de);
            }

            return Managers.FormManager.ShowInputCheckedeColumnForm(titleText, itemDic, selectedItem);

        }
    }
}
