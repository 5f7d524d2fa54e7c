/*
 * Shows one run's progress. The owner calls SetTotalUploadFileNum first, which also clears the
 * labels and the bar and enables the stop button. It then advances the file count with
 * SetIncCurrentUploadingFileNum and the bar with SetProgressValue. Stopping disables the button
 * and raises USER_OPERATION_STOP through the event source given at construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Util.Resource;

namespace Lorvolin.DORTALOR.NWBG.CNG.YouTubeUpLoaderDialog
{
    /// <summary>
    /// 進捗ダイアログ：進捗バー、処理内容、補足表示、処理中ファイル「n/全数」、中止ボタン。
    /// 中止ボタンは USER_OPERATION_STOP をメイン画面へ通知する。
    /// </summary>
    public class CProgressDialog : Form
    {
        private ProgressBar progress_ProgressBar;
        private Label message_Label;
        private Label messageSub_Label;
        private Label fileNum_Label;
        private Button stop_Button;
        private TableLayoutPanel base_TableLayoutPanel;

        protected CResourceReader resourceReader;
        /// <summary>
        /// Must not be null, since SetProcessAbort uses it without a check.
        /// </summary>
        private EventToMainSource m_EventSource;

        /// <summary>
        /// 処理を終えたファイル数と全ファイル数
        /// </summary>
        private int m_nCompletedFileNum;
        private int m_nTotalFileNum;

        public CProgressDialog(CResourceReader _res, EventToMainSource EventSource)
        {
            resourceReader = _res;
            m_EventSource = EventSource;
            m_nCompletedFileNum = 0;
            m_nTotalFileNum = 0;
            InitializeComponent();
            Text = resourceReader.GetResourceString("STRING_PROGRESS_DLG_TITLE_NAME_ID");
            stop_Button.Text = resourceReader.GetResourceString("STRING_BUTTON_LABEL_PROGRESS_DLG_STOP_ID");
        }

        /// <summary>
        /// Lays out four rows: the message with the file count to its right, the bar across both
        /// columns, the sub message across both, and the stop button at the bottom right of the row
        /// that takes the spare height.
        /// </summary>
        private void InitializeComponent()
        {
            this.base_TableLayoutPanel = new TableLayoutPanel();
            this.message_Label = new Label();
            this.messageSub_Label = new Label();
            this.progress_ProgressBar = new ProgressBar();
            this.fileNum_Label = new Label();
            this.stop_Button = new Button();
            this.base_TableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // base_TableLayoutPanel
            //
            this.base_TableLayoutPanel.ColumnCount = 2;
            this.base_TableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.base_TableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.base_TableLayoutPanel.RowCount = 4;
            this.base_TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.base_TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.base_TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.base_TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.base_TableLayoutPanel.Controls.Add(this.message_Label, 0, 0);
            this.base_TableLayoutPanel.Controls.Add(this.fileNum_Label, 1, 0);
            this.base_TableLayoutPanel.Controls.Add(this.progress_ProgressBar, 0, 1);
            this.base_TableLayoutPanel.Controls.Add(this.messageSub_Label, 0, 2);
            this.base_TableLayoutPanel.Controls.Add(this.stop_Button, 1, 3);
            this.base_TableLayoutPanel.SetColumnSpan(this.progress_ProgressBar, 2);
            this.base_TableLayoutPanel.SetColumnSpan(this.messageSub_Label, 2);
            this.base_TableLayoutPanel.Dock = DockStyle.Fill;
            this.base_TableLayoutPanel.Padding = new Padding(7);
            //
            // message_Label
            //
            this.message_Label.AutoSize = true;
            this.message_Label.Name = "message_Label";
            //
            // fileNum_Label
            //
            this.fileNum_Label.AutoSize = true;
            this.fileNum_Label.Anchor = AnchorStyles.Right;
            this.fileNum_Label.Name = "fileNum_Label";
            //
            // progress_ProgressBar
            //
            this.progress_ProgressBar.Dock = DockStyle.Fill;
            this.progress_ProgressBar.Minimum = 0;
            this.progress_ProgressBar.Maximum = 100;
            this.progress_ProgressBar.Size = new Size(360, 20);
            this.progress_ProgressBar.Name = "progress_ProgressBar";
            //
            // messageSub_Label
            //
            this.messageSub_Label.AutoSize = true;
            this.messageSub_Label.Name = "messageSub_Label";
            //
            // stop_Button
            //
            this.stop_Button.AutoSize = true;
            this.stop_Button.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.stop_Button.Size = new Size(75, 25);
            this.stop_Button.Name = "stop_Button";
            this.stop_Button.Click += new EventHandler(this.stop_Button_Click);
            //
            // CProgressDialog
            //
            this.ClientSize = new Size(400, 130);
            this.Controls.Add(this.base_TableLayoutPanel);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "CProgressDialog";
            this.base_TableLayoutPanel.ResumeLayout(false);
            this.base_TableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        public void SetProgressValue(int nValue)
        {
            // Clamped because ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum
            // to Maximum; for example, 120 shows as 100 and -5 as 0.
            progress_ProgressBar.Value = Math.Max(progress_ProgressBar.Minimum, Math.Min(progress_ProgressBar.Maximum, nValue));
        }

        public void SetMessageLabel(string strMessage)
        {
            message_Label.Text = strMessage;
        }

        public void SetMessageLabelSub(string strMessage)
        {
            messageSub_Label.Text = strMessage;
        }

        /// <summary>
        /// 全ファイル数を設定し、表示を初期状態に戻す
        /// </summary>
        public void SetTotalUploadFileNum(int nTotalFileNum)
        {
            m_nTotalFileNum = nTotalFileNum;
            stop_Button.Enabled = true;
            progress_ProgressBar.Value = 0;
            message_Label.Text = "";
            messageSub_Label.Text = "";
            // Sets the count back to 0, so the label shows "1/total", or "0/0" when the total is
            // 0.
            ReSetCurrentUploadingFileNum();
        }

        public void SetIncCurrentUploadingFileNum()
        {
            m_nCompletedFileNum++;
            UpdateFileNumLabel();
        }

        public void ReSetCurrentUploadingFileNum()
        {
            m_nCompletedFileNum = 0;
            UpdateFileNumLabel();
        }

        /// <summary>
        /// 処理中止（中止ボタンと同じ）
        /// </summary>
        public void SetProcessAbort()
        {
            // Disabled first, so further clicks cannot raise the stop again; it stays off until
            // SetTotalUploadFileNum enables it.
            stop_Button.Enabled = false;
            m_EventSource.DoUserOperationEvent(OPERATION_TYPE.USER_OPERATION_STOP);
        }

        /// <summary>
        /// Shows the number of the file in work: one more than the files done, but never past the
        /// total.
        /// </summary>
        private void UpdateFileNumLabel()
        {
            // Example: a total of 3 with 1 file done shows "2/3", and with all 3 done it stays at
            // "3/3" rather than "4/3".
            fileNum_Label.Text = string.Format("{0}/{1}", Math.Min(m_nCompletedFileNum + 1, m_nTotalFileNum), m_nTotalFileNum);
        }

        private void stop_Button_Click(object sender, EventArgs e)
        {
            SetProcessAbort();
        }
    }
}
