/*
 * Scans text one character at a time with a table-driven state machine and collects quoted strings
 * ('...' or "...", with backslash escapes) and [[...]] long strings, while skipping -- line
 * comments and --[[...]] block comments. The constructor builds the transition table, and
 * GetStringData walks it. A transition may carry an IToDo action, and all actions share the static
 * CData buffer. TClearAndRecord starts a literal at its offset, TReocrd appends to it, and
 * TEndRecord closes it and stores it by that offset, optionally filtered by CheckStringAvail.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GameDesignerToolsHelper
{
    public class DFATable
    {
        /// <summary>
        /// Maps a character-class index to its character: 1 single quote, 2 double quote, 3 '-', 4
        /// '[', 5 ']', 6 backslash, 7 newline. GetStringData treats index 0 as matching any
        /// character, so its '_' is never compared.
        /// </summary>
        List<char> stateCharGroup = new List<char>();
        /// <summary>
        /// Transitions keyed by state 1 to 14. The first matching entry wins, so each list keeps
        /// its wildcard (index 0) entry last. Every target state has a key here, so the lookup in
        /// GetStringData always finds a list.
        /// </summary>
        Dictionary<int, List<ZTableItem>> zTableItemData = new Dictionary<int, List<ZTableItem>>();

        public DFATable() {
            stateCharGroup.Add('_');//0
            stateCharGroup.Add('\'');
            stateCharGroup.Add('"');
            stateCharGroup.Add('-');
            stateCharGroup.Add('[');
            stateCharGroup.Add(']');
            stateCharGroup.Add('\\');
            stateCharGroup.Add('\n');

            // State 1 is plain text. A quote opens a string and starts recording at that offset,
            // '-' may begin a comment, and '[' may begin a long string.
            List<ZTableItem> groupItem = new List<ZTableItem>();

            // '
            groupItem.Add(new ZTableItem(1, 1, 10, new TClearAndRecord()));

            // "
            groupItem.Add(new ZTableItem(1, 2, 8,  new TClearAndRecord()));

            //-
            groupItem.Add(new ZTableItem(1, 3, 2, null));

            // [
            groupItem.Add(new ZTableItem(1, 4, 12, new TClearAndRecord()));

            //other
            groupItem.Add(new ZTableItem(1, 0, 1, null));


            zTableItemData.Add(1, groupItem);



            // State 2 follows one '-'. A second '-' enters the comment states, and a quote still
            // opens a string.
            groupItem = new List<ZTableItem>();

            // '
            groupItem.Add(new ZTableItem(2, 1, 10, new TClearAndRecord()));

            // "
            groupItem.Add(new ZTableItem(2, 2, 8, new TClearAndRecord()));

            //-
            groupItem.Add(new ZTableItem(2, 3, 3, null));

            //other
            groupItem.Add(new ZTableItem(2, 0, 1, null));


            zTableItemData.Add(2, groupItem);



            // States 3 and 4 follow '--' and '--['. Another '[' leads toward a block comment, a
            // newline returns to state 1, and anything else makes a line comment (state 7).
            groupItem = new List<ZTableItem>();

            // [
            groupItem.Add(new ZTableItem(3, 4, 4, null));

            // \n
            groupItem.Add(new ZTableItem(3, 7, 1, null));

            // other
            groupItem.Add(new ZTableItem(3, 0, 7, null));


            zTableItemData.Add(3, groupItem);



            groupItem = new List<ZTableItem>();

            //4
            // [
            groupItem.Add(new ZTableItem(4, 4, 5, null));


            // \n
            groupItem.Add(new ZTableItem(4, 7, 1, null));


            // other
            groupItem.Add(new ZTableItem(4, 0, 7, null));


            zTableItemData.Add(4, groupItem);



            // States 5 and 6 sit inside a --[[ block comment, which ends only at ']]'. A lone ']'
            // falls back to state 5.
            groupItem = new List<ZTableItem>();

            // ]
            groupItem.Add(new ZTableItem(5, 5, 6, null));

            // other
            groupItem.Add(new ZTableItem(5, 0, 5, null));


            zTableItemData.Add(5, groupItem);



            groupItem = new List<ZTableItem>();

            // ]
            groupItem.Add(new ZTableItem(6, 5, 1, null));

            // other
            groupItem.Add(new ZTableItem(6, 0, 5, null));


            zTableItemData.Add(6, groupItem);



            groupItem = new List<ZTableItem>();
            // \n
            groupItem.Add(new ZTableItem(7, 7, 1, null));

            // other
            groupItem.Add(new ZTableItem(7, 0, 7, null));


            zTableItemData.Add(7, groupItem);




            // States 8 and 9 record a double-quoted string. After a backslash, state 9 records the
            // next character whatever it is, so an escaped quote does not end the string.
            groupItem = new List<ZTableItem>();
            // "
            groupItem.Add(new ZTableItem(8, 2, 1, new TEndRecord()));

            // \
            groupItem.Add(new ZTableItem(8, 6, 9, new TReocrd()));

            // other
            groupItem.Add(new ZTableItem(8, 0, 8, new TReocrd()));


            zTableItemData.Add(8, groupItem);



            groupItem = new List<ZTableItem>();
            // other
            groupItem.Add(new ZTableItem(9, 0, 8, new TReocrd()));

            zTableItemData.Add(9, groupItem);




            groupItem = new List<ZTableItem>();
            //10
            // '
            groupItem.Add(new ZTableItem(10, 1, 1, new TEndRecord()));

            // \
            groupItem.Add(new ZTableItem(10, 6, 11, new TReocrd()));

            // other
            groupItem.Add(new ZTableItem(10, 0, 10, new TReocrd()));

            zTableItemData.Add(10, groupItem);



            groupItem = new List<ZTableItem>();
            //11
            // other
            groupItem.Add(new ZTableItem(11, 0, 10, new TReocrd()));

            zTableItemData.Add(11, groupItem);



            // State 12 follows a '[' that already started recording. A second '[' continues the
            // long string. Any other character returns to state 1, and the stray '[' stays in the
            // buffer until the next TClearAndRecord discards it.
            groupItem = new List<ZTableItem>();
            //12
            // '
            groupItem.Add(new ZTableItem(12, 1, 10, new TClearAndRecord()));

            // "
            groupItem.Add(new ZTableItem(12, 2, 8, new TClearAndRecord()));

            // [
            groupItem.Add(new ZTableItem(12, 4, 13, new TReocrd()));

            //other
            groupItem.Add(new ZTableItem(12, 0, 1, null));


            zTableItemData.Add(12, groupItem);


            // States 13 and 14 record a long string up to ']]'. A single ']' followed by another
            // character is kept, and recording goes on in state 13.
            groupItem = new List<ZTableItem>();
            //13
            // ]
            groupItem.Add(new ZTableItem(13, 5, 14, new TReocrd()));

            
            //other
            groupItem.Add(new ZTableItem(13, 0, 13, new TReocrd()));


            zTableItemData.Add(13, groupItem);



            groupItem = new List<ZTableItem>();
            //14
            // ]
            groupItem.Add(new ZTableItem(14, 5, 1, new TEndRecord()));

            //other
            groupItem.Add(new ZTableItem(14, 0, 13, new TReocrd()));


            zTableItemData.Add(14, groupItem);

        }

        /// <summary>
        /// Filtering is on by default, so only literals accepted by CheckStringAvail are returned.
        /// </summary>
        public Dictionary<int, string> GetStringData(string content) {
            return GetStringData(content, true);
        }

        /// <summary>
        /// Returns literals keyed by the offset of their opening quote or '[', with the delimiters
        /// kept. Example: for x = 'ab' with checkString false, offset 4 enters state 10, 'a' and
        /// 'b' are appended, and the quote at offset 7 closes it, giving {4: "'ab'"}. A literal
        /// still open at the end of the text is not stored, and empty text gives an empty result.
        /// </summary>
        public Dictionary<int, string> GetStringData(string content, bool checkString) {
            // The result lives in static CData, which every instance shares. Each call clears it,
            // and the returned dictionary is the same object the next call empties.
            CData.scriptStringData.Clear();
            int zIndex = 1;
            for (int i = 0; i < content.Length; i++) {
                char c = content[i];
                List<ZTableItem> groupItem = zTableItemData[zIndex];
                foreach (ZTableItem item in groupItem) {
                    char itemChar = stateCharGroup[item.charTableIndex];
                    // The state moves to item.zto before the action runs. A null action means the
                    // transition only changes state.
                    if (item.charTableIndex == 0 || itemChar == c) {
                        zIndex = item.zto;
                        if (item.funcdo == null) {
                            break;
                        }
                        // Action objects belong to the table and are reused, so the flag is set
                        // before every call.
                        item.funcdo.CheckString = checkString;
                        item.funcdo.Do(zIndex, c, item.zto, i);
                        break;
                    }
                }
            }
            return CData.scriptStringData;
        }
    }

    /// <summary>
    /// Shared scan state for the actions: content is the literal being recorded, index is its start
    /// offset, and scriptStringData holds the finished literals.
    /// </summary>
    static class CData
    {
        public static StringBuilder content = new StringBuilder();
        public static int index = 0;
        public static Dictionary<int, string> scriptStringData = new Dictionary<int,string>();
        public static void ClearContent()
        {
            if (content.Length == 0) {
                return;
            }
            content.Remove(0, content.Length);
        }
    }

    /// <summary>
    /// Appends the current character for every step inside a literal. It ignores CheckString.
    /// </summary>
    class TReocrd : IToDo
    {
        public bool CheckString
        {
            get;
            set;
        }

        public void Do(int zfrom, char c, int zto, int index)
        {
            CData.content.Append(c);
        }

    }

    /// <summary>
    /// Starts a literal: it stores its offset, discards whatever the buffer held, then records the
    /// opening character.
    /// </summary>
    class TClearAndRecord : IToDo
    {
        public bool CheckString
        {
            get;
            set;
        }

        public void Do(int zfrom, char c, int zto, int index)
        {
            CData.index = index;
            CData.ClearContent();
            CData.content.Append(c);
        }
    }

    /// <summary>
    /// Closes a literal: it appends the closing character and stores the buffer unless the filter
    /// rejects it. It clears the buffer in both cases.
    /// </summary>
    class TEndRecord :IToDo
    {
        public bool CheckString
        {
            get;
            set;
        }

        public void Do(int zfrom, char c, int zto, int index)
        {
            CData.content.Append(c);
            if (!CheckString || CheckStringAvail(CData.content)) {
                CData.scriptStringData[CData.index] = CData.content.ToString();
            }
            CData.ClearContent();
        }

        //检查流水内容,只要不是有多字节字符的，则过滤掉
        private bool CheckStringAvail(StringBuilder content)
        {
            // Accepts only text containing a character above 127, that is outside ASCII. If such
            // text also has a '.', it is rejected when, after trailing quotes, ']' and whitespace
            // are trimmed, it ends in .lua, .ls or .lh. Plain ASCII text like "abc" is always
            // rejected.
            bool hasMByte = false;
            bool hasDot = false;
            int i;
            for (i = 0; i < content.Length; i++) {
                char c = content[i];
                if (c > 127) {
                    hasMByte = true;
                }
                else if (c == '.') {
                    hasDot = true;
                }
            }


            if (!hasMByte) {
                return false;
            }

            //如果没有“.”，则为有效字符串
            if (!hasDot) {
                return true;
            }

            string contentStr = content.ToString();
            string trimStr = contentStr.TrimEnd(new char[] { '\"', '\'', ' ', ']', '\r', '\n', '\t' });
            if (trimStr.EndsWith(".lua") || trimStr.EndsWith(".ls") || trimStr.EndsWith(".lh")) {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// One transition: in state zfrom, on character class charTableIndex, go to state zto and run
    /// funcdo if it is not null. GetStringData never reads zfrom.
    /// </summary>
    class ZTableItem
    {
        public int zfrom;
        public int zto;
        public int charTableIndex;
        public IToDo funcdo = null;
        public ZTableItem(int zfrom, int charTableIndex, int zto, IToDo funcdo)
        {
            this.zfrom = zfrom;
            this.zto = zto;
            this.charTableIndex = charTableIndex;
            this.funcdo = funcdo;
        }
    }
}
