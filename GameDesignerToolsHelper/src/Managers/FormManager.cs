/*
 * Wraps the tool's dialogs and progress indicators in static helpers. Each modal helper builds a
 * form, runs ShowDialog and returns the form's result only when the user confirms with OK.
 * Otherwise it returns a fallback such as false, an empty string, an empty list or null. Progress
 * helpers follow a Show, Update, Hide order: Show binds a control or window to a static field and
 * sets its range, and Update repaints at most once per 250 ms and pumps the message loop. Reaching
 * the maximum, or calling Hide, unbinds it. The label-item, ProgressBarX and ProgressBar helpers
 * share one last-update timestamp.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GameDesignerToolsHelper.Forms;
using GameDesignerToolsHelper.Items;

#endregion

namespace GameDesignerToolsHelper.Managers
{
	public static class FormManager
	{
		#region 属性

		/// <summary>
		/// Lets a long-running loop poll whether the user pressed cancel on the progress window. It
		/// reports false whenever no window is open, visible and undisposed, so a closed or
		/// never-opened window never reads as a cancel.
		/// </summary>
		public static bool ProgressFormCanceled
		{
			get
			{
				if (progressForm == null || progressForm.IsDisposed || progressForm.Visible == false) return false;
				return progressForm.Cancel;
			}
		}

		#endregion

		#region 进度窗口

		/// <summary>
		/// Clears the static reference when the window closes, so later Update and Close calls
		/// return early and ProgressFormCanceled reports false.
		/// </summary>
		private static void progressForm_Closed(object sender, FormClosedEventArgs e)
		{
			progressForm = null;
		}

		/// <summary>
		/// Replaces any earlier reference with a new modeless window. A maxValue of zero or less
		/// shows nothing and leaves the previous reference in place.
		/// </summary>
		public static void ShowProgressForm(int maxValue, bool canCancel)
		{
			if (maxValue <= 0) return;

			progressForm = new ProgressForm(maxValue, canCancel);
			progressForm.FormClosed += new FormClosedEventHandler(progressForm_Closed);
			progressForm.Show();
		}

		public static void ShowProgressForm(int maxValue)
		{
			ShowProgressForm(maxValue, false);
		}

		/// <summary>
		/// Does nothing when no window is open, so callers may call it on every pass of their loop.
		/// Unlike the bar helpers, these updates are not throttled.
		/// </summary>
		public static void UpdateProgressForm(int currentValue, string description)
		{
			if (progressForm == null) return;
			progressForm.UpdateProgress(currentValue, description);
		}

		/// <summary>
		/// Closing raises FormClosed, whose handler nulls the reference, so this needs no cleanup
		/// of its own.
		/// </summary>
		public static void CloseProgressForm()
		{
			if (progressForm == null) return;
			progressForm.Close();
		}

		#endregion

		#region 进度条

		/// <summary>
		/// Minimum number of milliseconds between two visible progress updates. It is compared with
		/// elapsed ticks divided by 10000, since one tick is 100 ns.
		/// </summary>
		private static int progressUpdateInterval = 250;
		/// <summary>
		/// Tick count of the last visible update, used by all three bar kinds. Each Show call
		/// resets it, so the first Update after a Show waits the full interval.
		/// </summary>
		private static long progressLastUpdateTime;
		private static LabelItem progressLabelItem;
		private static ProgressBarItem progressBarItem;
		private static ProgressBar progressBar;
		private static ProgressBarX progressBarX;
		private static ProgressForm progressForm;

		/// <summary>
		/// The items are stored before the argument check, so passing null unbinds whatever was
		/// shown before. On valid input the label is cleared and the bar is set to the range
		/// 0..maxCount.
		/// </summary>
		public static void ShowProgressItem(LabelItem progressLabelItem, ProgressBarItem progressBarItem, int maxCount)
		{
			FormManager.progressLabelItem = progressLabelItem;
			FormManager.progressBarItem = progressBarItem;

			if (progressLabelItem == null || progressBarItem == null || maxCount <= 0) return;

			progressLabelItem.Text = "";
			progressLabelItem.Visible = true;
			progressBarItem.Value = 0;
			progressBarItem.Maximum = maxCount;
			progressBarItem.Visible = true;

			progressLastUpdateTime = DateTime.Now.Ticks;
		}

		public static void UpdateProgressItem(int currentValue)
		{
			UpdateProgressItem(currentValue, null);
		}

		/// <summary>
		/// Reaching or passing the maximum hides and unbinds both items, so later updates return
		/// early until ShowProgressItem binds new ones. This check runs before the throttle, so the
		/// final step is never dropped.
		/// </summary>
		public static void UpdateProgressItem(int currentValue, string description)
		{
			if (progressLabelItem == null || progressBarItem == null) return;

			if (currentValue >= progressBarItem.Maximum)
			{
				HideProgressItem();
				return;
			}
			var t = DateTime.Now.Ticks;
			// Elapsed milliseconds since the last visible update. For example, 3,000,000 ticks
			// gives 300, which passes the 250 ms interval, while 2,000,000 ticks gives 200 and the
			// call returns without touching the bar.
			var t2 = (int)((t - progressLastUpdateTime) / 10000);
			if (t2 < progressUpdateInterval) return;

			progressLastUpdateTime = t;
			progressBarItem.Value = currentValue;
			// A null or empty description keeps the label's previous text.
			if (!string.IsNullOrEmpty(description)) progressLabelItem.Text = description;

			// Pumps pending window messages so the bar repaints while the caller's loop keeps the
			// UI thread busy.
			Application.DoEvents();
		}

		/// <summary>
		/// Each item is hidden and its reference cleared only if it is still bound, so repeated
		/// calls do nothing.
		/// </summary>
		public static void HideProgressItem()
		{
			if (progressLabelItem != null)
			{
				progressLabelItem.Visible = false;
				progressLabelItem = null;
			}
			if (progressBarItem != null)
			{
				progressBarItem.Visible = false;
				progressBarItem = null;
			}
		}

		/// <summary>
		/// Follows the same Show, Update, Hide order as the label-item pair, but a description is
		/// written into the bar's own Text.
		/// </summary>
		public static void ShowProgressBarX(ProgressBarX progressBarX, int maxValue)
		{
			FormManager.progressBarX = progressBarX;

			if (progressBarX == null || maxValue <= 0) return;

			progressBarX.Value = 0;
			progressBarX.Maximum = maxValue;
			progressBarX.Visible = true;

			progressLastUpdateTime = DateTime.Now.Ticks;
		}

		public static void UpdateProgressBarX(int currentValue)
		{
			UpdateProgressBarX(currentValue, null);
		}

		public static void UpdateProgressBarX(int currentValue, string description)
		{
			if (progressBarX == null) return;

			if (currentValue >= progressBarX.Maximum)
			{
				HideProgressBarX();
				return;
			}
			var t = DateTime.Now.Ticks;
			var t2 = (int)((t - progressLastUpdateTime) / 10000);
			if (t2 < progressUpdateInterval) return;

			progressLastUpdateTime = t;
			progressBarX.Value = currentValue;
			if (!string.IsNullOrEmpty(description)) progressBarX.Text = description;

			Application.DoEvents();
		}

		public static void HideProgressBarX()
		{
			if (progressBarX != null)
			{
				progressBarX.Visible = false;
				progressBarX = null;
			}
		}

		/// <summary>
		/// Works on a standard WinForms bar; its update method takes no description.
		/// </summary>
		public static void ShowProgressBar(ProgressBar progressBar, int maxValue)
		{
			FormManager.progressBar = progressBar;

			if (progressBar == null || maxValue <= 0) return;

			progressBar.Value = 0;
			progressBar.Maximum = maxValue;
			progressBar.Visible = true;

			progressLastUpdateTime = DateTime.Now.Ticks;
		}

		public static void UpdateProgressBar(int currentValue)
		{
			if (progressBar == null) return;

			if (currentValue >= progressBar.Maximum)
			{
				HideProgressBar();
				return;
			}
			var t = DateTime.Now.Ticks;
			var t2 = (int)((t - progressLastUpdateTime) / 10000);
			if (t2 < progressUpdateInterval) return;

			progressLastUpdateTime = t;
			progressBar.Value = currentValue;

			Application.DoEvents();
		}

		public static void HideProgressBar()
		{
			if (progressBar != null)
			{
				progressBar.Visible = false;
				progressBar = null;
			}
		}

		#endregion

		#region 多列表

		public static bool Show2ListForm(string list1Description, List<string> list1Group, string list2Description,
			List<string> list2Group, string titleText)
		{
			return Show2ListForm(list1Description, list1Group, list2Description, list2Group, titleText, false);
		}

		/// <summary>
		/// Returns true only when the dialog closes with OK, and false for any other result,
		/// including closing the window. The using block disposes the form on both paths.
		/// </summary>
		public static bool Show2ListForm(string list1Description, List<string> list1Group, string list2Description,
			List<string> list2Group, string titleText, bool readOnly)
		{
			using (var form = new TwoListForm(list1Description, list1Group, list2Description, list2Group, titleText,
				readOnly))
			{
				if (form.ShowDialog() == DialogResult.OK) return true;
			}
			return false;
		}

		#endregion

		#region 多选文件选择框

		/// <summary>
		/// On OK returns the form's selection; on any other result returns a new empty list rather
		/// than null, so callers can iterate the result directly.
		/// </summary>
		public static List<string> ShowInputMultipleFileForm(List<string> fileNameGroup, string titlText,
			List<string> selectedFileNameGroup, ImageList imageList, int fileNodeImageIndex, int folderNodeImageIndex,
			Dictionary<string, string> fileInfoDic, bool enableMultiSelect)
		{
			using (
				var form = new InputMultipleFileForm(fileNameGroup, titlText, selectedFileNameGroup, imageList,
					fileNodeImageIndex, folderNodeImageIndex, fileInfoDic, enableMultiSelect))
			{
				if (form.ShowDialog() == DialogResult.OK)
					return form.SelectedFileNameGroup;
			}
			return new List<string>();
		}

		/// <summary>
		/// The shorter overloads all end in the full one, filling in no file-info dictionary, no
		/// image list with indices 0, and multi-select enabled when it is not given.
		/// </summary>
		public static List<string> ShowInputMultipleFileForm(List<string> fileNameGroup, string titlText,
			List<string> selectedFileNameGroup, ImageList imageList, int fileNodeImageIndex, int folderNodeImageIndex,
			bool enableMultiSelect)
		{
			return ShowInputMultipleFileForm(fileNameGroup, titlText, selectedFileNameGroup, imageList, fileNodeImageIndex,
				folderNodeImageIndex, null, enableMultiSelect);
		}

		public static List<string> ShowInputMultipleFileForm(List<string> fileNameGroup, string titleText,
			List<string> selectedFileNameGroup, bool enableMultiSelect)
		{
			return ShowInputMultipleFileForm(fileNameGroup, titleText, selectedFileNameGroup, null, 0, 0, enableMultiSelect);
		}

		public static List<string> ShowInputMultipleFileForm(List<string> fileNameGroup, string titlText,
			List<string> selectedFileNameGroup, ImageList imageList, int fileNodeImageIndex, int folderNodeImageIndex)
		{
			return ShowInputMultipleFileForm(fileNameGroup, titlText, selectedFileNameGroup, imageList, fileNodeImageIndex,
				folderNodeImageIndex, true);
		}

		public static List<string> ShowInputMultipleFileForm(List<string> fileNameGroup, string titleText,
			List<string> selectedFileNameGroup)
		{
			return ShowInputMultipleFileForm(fileNameGroup, titleText, selectedFileNameGroup, null, 0, 0);
		}

		#endregion

		#region 确认对话框

		/// <summary>
		/// isApplyToAll is set to false before the dialog and read from the form only on OK, so a
		/// cancelled dialog always reports false. The raw DialogResult is returned for the caller
		/// to branch on.
		/// </summary>
		public static DialogResult ShowComfirmForm(string titleText, string description, out bool isApplyToAll)
		{
			isApplyToAll = false;
			using (var form = new ConfirmForm(titleText, description))
			{
				var result = form.ShowDialog();
				if (result == DialogResult.OK) isApplyToAll = form.IsApplyToAll;
				return result;
			}
		}

		#endregion

		#region 排序窗口

		/// <summary>
		/// Returns null, not the input list, when the dialog is not confirmed.
		/// </summary>
		public static List<string> ShowSortForm(List<string> itemGroup, string titleText)
		{
			using (var form = new SortForm(itemGroup, titleText))
			{
				if (form.ShowDialog() == DialogResult.OK) return form.SortedItemGroup;
			}
			return null;
		}

		#endregion

		#region 资源编辑表格窗口

		/// <summary>
		/// On OK returns the form's EditedTableDic, otherwise null. Adding and deleting rows stay
		/// off unless the caller asks for them.
		/// </summary>
		public static Dictionary<string, DataTable> ShowEditDataTableForm(string titleText,
			Dictionary<string, DataTable> tableDic, bool autoAdjustColumn, bool readOnly, bool canAddRow = false,
			bool canDeleteRow = false)
		{
			using (
				var form = new EditDataTableForm(titleText, tableDic, autoAdjustColumn, readOnly, canAddRow, canDeleteRow))
			{
				if (form.ShowDialog() == DialogResult.OK) return form.EditedTableDic;
			}
			return null;
		}

		#endregion

		#region 多列表窗体

		private static DataTable GetEditPairTable(List<Tuple<string, string>> pairGroup)
		{
			var table = new DataTable();
			table.Columns.Add("参数名", typeof (String));
			table.Columns.Add("参数值", typeof (String));

			foreach (var pair in pairGroup)
			{
				if (string.IsNullOrEmpty(pair.Item1)) continue;
				var row = table.NewRow();
				row["参数名"] = pair.Item1;
				row["参数值"] = pair.Item2;
				table.Rows.Add(row);
			}
			return table;
		}

		public static List<Tuple<string, string>> ShowEditPairGroupForm(string titleText, List<Tuple<string, string>> pairGroup)
		{
			return null;
		}

		#endregion

		#region 单行输入窗口

		/// <summary>
		/// The password flag is set after construction and before ShowDialog, so it applies when
		/// the box appears. Cancel returns "", which callers cannot tell apart from an empty
		/// confirmed entry.
		/// </summary>
		public static string ShowInputSingleLineTextForm(string inputText, string titleText, bool useSystemPasswordChar = false)
		{
			using (var form = new InputSingleLineTextForm(inputText, titleText))
			{
				form.UseSystemPasswordChar = useSystemPasswordChar;
				if (form.ShowDialog() == DialogResult.OK) return form.InputText;
			}
			return "";
		}

		#endregion

		#region 多行输入窗口

		public static string ShowInputMultipleLineTextForm(string inputText, string titleText)
		{
			return ShowInputMultipleLineTextForm(inputText, titleText, true);
		}

		/// <summary>
		/// When showDialog is false, the form opens modeless and read-only and the method returns
		/// "" at once, leaving the window open. Otherwise the text is read from the form before it
		/// is disposed and is returned only on OK.
		/// </summary>
		public static string ShowInputMultipleLineTextForm(string inputText, string titleText, bool showDialog)
		{
			var form = new InputMultipleLineTextForm(inputText, titleText);
			form.ReadOnly = !showDialog;

			if (!showDialog)
			{
				form.Show();
				return "";
			}

			var result = form.ShowDialog() == DialogResult.OK;
			inputText = form.InputText;
			form.Dispose();

			if (result) return inputText;
			return "";
		}

		#endregion

		#region 列表输入窗口

		public static string ShowInputListTextForm(string inputText, string titleText, List<string> selectionGroup,
			bool listStyle)
		{
			return ShowInputListTextForm(inputText, titleText, selectionGroup, listStyle, false);
		}

		public static string ShowInputListTextForm(string inputText, string titleText, List<string> selectionGroup,
			bool listStyle, bool acceptEmpty)
		{
			using (var form = new InputListTextForm(inputText, titleText, selectionGroup, listStyle, acceptEmpty))
			{
				if (form.ShowDialog() == DialogResult.OK) return form.InputText;
			}
			return "";
		}

		/// <summary>
		/// Unlike the other input helpers, a cancelled list box returns the original inputText, so
		/// the caller's value stays unchanged.
		/// </summary>
		public static string ShowInputListBoxForm(string inputText, string titleText, List<string> selectionGroup)
		{
			using (var form = new InputListBoxForm())
			{
				form.RefreshData(inputText, titleText, selectionGroup);
				if (form.ShowDialog() == DialogResult.OK) return form.SelectedItem;
			}
			return inputText;
		}

		#endregion

		#region 多选列表窗口

		/// <summary>
		/// Starts with nothing preselected and returns null when the dialog is not confirmed.
		/// </summary>
		public static List<object> ShowInputCheckedListForm(string titleText, Dictionary<string, object> itemDic)
		{
			return ShowInputCheckedListForm(titleText, itemDic, new List<string>());
		}

		public static List<object> ShowInputCheckedeColumnForm(string titleText, Dictionary<string, object> itemDic)
		{
			return ShowInputCheckedeColumnForm(titleText, itemDic, new List<string>());
		}

		public static List<object> ShowInputCheckedeColumnForm(string titleText, Dictionary<string, object> itemDic,
			List<string> selectedItemGroup)
		{
			using (var form = new InputCheckedeColumnForm(titleText, itemDic, selectedItemGroup))
			{
				if (form.ShowDialog() == DialogResult.OK) return form.SelectedItemGroup;
			}
			return null;
		}

		public static List<object> ShowInputCheckedListForm(string titleText, Dictionary<string, object> itemDic,
			List<string> selectedItemGroup)
		{
			using (var form = new InputCheckedListForm(titleText, itemDic, selectedItemGroup))
			{
				if (form.ShowDialog() == DialogResult.OK) return form.SelectedItemGroup;
			}
			return null;
		}

		/// <summary>
		/// Like the list and column variants, returns the form's SelectedItemGroup on OK and null
		/// otherwise.
		/// </summary>
		public static List<object> ShowInputCheckedTreeForm(string titleText, Dictionary<string, object> itemDic,
			List<string> selectedItemGroup)
		{
			using (var form = new InputCheckedTreeForm(titleText, itemDic, selectedItemGroup))
			{
				if (form.ShowDialog() == DialogResult.OK) return form.SelectedItemGroup;
			}
			return null;
		}

		#endregion

		#region 简单排序窗体

		/// <summary>
		/// A null or empty list is returned as given without opening a form; otherwise a cancel
		/// yields null.
		/// </summary>
		public static List<string> ShowSimpleSortForm(string titleText, List<string> itemGroup)
		{
			if (itemGroup == null || itemGroup.Count == 0) return itemGroup;

			using (var form = new SimpleSortForm(titleText, itemGroup))
			{
				if (form.ShowDialog() == DialogResult.OK) return form.SelectedItemGroup;
			}
			return null;
		}

		#endregion

		#region 导出独立文件窗口

		/// <summary>
		/// Runs the export dialog modally and returns nothing. The default fileEncodingIndex of 0
		/// is passed to the form unchanged.
		/// </summary>
		public static void ShowExportFileForm(List<ExportFileItem> exportItemGroup, string outputDirectory,
			int fileEncodingIndex = 0)
		{
			using (var form = new ExportFileForm(exportItemGroup, outputDirectory, fileEncodingIndex))
			{
				form.ShowDialog();
			}
		}

		#endregion
	}
}
