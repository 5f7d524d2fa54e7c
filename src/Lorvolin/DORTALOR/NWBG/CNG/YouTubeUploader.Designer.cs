namespace Lorvolin.DORTALOR.NWBG.CNG
{
    public partial class YouTubeUploader
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.title_Label = new System.Windows.Forms.Label();
            this.description_Label = new System.Windows.Forms.Label();
            this.category_Label = new System.Windows.Forms.Label();
            this.tags_Label = new System.Windows.Forms.Label();
            this.fileSize_Label = new System.Windows.Forms.Label();
            this.duration_Label = new System.Windows.Forms.Label();
            this.recorded_Label = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.findFile_label = new System.Windows.Forms.Label();
            this.numSelectedFile_Label = new System.Windows.Forms.Label();
            this.numFindFile_Label = new System.Windows.Forms.Label();
            this.password_Label = new System.Windows.Forms.Label();
            this.youserName_Label = new System.Windows.Forms.Label();
            this.recorded_Value_Label = new System.Windows.Forms.Label();
            this.fileSize_Value_Label = new System.Windows.Forms.Label();
            this.duration_Value_Label = new System.Windows.Forms.Label();
            this.private_RadioButton = new System.Windows.Forms.RadioButton();
            this.public_RadioButton = new System.Windows.Forms.RadioButton();
            this.nomal_RadioButton = new System.Windows.Forms.RadioButton();
            this.high_RadioButton = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.title_TextBox = new System.Windows.Forms.TextBox();
            this.description_TextBox = new System.Windows.Forms.TextBox();
            this.tags_TextBox = new System.Windows.Forms.TextBox();
            this.userName_TextBox = new System.Windows.Forms.TextBox();
            this.password_MaskedTextBox = new System.Windows.Forms.MaskedTextBox();
            this.category_ComboBox = new System.Windows.Forms.ComboBox();
            this.info_TabControl = new System.Windows.Forms.TabControl();
            this.info_TabPage1 = new System.Windows.Forms.TabPage();
            this.base_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.cancel_Button = new System.Windows.Forms.Button();
            this.upload_Button = new System.Windows.Forms.Button();
            this.sceneEdit_Button = new System.Windows.Forms.Button();
            this.network_Button = new System.Windows.Forms.Button();
            this.itemCopy_Button = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.fileInfo_GroupBox = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.thumbnail_FlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SearchFiles_BackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.GetFileInfo_BackgroundWorker = new Lorvolin.DORTALOR.NWBG.CNG.YouTubeUpLoaderDialog.ExBackgroundWorker(this);
            this.Upload_BackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.FileOperation_BackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.BatteryCheck_BackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.ExtApp_BackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.base_TableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.info_TabControl.SuspendLayout();
            this.info_TabPage1.SuspendLayout();
            this.fileInfo_GroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.thumbnail_FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // base_TableLayoutPanel
            //
            this.base_TableLayoutPanel.ColumnCount = 2;
            this.base_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.base_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.base_TableLayoutPanel.RowCount = 3;
            this.base_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.base_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.base_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.base_TableLayoutPanel.Controls.Add(this.panel1, 0, 0);
            this.base_TableLayoutPanel.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.base_TableLayoutPanel.Controls.Add(this.tableLayoutPanel5, 0, 1);
            this.base_TableLayoutPanel.Controls.Add(this.groupBox1, 1, 1);
            this.base_TableLayoutPanel.Controls.Add(this.tableLayoutPanel6, 0, 2);
            this.base_TableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.base_TableLayoutPanel.Name = "base_TableLayoutPanel";
            this.base_TableLayoutPanel.SetColumnSpan(this.tableLayoutPanel6, 2);
            this.base_TableLayoutPanel.Padding = new System.Windows.Forms.Padding(5);
            //
            // panel1
            //
            this.panel1.Controls.Add(this.thumbnail_FlowLayoutPanel);
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            //
            // thumbnail_FlowLayoutPanel
            //
            this.thumbnail_FlowLayoutPanel.AutoScroll = true;
            this.thumbnail_FlowLayoutPanel.BackColor = System.Drawing.SystemColors.Window;
            this.thumbnail_FlowLayoutPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.thumbnail_FlowLayoutPanel.Controls.Add(this.panel4);
            this.thumbnail_FlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbnail_FlowLayoutPanel.Name = "thumbnail_FlowLayoutPanel";
            //
            // panel4
            //
            this.panel4.Controls.Add(this.pictureBox2);
            this.panel4.Controls.Add(this.pictureBox1);
            this.panel4.Size = new System.Drawing.Size(130, 100);
            this.panel4.Name = "panel4";
            //
            // pictureBox1
            //
            this.pictureBox1.Controls.Add(this.checkBox1);
            this.pictureBox1.Location = new System.Drawing.Point(5, 5);
            this.pictureBox1.Size = new System.Drawing.Size(120, 90);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            //
            // checkBox1
            //
            this.checkBox1.Location = new System.Drawing.Point(2, 2);
            this.checkBox1.Size = new System.Drawing.Size(15, 14);
            this.checkBox1.Name = "checkBox1";
            //
            // pictureBox2
            //
            this.pictureBox2.Location = new System.Drawing.Point(101, 71);
            this.pictureBox2.Size = new System.Drawing.Size(24, 24);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.AutoSize = true;
            //
            // tableLayoutPanel2
            //
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.numSelectedFile_Label, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.findFile_label, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.numFindFile_Label, 3, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.AutoSize = true;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.Name = "label2";
            this.label2.Text = "label2";
            //
            // numSelectedFile_Label
            //
            this.numSelectedFile_Label.AutoSize = true;
            this.numSelectedFile_Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numSelectedFile_Label.Name = "numSelectedFile_Label";
            this.numSelectedFile_Label.Text = "0";
            //
            // findFile_label
            //
            this.findFile_label.AutoSize = true;
            this.findFile_label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.findFile_label.Name = "findFile_label";
            this.findFile_label.Text = "findFile_label";
            //
            // numFindFile_Label
            //
            this.numFindFile_Label.AutoSize = true;
            this.numFindFile_Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numFindFile_Label.Name = "numFindFile_Label";
            this.numFindFile_Label.Text = "numFindFile_Label";
            //
            // youserName_Label
            //
            this.youserName_Label.AutoSize = true;
            this.youserName_Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.youserName_Label.Name = "youserName_Label";
            this.youserName_Label.Text = "youserName_Label";
            //
            // password_Label
            //
            this.password_Label.AutoSize = true;
            this.password_Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.password_Label.Name = "password_Label";
            this.password_Label.Text = "password_Label";
            //
            // title_Label
            //
            this.title_Label.AutoSize = true;
            this.title_Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.title_Label.Name = "title_Label";
            this.title_Label.Text = "title_Label";
            //
            // description_Label
            //
            this.description_Label.AutoSize = true;
            this.description_Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.description_Label.Name = "description_Label";
            this.description_Label.Text = "description_Label";
            //
            // category_Label
            //
            this.category_Label.AutoSize = true;
            this.category_Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.category_Label.Name = "category_Label";
            this.category_Label.Text = "category_Label";
            //
            // tags_Label
            //
            this.tags_Label.AutoSize = true;
            this.tags_Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tags_Label.Name = "tags_Label";
            this.tags_Label.Text = "tags_Label";
            //
            // recorded_Label
            //
            this.recorded_Label.AutoSize = true;
            this.recorded_Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.recorded_Label.Name = "recorded_Label";
            this.recorded_Label.Text = "recorded_Label";
            //
            // duration_Label
            //
            this.duration_Label.AutoSize = true;
            this.duration_Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.duration_Label.Name = "duration_Label";
            this.duration_Label.Text = "duration_Label";
            //
            // fileSize_Label
            //
            this.fileSize_Label.AutoSize = true;
            this.fileSize_Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.fileSize_Label.Name = "fileSize_Label";
            this.fileSize_Label.Text = "fileSize_Label";
            //
            // recorded_Value_Label
            //
            this.recorded_Value_Label.AutoSize = true;
            this.recorded_Value_Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.recorded_Value_Label.Name = "recorded_Value_Label";
            this.recorded_Value_Label.Text = "recorded_Value_Label";
            //
            // duration_Value_Label
            //
            this.duration_Value_Label.AutoSize = true;
            this.duration_Value_Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.duration_Value_Label.Name = "duration_Value_Label";
            this.duration_Value_Label.Text = "duration_Value_Label";
            //
            // fileSize_Value_Label
            //
            this.fileSize_Value_Label.AutoSize = true;
            this.fileSize_Value_Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.fileSize_Value_Label.Name = "fileSize_Value_Label";
            this.fileSize_Value_Label.Text = "fileSize_Value_Label";
            //
            // tableLayoutPanel3
            //
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.Controls.Add(this.fileInfo_GroupBox, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.info_TabControl, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.itemCopy_Button, 0, 2);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            //
            // fileInfo_GroupBox
            //
            this.fileInfo_GroupBox.AutoSize = true;
            this.fileInfo_GroupBox.Controls.Add(this.tableLayoutPanel4);
            this.fileInfo_GroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileInfo_GroupBox.Name = "fileInfo_GroupBox";
            this.fileInfo_GroupBox.Text = "fileInfo_GroupBox";
            //
            // tableLayoutPanel4
            //
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.Controls.Add(this.recorded_Label, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.recorded_Value_Label, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.duration_Label, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.duration_Value_Label, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.fileSize_Label, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.fileSize_Value_Label, 1, 2);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.AutoSize = true;
            //
            // info_TabControl
            //
            this.info_TabControl.Controls.Add(this.info_TabPage1);
            this.info_TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.info_TabControl.Name = "info_TabControl";
            this.info_TabControl.SelectedIndex = 0;
            this.info_TabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.info_TabControl_Selected);
            //
            // info_TabPage1
            //
            this.info_TabPage1.Controls.Add(this.tableLayoutPanel11);
            this.info_TabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.info_TabPage1.Name = "info_TabPage1";
            this.info_TabPage1.Text = "info_TabPage1";
            this.info_TabPage1.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel11
            //
            this.tableLayoutPanel11.ColumnCount = 2;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.RowCount = 5;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.Controls.Add(this.title_Label, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.title_TextBox, 1, 0);
            this.tableLayoutPanel11.Controls.Add(this.description_Label, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.description_TextBox, 1, 1);
            this.tableLayoutPanel11.Controls.Add(this.category_Label, 0, 2);
            this.tableLayoutPanel11.Controls.Add(this.category_ComboBox, 1, 2);
            this.tableLayoutPanel11.Controls.Add(this.tags_Label, 0, 3);
            this.tableLayoutPanel11.Controls.Add(this.tags_TextBox, 1, 3);
            this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel7, 1, 4);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            //
            // title_TextBox
            //
            this.title_TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.title_TextBox.MaxLength = 100;
            this.title_TextBox.Name = "title_TextBox";
            //
            // description_TextBox
            //
            this.description_TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.description_TextBox.MaxLength = 5000;
            this.description_TextBox.Multiline = true;
            this.description_TextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.description_TextBox.Name = "description_TextBox";
            //
            // category_ComboBox
            //
            this.category_ComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.category_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.category_ComboBox.Name = "category_ComboBox";
            //
            // tags_TextBox
            //
            this.tags_TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tags_TextBox.MaxLength = 120;
            this.tags_TextBox.Name = "tags_TextBox";
            //
            // tableLayoutPanel7
            //
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.Controls.Add(this.public_RadioButton, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.private_RadioButton, 1, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.AutoSize = true;
            //
            // public_RadioButton
            //
            this.public_RadioButton.AutoSize = true;
            this.public_RadioButton.Checked = true;
            this.public_RadioButton.Name = "public_RadioButton";
            this.public_RadioButton.Text = "public_RadioButton";
            this.public_RadioButton.UseVisualStyleBackColor = true;
            //
            // private_RadioButton
            //
            this.private_RadioButton.AutoSize = true;
            this.private_RadioButton.Name = "private_RadioButton";
            this.private_RadioButton.Text = "private_RadioButton";
            this.private_RadioButton.UseVisualStyleBackColor = true;
            //
            // nomal_RadioButton
            //
            this.nomal_RadioButton.AutoSize = true;
            this.nomal_RadioButton.Checked = true;
            this.nomal_RadioButton.Name = "nomal_RadioButton";
            this.nomal_RadioButton.Text = "nomal_RadioButton";
            this.nomal_RadioButton.UseVisualStyleBackColor = true;
            //
            // high_RadioButton
            //
            this.high_RadioButton.AutoSize = true;
            this.high_RadioButton.Name = "high_RadioButton";
            this.high_RadioButton.Text = "high_RadioButton";
            this.high_RadioButton.UseVisualStyleBackColor = true;
            //
            // radioButton1
            //
            this.radioButton1.AutoSize = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Text = "radioButton1";
            this.radioButton1.UseVisualStyleBackColor = true;
            //
            // radioButton2
            //
            this.radioButton2.AutoSize = true;
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Text = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel5
            //
            this.tableLayoutPanel5.ColumnCount = 5;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.Controls.Add(this.youserName_Label, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.userName_TextBox, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.password_Label, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.password_MaskedTextBox, 3, 0);
            this.tableLayoutPanel5.Controls.Add(this.network_Button, 4, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.AutoSize = true;
            //
            // userName_TextBox
            //
            this.userName_TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userName_TextBox.Name = "userName_TextBox";
            //
            // password_MaskedTextBox
            //
            this.password_MaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.password_MaskedTextBox.UseSystemPasswordChar = true;
            this.password_MaskedTextBox.Name = "password_MaskedTextBox";
            //
            // groupBox1
            //
            this.groupBox1.AutoSize = true;
            this.groupBox1.Controls.Add(this.tableLayoutPanel8);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "groupBox1";
            //
            // tableLayoutPanel8
            //
            this.tableLayoutPanel8.ColumnCount = 3;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.RowCount = 1;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.Controls.Add(this.nomal_RadioButton, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.high_RadioButton, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel9, 2, 0);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.AutoSize = true;
            //
            // tableLayoutPanel9
            //
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.Controls.Add(this.radioButton1, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.radioButton2, 1, 0);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.AutoSize = true;
            this.tableLayoutPanel9.Visible = false;
            //
            // tableLayoutPanel6
            //
            this.tableLayoutPanel6.ColumnCount = 4;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.Controls.Add(this.sceneEdit_Button, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.upload_Button, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.cancel_Button, 3, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.AutoSize = true;
            //
            // itemCopy_Button
            //
            this.itemCopy_Button.AutoSize = true;
            this.itemCopy_Button.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.itemCopy_Button.MinimumSize = new System.Drawing.Size(90, 25);
            this.itemCopy_Button.Name = "itemCopy_Button";
            this.itemCopy_Button.Text = "itemCopy_Button";
            this.itemCopy_Button.UseVisualStyleBackColor = true;
            this.itemCopy_Button.Click += new System.EventHandler(this.itemCopy_Button_Click);
            //
            // network_Button
            //
            this.network_Button.AutoSize = true;
            this.network_Button.MinimumSize = new System.Drawing.Size(90, 25);
            this.network_Button.Name = "network_Button";
            this.network_Button.Text = "network_Button";
            this.network_Button.UseVisualStyleBackColor = true;
            this.network_Button.Click += new System.EventHandler(this.network_Button_Click);
            //
            // sceneEdit_Button
            //
            this.sceneEdit_Button.AutoSize = true;
            this.sceneEdit_Button.MinimumSize = new System.Drawing.Size(90, 25);
            this.sceneEdit_Button.Name = "sceneEdit_Button";
            this.sceneEdit_Button.Text = "sceneEdit_Button";
            this.sceneEdit_Button.UseVisualStyleBackColor = true;
            this.sceneEdit_Button.Click += new System.EventHandler(this.sceneEdit_Button_Click);
            //
            // upload_Button
            //
            this.upload_Button.AutoSize = true;
            this.upload_Button.MinimumSize = new System.Drawing.Size(90, 25);
            this.upload_Button.Name = "upload_Button";
            this.upload_Button.Text = "upload_Button";
            this.upload_Button.UseVisualStyleBackColor = true;
            this.upload_Button.Click += new System.EventHandler(this.upload_Button_Click);
            //
            // cancel_Button
            //
            this.cancel_Button.AutoSize = true;
            this.cancel_Button.MinimumSize = new System.Drawing.Size(90, 25);
            this.cancel_Button.Name = "cancel_Button";
            this.cancel_Button.Text = "cancel_Button";
            this.cancel_Button.UseVisualStyleBackColor = true;
            this.cancel_Button.Click += new System.EventHandler(this.cancel_Button_Click);
            //
            // SearchFiles_BackgroundWorker
            //
            this.SearchFiles_BackgroundWorker.WorkerReportsProgress = true;
            this.SearchFiles_BackgroundWorker.WorkerSupportsCancellation = true;
            this.SearchFiles_BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SearchFiles_BackgroundWorker_DoWork);
            this.SearchFiles_BackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.SearchFiles_BackgroundWorker_ProgressChanged);
            this.SearchFiles_BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SearchFiles_BackgroundWorker_RunWorkerCompleted);
            //
            // GetFileInfo_BackgroundWorker
            //
            this.GetFileInfo_BackgroundWorker.WorkerReportsProgress = true;
            this.GetFileInfo_BackgroundWorker.WorkerSupportsCancellation = true;
            this.GetFileInfo_BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.GetFileInfo_BackgroundWorker_DoWork);
            this.GetFileInfo_BackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.GetFileInfo_BackgroundWorker_ProgressChanged);
            this.GetFileInfo_BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.GetFileInfo_BackgroundWorker_RunWorkerCompleted);
            //
            // Upload_BackgroundWorker
            //
            this.Upload_BackgroundWorker.WorkerSupportsCancellation = true;
            this.Upload_BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Upload_BackgroundWorker_DoWork);
            this.Upload_BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Upload_BackgroundWorker_RunWorkerCompleted);
            //
            // FileOperation_BackgroundWorker
            //
            this.FileOperation_BackgroundWorker.WorkerSupportsCancellation = true;
            this.FileOperation_BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.FileOperation_BackgroundWorker_DoWork);
            this.FileOperation_BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.FileOperation_BackgroundWorker_RunWorkerCompleted);
            //
            // BatteryCheck_BackgroundWorker
            //
            this.BatteryCheck_BackgroundWorker.WorkerReportsProgress = true;
            this.BatteryCheck_BackgroundWorker.WorkerSupportsCancellation = true;
            this.BatteryCheck_BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BatteryCheck_BackgroundWorker_DoWork);
            this.BatteryCheck_BackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BatteryCheck_BackgroundWorker_ProgressChanged);
            //
            // ExtApp_BackgroundWorker
            //
            this.ExtApp_BackgroundWorker.WorkerSupportsCancellation = true;
            this.ExtApp_BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ExtApp_BackgroundWorker_DoWork);
            this.ExtApp_BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ExtApp_BackgroundWorker_RunWorkerCompleted);
            //
            // YouTubeUploader
            //
            this.AllowDrop = true;
            this.ClientSize = new System.Drawing.Size(960, 640);
            this.Controls.Add(this.base_TableLayoutPanel);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 560);
            this.Name = "YouTubeUploader";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "YouTubeUploader";
            this.Load += new System.EventHandler(this.YouTubeUploader_Load);
            this.Shown += new System.EventHandler(this.YouTubeUploader_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.YouTubeUploader_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.YouTubeUploader_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.YouTubeUploader_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.YouTubeUploader_KeyUp);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.YouTubeUploader_PreviewKeyDown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.YouTubeUploader_DragDrop);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.base_TableLayoutPanel.ResumeLayout(false);
            this.base_TableLayoutPanel.PerformLayout();
            this.thumbnail_FlowLayoutPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.fileInfo_GroupBox.ResumeLayout(false);
            this.fileInfo_GroupBox.PerformLayout();
            this.info_TabPage1.ResumeLayout(false);
            this.info_TabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
