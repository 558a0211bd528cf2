/*
 * Shows InputModifyDescriptionForm modally and returns the entered remark, or an empty string if
 * the dialog closes without OK. The form is disposed after Remarks is read, and the parameterless
 * overload passes an empty modification dictionary.
 */
using System.Collections.Generic;
using TableHelperLibrary.Forms;
using System.Windows.Forms;

namespace TableHelperLibrary.Managers
{
    public static class FormManager
    {
        public static string ShowInputModifyDescriptionForm()
        {
            return ShowInputModifyDescriptionForm(new Dictionary<string, string[]>());
        }

        public static string ShowInputModifyDescriptionForm(Dictionary<string, string[]> modifyInfoDic)
        {
            using (var form = new InputModifyDescriptionForm(modifyInfoDic))
            {
                if (form.ShowDialog() != DialogResult.OK) return "";
                return form.Remarks;
            }
        }
    }
}
