/*
 * Resizes a property grid's description area to fit the description of the selected property.
 * InitDocComment finds the grid's internal DocComment and PropertyGridView child controls by type
 * name and reads DocComment's Lines property through reflection. It runs lazily on a selection
 * change, and the fields stay null until it succeeds. Each selection then counts the wrapped lines
 * of the description. DescriptionAreaLineCount moves the description area up and shrinks the grid
 * view by the same number of pixels, and undoes the change when the area would pass the grid
 * view's top.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;

namespace GameDesignerToolsHelper.Controls
{
    /// <summary>
    /// 自适应说明区域
    /// </summary>
    public class PropertyGridPro : System.Windows.Forms.PropertyGrid
    {
        private bool sizeChangeIsFromUser = false;
        private bool docCommentInited = false;
        private int descriptionAreaLineCount = 0;
        private System.Type docCommentType = null;
        private System.Windows.Forms.Control docComment = null;
        private System.Reflection.PropertyInfo docCommentLinesProperty = null;
        private System.Windows.Forms.Control propertyGridView;
        /// <summary>
        /// Lower bound on the line count, also used when nothing or no description is selected.
        /// </summary>
        private int minDescriptionAreaLineCount = 3;

        /// <summary>
        /// Cached off-screen surface used only for measuring text.
        /// </summary>
        private Bitmap tempBmp;
        private Graphics tempGraphics;

        private void InitDocComment()
        {
            foreach (Control control in Controls)
            {
                Type type = control.GetType();
                // Matching is by type name because these child types are not public. If several
                // children share a name, the last one found wins.
                if (type.Name == "DocComment")
                {
                    docCommentType = type;
                    docComment = control;
                    docCommentLinesProperty = docCommentType.GetProperty("Lines");
                    this.descriptionAreaLineCount = (int)docCommentLinesProperty.GetValue(docComment);
                }
                else if (type.Name == "PropertyGridView")
                {
                    propertyGridView = control;
                }
            }

            if (docComment != null)
            {
                // Stays false when no DocComment child exists, so each later selection change
                // searches again.
                docCommentInited = true;
            }
        }

        public void UpdateDocComentUserSized(bool userSized)
        {
            // Requires InitDocComment to have found the DocComment, since docCommentType is
            // dereferenced. The private userSized field sits on DocComment's base type, hence
            // BaseType.
            System.Reflection.FieldInfo userSizedFieldInfo = docCommentType.BaseType.GetField("userSized", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            userSizedFieldInfo.SetValue(docComment, userSized);
        }

        protected override void OnSelectedGridItemChanged(SelectedGridItemChangedEventArgs e)
        {
            base.OnSelectedGridItemChanged(e);
            if (!docCommentInited)
            {
                InitDocComment();
            }

            if (docCommentInited)
            {
                DescriptionAreaLineCount = GetGridItemLineCount(e.NewSelection);
            }
        }

        private int GetGridItemLineCount(GridItem gridItem)
        {
            if (gridItem == null || gridItem.PropertyDescriptor == null)
            {
                return minDescriptionAreaLineCount;
            }

            string descriptionInfo = gridItem.PropertyDescriptor.Description;
            if (string.IsNullOrEmpty(descriptionInfo))
            {
                return minDescriptionAreaLineCount;
            }

            // Worked example: in a 200-pixel-wide area, "abc\n\nxyz" with each text line measuring
            // 30 pixels gives 1 + 1 + 1 + 1 = 4. The count starts at one, an empty line adds one,
            // and each non-empty line adds the ceiling of its width over the area width.
            int lineCount = 1;
            string[] lines = descriptionInfo.Split('\n');
            foreach (var line in lines)
            {
                if (string.IsNullOrEmpty(line))
                {
                    lineCount++;
                    continue;
                }

                var messureResult = MeasureString(line);
                // A line wider than the area counts once per wrap. For example, 450 pixels in a
                // 200-pixel area adds 3.
                lineCount += (int)Math.Ceiling(messureResult.Width / docComment.Width);
            }
            lineCount = Math.Max(lineCount, minDescriptionAreaLineCount);
            return lineCount;
        }

        private SizeF MeasureString(string content)
        {
            // A 1×1 bitmap gives a Graphics that can measure text without a window handle. It is
            // created once and reused.
            if (tempBmp == null || tempGraphics == null)
            {
                tempBmp = new Bitmap(1, 1);
                tempGraphics = Graphics.FromImage(tempBmp);
            }
            return tempGraphics.MeasureString(content, this.Font);
        }

        /// <summary>
        /// 设置说明区域的高度
        /// </summary>
        /// <param name="descriptionAreaLineCount"></param>
        /// <returns></returns>
        public int DescriptionAreaLineCount
        {
            get
            { 
                return this.descriptionAreaLineCount; 
            }

            set
            {
                // Negative counts are ignored.
                if (value < 0)
                    return;

                //如果之前没有加载过说明区域的对象
                if (docCommentType == null || docComment == null || propertyGridView == null || docCommentLinesProperty == null)
                    return;
                // Setting the cached value again skips the relayout.
                if (descriptionAreaLineCount == value)
                    return;

                try
                {
                    // Worked example: raising Lines from 3 to 5 might grow the area by 26 pixels.
                    // The grid view then shrinks by 26 and the area's Top moves up 26, so its
                    // bottom edge stays put.
                    int oldHeight = docComment.Height;
                    // The cached count, which is restored if the new height is rejected.
                    int oldValue = DescriptionAreaLineCount;
                    docCommentLinesProperty.SetValue(docComment, value, null);
                    int deltaHeight = docComment.Height - oldHeight;

                    // The move applies only while the area's new top stays below the grid view's
                    // top. Otherwise Lines is set back and the cached count is kept.
                    if (docComment.Top - deltaHeight > propertyGridView.Top)
                    {
                        sizeChangeIsFromUser = false;
                        propertyGridView.Height = propertyGridView.Height - deltaHeight;

                        //修复当Descritpion区域的顶部超出控件顶端的时候，文字显示不全/覆盖的问题
                        docComment.Top = docComment.Top - deltaHeight;

                        this.descriptionAreaLineCount = value;
                        sizeChangeIsFromUser = true;
                    }
                    else
                    {
                        docCommentLinesProperty.SetValue(docComment, oldValue, null);
                    }
                }
                catch (System.Reflection.TargetInvocationException)
                {
                }
                // A reflection failure inside the Lines setter is swallowed, leaving the cached
                // count unchanged. The grid is repainted either way.
                Refresh();
            }
        }

        public int DescriptionAreaHeight
        {
            get
            {
                // Returns 0 until InitDocComment has found the area.
                if (docComment == null)
                    return 0;
                return docComment.Height;
            }

            set
            {
                // Same rule as DescriptionAreaLineCount but in pixels. Going from 60 to 90 gives a
                // delta of 30, so the area moves up 30 and the grid view shrinks by 30. A request
                // that would push the area above the grid view is ignored. InitDocComment must
                // have run first.
                int deltaHeight = value - docComment.Height;
                if (docComment.Top - deltaHeight > propertyGridView.Top)
                {
                    docComment.Height = value;
                    docComment.Top = docComment.Top - deltaHeight;
                    propertyGridView.Height = propertyGridView.Height - deltaHeight;
                    Refresh();
                }
            }
        }
    }
}
