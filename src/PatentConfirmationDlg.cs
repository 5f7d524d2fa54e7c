/*
 * Shows a modal confirmation that uploaded content belongs to the user. OK stays disabled until
 * the check box is ticked, and the box is cleared each time the dialog is shown, so the user must
 * confirm again on every display. The form stays on top, has no control box, and its key handlers
 * mark Alt+F4, Tab, Escape and Enter as handled.
 */
using System;
using System.Windows.Forms;
using Util.Resource;

	/// <summary>
	/// 【機能】著作権の確認ダイアログ
	/// </summary>
	public class PatentConfirmationDlg : Form
	{
		private TableLayoutPanel base_tableLayoutPanel;
		private TableLayoutPanel tableLayoutPanel2;
		private Button button_OK;
		private Button button_Cancel;
		private Label label1;
		private CheckBox checkBox_Confirm;
		
		protected	CResourceReader				resourceReader;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Localizes the captions after building the controls; if either step throws, the form is
		/// disposed and the exception is rethrown.
		/// </summary>
		public PatentConfirmationDlg(CResourceReader _res)
		{
			resourceReader=_res;
			try{
				InitializeComponent();
				label1.Text				= Localize("STRING_LABEL_UPLOAD_PATENT_CONFIRM_ID");
				checkBox_Confirm.Text	= Localize("STRING_LABEL_UPLOAD_PATENT_CONFIRM_CHECKED_ID");
				button_OK.Text			= Localize("STRING_BUTTON_LABEL_PATENT_CONFIRM_DLG_OK_ID");
				button_Cancel.Text		= Localize("STRING_BUTTON_LABEL_PATENT_CONFIRM_DLG_CANCEL_ID");
				Text					= Localize("STRING_PATENT_CONFIRM_DLG_TITLE_NAME_ID");
			}catch{
				Dispose();
				throw;
			}finally{}
		}
		protected override void Dispose( bool disposing ) 
		{
			if(disposing)
			{
				try{
					ReleaseUnmanagedResources();
				}finally{	
					base.Dispose( disposing );
				} 
			}else{
				base.Dispose( disposing );
			}
		}

		private void ReleaseUnmanagedResources()
		{
			if(components!=null)
			{
				IDisposable disposable = components;
				if(disposable!=null)
				{
					disposable.Dispose();
				}
			}
		}

		protected string Localize(string _strID)
		{
			if(resourceReader!=null)
				return resourceReader.GetResourceString(_strID);
			else
				return null;
		}

		private void InitializeComponent()
		{
				this.label1				= new System.Windows.Forms.Label();
				this.checkBox_Confirm	= new System.Windows.Forms.CheckBox();
				this.base_tableLayoutPanel 	= new System.Windows.Forms.TableLayoutPanel();
				this.tableLayoutPanel2 	= new System.Windows.Forms.TableLayoutPanel();
				this.button_Cancel		= new System.Windows.Forms.Button();
				this.button_OK			= new System.Windows.Forms.Button();
				this.base_tableLayoutPanel.SuspendLayout();
				this.tableLayoutPanel2.SuspendLayout();
				this.SuspendLayout();
				//
				//label1
				//
				this.label1.Anchor			= System.Windows.Forms.AnchorStyles.Top;
				this.label1.AutoEllipsis	= true;
				this.label1.AutoSize		= true;
				this.label1.Location		= new System.Drawing.Point(14, 15);
				this.label1.Margin			= new System.Windows.Forms.Padding(10, 15, 5, 8);
				this.label1.MaximumSize		= new System.Drawing.Size(440,70);
				this.label1.Name			= "label1";
				this.label1.Size			= new System.Drawing.Size(440,24);
				this.label1.TabIndex		= 0;
				this.label1.Text			= "自分で作成したオリジナルコンテンツで権利を完全に所有しない限り、テレビ番組、ミュージック ビデオ、コンサート、CM を許可なくアップロードしないでください。";
				//
 				//checkBox_Confirm
 				//
				this.checkBox_Confirm.Anchor 	= System.Windows.Forms.AnchorStyles.Left;
				this.checkBox_Confirm.Location 	= new System.Drawing.Point(30, 47);
				this.checkBox_Confirm.Margin 	= new System.Windows.Forms.Padding(30, 0, 5, 0);
				this.checkBox_Confirm.MaximumSize= new System.Drawing.Size(420, 32);
				this.checkBox_Confirm.Name 		= "checkBox_Confirm";
				this.checkBox_Confirm.Size 		= new System.Drawing.Size(420,32);
				this.checkBox_Confirm.TabIndex 	= 2;
				this.checkBox_Confirm.TabStop 	= false;
				this.checkBox_Confirm.Text 		= "アップロードファイルはすべて私の著作物です。";
				this.checkBox_Confirm.UseVisualStyleBackColor = true;			
				this.checkBox_Confirm.CheckedChanged +=new EventHandler(checkProtectPatentHandling);
				//
				//base_tableLayoutPanel
				//
				this.base_tableLayoutPanel.AutoSize 			  	= true;
				this.base_tableLayoutPanel.ColumnCount 				= 1;
				this.base_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
				this.base_tableLayoutPanel.Controls.Add(this.tableLayoutPanel2, 0, 2);
				this.base_tableLayoutPanel.Controls.Add(this.label1, 0, 0);
				this.base_tableLayoutPanel.Controls.Add(this.checkBox_Confirm, 0, 1);
				this.base_tableLayoutPanel.Dock 					= System.Windows.Forms.DockStyle.Fill;
				this.base_tableLayoutPanel.Location 				= new System.Drawing.Point(0, 0);
				this.base_tableLayoutPanel.Name 					= "base_tableLayoutPanel";
				this.base_tableLayoutPanel.RowCount 				= 3;
				this.base_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
				this.base_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
				this.base_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
				this.base_tableLayoutPanel.Size 					= new System.Drawing.Size(464, 114);
				this.base_tableLayoutPanel.TabIndex 				= 3;

				//
				//tableLayoutPanel2
				//
				this.tableLayoutPanel2.AutoSize 					= true;
				this.tableLayoutPanel2.ColumnCount 					= 3;
				this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
				this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
				this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
				this.tableLayoutPanel2.Controls.Add(this.button_Cancel, 2, 0);
				this.tableLayoutPanel2.Controls.Add(this.button_OK, 1, 0);
				this.tableLayoutPanel2.Dock 						= System.Windows.Forms.DockStyle.Fill;
				this.tableLayoutPanel2.Location 					= new System.Drawing.Point(3, 82);
				this.tableLayoutPanel2.Name 					= "tableLayoutPanel2";
				this.tableLayoutPanel2.RowCount 					= 1;
				this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
				this.tableLayoutPanel2.Size 						= new System.Drawing.Size(458, 29);
				this.tableLayoutPanel2.TabIndex 					= 1;
				//
				//button_Cancel
				//
				this.button_Cancel.AutoSize				= true;
				this.button_Cancel.DialogResult 		= System.Windows.Forms.DialogResult.Cancel;
				this.button_Cancel.Dock 				= System.Windows.Forms.DockStyle.Fill;
				this.button_Cancel.ImeMode 				= System.Windows.Forms.ImeMode.NoControl;
				this.button_Cancel.Location 			= new System.Drawing.Point(385, 3);
				this.button_Cancel.MinimumSize 			= new System.Drawing.Size(50,25);
				this.button_Cancel.Name					= "button_Cancel";
				this.button_Cancel.Size 				= new System.Drawing.Size(70,25);
				this.button_Cancel.TabIndex 			= 0;
				this.button_Cancel.TabStop 				= false;
				this.button_Cancel.Text 				= "キャンセル";
				this.button_Cancel.UseVisualStyleBackColor = true;

				//
				//button_OK
				//
				this.button_OK.AutoSize				= true;
				this.button_OK.DialogResult 		= System.Windows.Forms.DialogResult.OK;
				this.button_OK.Dock 				= System.Windows.Forms.DockStyle.Fill;
				this.button_OK.Enabled 				= false;
				this.button_OK.ImeMode 				= System.Windows.Forms.ImeMode.NoControl;
				this.button_OK.Location 			= new System.Drawing.Point(309, 3);
				this.button_OK.MinimumSize 			= new System.Drawing.Size(50,25);
				this.button_OK.Name 				= "button_OK";
				this.button_OK.Size 				= new System.Drawing.Size(70,25);
				this.button_OK.TabIndex 			= 1;
				this.button_OK.TabStop 				= false;
				this.button_OK.Text 				= "OK";
				this.button_OK.UseVisualStyleBackColor = true;
	
				//
				//PatentConfirmationDlg
				//
				this.AutoScaleDimensions 		= new System.Drawing.SizeF(6F, 12F);
				this.AutoScaleMode 				= System.Windows.Forms.AutoScaleMode.Font;
				this.AutoSize 					= true;
				this.ClientSize 				= new System.Drawing.Size(464, 114);
				this.ControlBox 				= false;
				this.Controls.Add(this.base_tableLayoutPanel);
				this.FormBorderStyle 			= System.Windows.Forms.FormBorderStyle.FixedDialog;
				this.KeyPreview 				= true;
				this.MaximizeBox 				= false;
				this.MinimizeBox 				= false;
				this.Name 						= "PatentConfirmationDlg";
				this.ShowIcon 					= false;
				this.ShowInTaskbar 				= false;
				this.StartPosition 				= System.Windows.Forms.FormStartPosition.CenterScreen;
				this.Text 						= "著作権の確認";
				this.TopMost					= true;
				this.Shown += new EventHandler(this.PatentConfirmationDlg_Shown);


				this.KeyUp += new KeyEventHandler(this.PatentConfirmationDlg_KeyUp);
				this.KeyDown += new KeyEventHandler(this.PatentConfirmationDlg_KeyDown);
				this.base_tableLayoutPanel.ResumeLayout(false);
				this.base_tableLayoutPanel.PerformLayout();
				this.tableLayoutPanel2.ResumeLayout(false);
				this.tableLayoutPanel2.PerformLayout();
				this.ResumeLayout(false);
				this.PerformLayout();
		}

		private void checkProtectPatentHandling(object sender,EventArgs e)
		{
			// OK's enabled state follows the check box, and the designer starts OK disabled.
			button_OK.Enabled = checkBox_Confirm.Checked;
		}

		private void PatentConfirmationDlg_Shown(object sender, System.EventArgs e)
		{
			// Clearing the box raises CheckedChanged only if the box was checked, which disables
			// OK again on a repeat display.
			checkBox_Confirm.Checked=false;
		}

		//アクセスコントロールする処理
		private void PatentConfirmationDlg_KeyDown(object sender,KeyEventArgs ke)
		{
			if(ke.Alt	&& ke.KeyCode == Keys.F4)	ke.Handled = true;
			if(ke.KeyCode == Keys.Tab)				ke.Handled = true;
			if(ke.KeyCode == Keys.Escape)       	ke.Handled = true;
			if(ke.KeyCode == Keys.Enter)            ke.Handled = true;

		}
		//アクセスコントロールする処理
		private void PatentConfirmationDlg_KeyUp(object sender,KeyEventArgs ke)
		{
			if(ke.Alt	&& ke.KeyCode == Keys.F4)	ke.Handled = true;
			if(ke.KeyCode == Keys.Tab)				ke.Handled = true;
			if(ke.KeyCode == Keys.Escape)       	ke.Handled = true;
			if(ke.KeyCode == Keys.Enter)			ke.Handled = true;

		}
	}
