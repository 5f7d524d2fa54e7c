/*
 * Builds one item's input tab by copying template controls from the main form. Each Init method
 * clones one template through CopyControl, which copies common layout properties plus text-box and
 * label settings and records the template-to-copy pair. InitTableLayoutPanel then copies the
 * tables and uses those pairs to place each copy in its template's cell. The Init methods must
 * therefore run first, and a template that no Init method received is left out.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.NWBG.CNG.YouTubeUpLoaderDialog
{
    /// <summary>
    /// 一件分の情報入力タブ（タイトル・説明・カテゴリ・タグ・公開設定）。
    /// メイン画面の見本コントロールから、各タブ専用の複製を作って並べる。
    /// </summary>
    public class YouTubeContInfoTab : TabPage
    {
        public Label titleLabel;
        public TextBox titleTextBox;
        public Label descriptionLabel;
        public TextBox descriptionTextBox;
        public Label categoryLabel;
        public ComboBox categoryComboBox;
        public Label tagsLabel;
        public TextBox tagsTextBox;
        public RadioButton privateRadioButton;
        public RadioButton publicRadioButton;

        /// <summary>
        /// このタブを持つ UploadFileInfo
        /// </summary>
        public object uploadFileInfo;

        /// <summary>
        /// 見本コントロールとその複製の対応
        /// </summary>
        private Dictionary<Control, Control> m_CopiedControls;

        public YouTubeContInfoTab()
        {
            m_CopiedControls = new Dictionary<Control, Control>();
            uploadFileInfo = null;
        }

        public void InitTitleLabel(Label label)
        {
            titleLabel = (Label)CopyControl(label, new Label());
        }

        public void InitTitleTextBox(TextBox textBox)
        {
            titleTextBox = (TextBox)CopyControl(textBox, new TextBox());
        }

        public void InitDescriptionLabel(Label label)
        {
            descriptionLabel = (Label)CopyControl(label, new Label());
        }

        public void InitDescriptionTextBox(TextBox textBox)
        {
            descriptionTextBox = (TextBox)CopyControl(textBox, new TextBox());
        }

        public void InitCategoryComboBox(ComboBox comboBox)
        {
            categoryComboBox = (ComboBox)CopyControl(comboBox, new ComboBox());
            // CopyControl copies only common, text-box and label properties, so the combo box's
            // drop-down style is copied here.
            categoryComboBox.DropDownStyle = comboBox.DropDownStyle;
        }

        public void InitCategoryLabel(Label label)
        {
            categoryLabel = (Label)CopyControl(label, new Label());
        }

        public void InitTagsLabel(Label label)
        {
            tagsLabel = (Label)CopyControl(label, new Label());
        }

        public void InitTagsTextBox(TextBox textBox)
        {
            tagsTextBox = (TextBox)CopyControl(textBox, new TextBox());
        }

        public void InitPrivateRadioButton(RadioButton radioButton)
        {
            privateRadioButton = (RadioButton)CopyControl(radioButton, new RadioButton());
            // The checked state is copied here because CopyControl does not copy it. The copies
            // end up under a different parent than the templates, so they form their own radio
            // group.
            privateRadioButton.Checked = radioButton.Checked;
        }

        public void InitPublicRadioButton(RadioButton radioButton)
        {
            publicRadioButton = (RadioButton)CopyControl(radioButton, new RadioButton());
            publicRadioButton.Checked = radioButton.Checked;
        }

        /// <summary>
        /// Builds this tab's layout like the templates: the outer table holds the copied label and
        /// input controls, and the privacy table holds the copied radio buttons, each in the cell
        /// its template has. The Init methods must have run first.
        /// </summary>
        public void InitTableLayoutPanel(TableLayoutPanel tablePanel, TableLayoutPanel privacyPanel)
        {
            // The privacy table is copied first so that its copy is already in the dictionary when
            // the outer table is filled. The outer template contains the privacy template, so the
            // privacy copy lands in the same cell. If the order were reversed, the privacy copy
            // would be skipped.
            TableLayoutPanel privacyPanelCopy = CopyTableLayoutPanel(privacyPanel);
            FillTableLayoutPanel(privacyPanel, privacyPanelCopy);
            TableLayoutPanel tablePanelCopy = CopyTableLayoutPanel(tablePanel);
            FillTableLayoutPanel(tablePanel, tablePanelCopy);
            // Only the outer copy is added to the tab; the privacy copy reaches the tab as its
            // child.
            Controls.Add(tablePanelCopy);
        }

        private TableLayoutPanel CopyTableLayoutPanel(TableLayoutPanel template)
        {
            TableLayoutPanel tablePanel = new TableLayoutPanel();
            // This registers the table's template-to-copy pair, which is how a nested table's copy
            // is found when its parent table is filled.
            CopyControl(template, tablePanel);
            tablePanel.ColumnCount = template.ColumnCount;
            tablePanel.RowCount = template.RowCount;
            foreach (ColumnStyle style in template.ColumnStyles)
            {
                tablePanel.ColumnStyles.Add(new ColumnStyle(style.SizeType, style.Width));
            }
            foreach (RowStyle style in template.RowStyles)
            {
                tablePanel.RowStyles.Add(new RowStyle(style.SizeType, style.Height));
            }
            return tablePanel;
        }

        private void FillTableLayoutPanel(TableLayoutPanel template, TableLayoutPanel tablePanel)
        {
            foreach (Control control in template.Controls)
            {
                Control copiedControl;
                // Template children without a registered copy are skipped, so they are absent from
                // the tab.
                if (m_CopiedControls.TryGetValue(control, out copiedControl))
                {
                    // The cell is read from the template. For example, the tags text box at column
                    // 1, row 3 goes to column 1, row 3 of the copy.
                    TableLayoutPanelCellPosition position = template.GetCellPosition(control);
                    tablePanel.Controls.Add(copiedControl, position.Column, position.Row);
                }
            }
        }

        /// <summary>
        /// The control passed in must be the same type as the template. Otherwise, the cast to
        /// TextBox or Label below throws.
        /// </summary>
        private Control CopyControl(Control template, Control control)
        {
            control.Name = template.Name;
            control.Text = template.Text;
            control.Size = template.Size;
            control.Margin = template.Margin;
            control.Anchor = template.Anchor;
            control.Dock = template.Dock;
            control.Font = template.Font;
            control.TabIndex = template.TabIndex;
            TextBox textBoxTemplate = template as TextBox;
            if (textBoxTemplate != null)
            {
                TextBox textBox = (TextBox)control;
                textBox.Multiline = textBoxTemplate.Multiline;
                textBox.ScrollBars = textBoxTemplate.ScrollBars;
                textBox.MaxLength = textBoxTemplate.MaxLength;
            }
            Label labelTemplate = template as Label;
            if (labelTemplate != null)
            {
                ((Label)control).AutoSize = labelTemplate.AutoSize;
                ((Label)control).TextAlign = labelTemplate.TextAlign;
            }
            m_CopiedControls[template] = control;
            return control;
        }
    }
}
