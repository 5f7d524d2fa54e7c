/*
 * Shows a modal dialog that sets how network access uses a proxy: whether a proxy is used at all,
 * whether the browser's proxy setting is taken, or else a typed address and port. A caller passes
 * a settings object to SetProxyData before showing the dialog. The Shown handler copies that
 * object into the controls and sets which controls are enabled. OK validates the address and then
 * the port, writes the choices back into the stored object and closes, after which GetProxyData
 * returns it. The form has no control box, and its key handlers mark Alt+F4, Tab, Escape and Enter
 * as handled.
 */
using System;
using System.Windows.Forms;
using Util.Resource;
using Util.Registry;

	/// <summary>
	///【機能】ネットワーク設定ダイアログ
	/// </summary>
	public class NetWorkSettingDlg : Form
	{
		private TableLayoutPanel base_tableLayoutPanel;
		private TableLayoutPanel tableLayoutPanel3;
		private GroupBox proxySetintg_GroupBox;
		private TableLayoutPanel tableLayoutPanel1;
		private TextBox serverAdress_TextBox;
		private TextBox serverPort_TextBoxt;
		private Label serverAdress_Label;
		private Label serverPort_Label;
		private CheckBox useProxyServer_CheckBox;
		private RadioButton useProxySetting_RadioButton;
		private RadioButton useIESetting_RadioButton;
		/// <summary>
		/// Source of every caption set in the constructor and of the error messages; it may be
		/// null, and then Localize yields null.
		/// </summary>
		protected	CResourceReader				resourceReader;
		private Button button1;
		private Button button2;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Settings object shared by SetProxyData, the Shown handler, ReturnSettingData and
		/// GetProxyData; it stays null until SetProxyData or a confirmed OK supplies one.
		/// </summary>
		private tabProxySettingData mSetting_Data;

		/// <summary>
		/// Builds the controls, then replaces the designer's Japanese captions with localized
		/// strings; if any step throws, the half-built form is disposed before the exception is
		/// rethrown.
		/// </summary>
		public NetWorkSettingDlg(CResourceReader _res)
		{
			resourceReader = _res;
			try
			{
				InitializeComponent();
				proxySetintg_GroupBox.Text						= Localize("STRING_LABEL_NETWORK_PROXY_SETTINGS_ID");
				useProxyServer_CheckBox.Text					= Localize("STRING_LABEL_NETWORK_USE_PROXY_SERVER_ID");
				serverPort_Label.Text							= Localize("STRING_LABEL_NETWORK_PROXY_SERVER_PORT_ID");
				serverAdress_Label.Text							= Localize("STRING_LABEL_NETWORK_PROXY_SERVER_ADDRESS_ID");
				useProxySetting_RadioButton.Text				= Localize("STRING_LABEL_NETWORK_SPECIFY_PROXY_SETTINGS_ID");
				useIESetting_RadioButton.Text					= Localize("STRING_LABEL_NETWORK_USE_IE_PROXY_SETTINGS_ID");
				button1.Text									= Localize("STRING_BUTTON_LABEL_NETWORK_SETTINGS_DLG_CANCEL_ID");
				button2.Text									= Localize("STRING_BUTTON_LABEL_NETWORK_SETTINGS_DLG_OK_ID");
				Text											= Localize("STRING_NETWORK_SETTINGS_DLG_TITLE_NAME_ID");
			}catch{
				Dispose();
				throw;
			}finally{}
		}
		
		  
		  
		/// <summary>
		/// On explicit disposal the designer container is released first, and the finally makes
		/// sure the base form is still disposed if that release throws.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			if( disposing ) 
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

		/// <summary>
		/// Looks up a caption or message by resource ID; with no reader it returns null, which then
		/// becomes the control's text.
		/// </summary>
		protected string Localize(string _strID)
		{
			if(resourceReader!=null)
				return resourceReader.GetResourceString(_strID);
			else
				return null;
		}

		private void InitializeComponent()
		{
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.base_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.proxySetintg_GroupBox = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.serverAdress_TextBox = new System.Windows.Forms.TextBox();
			this.serverPort_TextBoxt = new System.Windows.Forms.TextBox();
			this.serverAdress_Label = new System.Windows.Forms.Label();
			this.serverPort_Label = new System.Windows.Forms.Label();
			this.useProxyServer_CheckBox = new System.Windows.Forms.CheckBox();
			this.useProxySetting_RadioButton = new System.Windows.Forms.RadioButton();
			this.useIESetting_RadioButton = new System.Windows.Forms.RadioButton();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.base_tableLayoutPanel.SuspendLayout();
			this.proxySetintg_GroupBox.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.SuspendLayout();
			//
			// button1
			//
			this.button1.AutoSize = true;
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button1.Location = new System.Drawing.Point(315, 3);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(70, 25);
			this.button1.TabIndex = 0;
			this.button1.TabStop = false;
			this.button1.Text = "キャンセル";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			//
			// button2
			//
			this.button2.AutoSize = true;
			this.button2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button2.Location = new System.Drawing.Point(239, 3);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(70, 25);
			this.button2.TabIndex = 1;
			this.button2.TabStop = false;
			this.button2.Text = "OK";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			//
			// base_tableLayoutPanel
			//
			this.base_tableLayoutPanel.AutoSize = true;
			this.base_tableLayoutPanel.ColumnCount = 1;
			this.base_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.base_tableLayoutPanel.Controls.Add(this.proxySetintg_GroupBox, 0, 0);
			this.base_tableLayoutPanel.Controls.Add(this.tableLayoutPanel3, 0, 1);
			this.base_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.base_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.base_tableLayoutPanel.Name = "base_tableLayoutPanel";
			this.base_tableLayoutPanel.RowCount = 2;
			this.base_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.base_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.base_tableLayoutPanel.Size = new System.Drawing.Size(394, 180);
			this.base_tableLayoutPanel.TabIndex = 2;
			//
			// proxySetintg_GroupBox
			//
			this.proxySetintg_GroupBox.Controls.Add(this.tableLayoutPanel1);
			this.proxySetintg_GroupBox.Controls.Add(this.useProxyServer_CheckBox);
			this.proxySetintg_GroupBox.Controls.Add(this.useProxySetting_RadioButton);
			this.proxySetintg_GroupBox.Controls.Add(this.useIESetting_RadioButton);
			this.proxySetintg_GroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.proxySetintg_GroupBox.Location = new System.Drawing.Point(7, 5);
			this.proxySetintg_GroupBox.Margin = new System.Windows.Forms.Padding(7, 5, 7, 0);
			this.proxySetintg_GroupBox.Name = "fileInfo_GroupBox";
			this.proxySetintg_GroupBox.Size = new System.Drawing.Size(380, 138);
			this.proxySetintg_GroupBox.TabIndex = 1;
			this.proxySetintg_GroupBox.TabStop = false;
			this.proxySetintg_GroupBox.Text = "プロキシ設定";
			//
			// tableLayoutPanel1
			//
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.serverAdress_TextBox, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.serverPort_TextBoxt, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.serverAdress_Label, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.serverPort_Label, 1, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 85);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(374, 50);
			this.tableLayoutPanel1.TabIndex = 8;
			//
			// serverAdress_TextBox
			//
			this.serverAdress_TextBox.Location = new System.Drawing.Point(114, 3);
			this.serverAdress_TextBox.MaxLength = 255;
			this.serverAdress_TextBox.Name = "textBox1";
			this.serverAdress_TextBox.Size = new System.Drawing.Size(89, 19);
			this.serverAdress_TextBox.TabIndex = 0;
			this.serverAdress_TextBox.TabStop = false;
			this.serverAdress_TextBox.WordWrap = false;
			//
			// serverPort_TextBoxt
			//
			this.serverPort_TextBoxt.Location = new System.Drawing.Point(114, 28);
			this.serverPort_TextBoxt.MaxLength = 5;
			this.serverPort_TextBoxt.Name = "textBox2";
			this.serverPort_TextBoxt.Size = new System.Drawing.Size(40, 19);
			this.serverPort_TextBoxt.TabIndex = 1;
			this.serverPort_TextBoxt.TabStop = false;
			this.serverPort_TextBoxt.WordWrap = false;
			//
			// serverAdress_Label
			//
			this.serverAdress_Label.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.serverAdress_Label.AutoSize = true;
			this.serverAdress_Label.Location = new System.Drawing.Point(63, 6);
			this.serverAdress_Label.Margin = new System.Windows.Forms.Padding(3, 0, 1, 0);
			this.serverAdress_Label.Name = "label1";
			this.serverAdress_Label.Size = new System.Drawing.Size(47, 12);
			this.serverAdress_Label.TabIndex = 4;
			this.serverAdress_Label.Text = "アドレス：";
			//
			// serverPort_Label
			//
			this.serverPort_Label.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.serverPort_Label.AutoSize = true;
			this.serverPort_Label.Location = new System.Drawing.Point(71, 31);
			this.serverPort_Label.Margin = new System.Windows.Forms.Padding(3, 0, 1, 0);
			this.serverPort_Label.Name = "label2";
			this.serverPort_Label.Size = new System.Drawing.Size(39, 12);
			this.serverPort_Label.TabIndex = 6;
			this.serverPort_Label.Text = "ポート：";
			//
			// useProxyServer_CheckBox
			//
			this.useProxyServer_CheckBox.AutoSize = true;
			this.useProxyServer_CheckBox.Checked = true;
			this.useProxyServer_CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.useProxyServer_CheckBox.Location = new System.Drawing.Point(24, 20);
			this.useProxyServer_CheckBox.Name = "checkBox1";
			this.useProxyServer_CheckBox.Size = new System.Drawing.Size(154, 16);
			this.useProxyServer_CheckBox.TabIndex = 7;
			this.useProxyServer_CheckBox.TabStop = false;
			this.useProxyServer_CheckBox.Text = "プロキシサーバーを使用する";
			this.useProxyServer_CheckBox.UseVisualStyleBackColor = true;
			this.useProxyServer_CheckBox.CheckedChanged += new System.EventHandler(this.useProxyServer_CheckBox_CheckedChanged);
			//
			// useProxySetting_RadioButton
			//
			this.useProxySetting_RadioButton.AutoSize = true;
			this.useProxySetting_RadioButton.Location = new System.Drawing.Point(45, 64);
			this.useProxySetting_RadioButton.Name = "radioButton2";
			this.useProxySetting_RadioButton.Size = new System.Drawing.Size(137, 16);
			this.useProxySetting_RadioButton.TabIndex = 2;
			this.useProxySetting_RadioButton.Text = "プロキシ設定を指定する";
			this.useProxySetting_RadioButton.UseVisualStyleBackColor = true;
			this.useProxySetting_RadioButton.CheckedChanged += new System.EventHandler(this.useProxySetting_RadioButton_CheckedChanged);
			//
			// useIESetting_RadioButton
			//
			this.useIESetting_RadioButton.AutoSize = true;
			this.useIESetting_RadioButton.Checked = true;
			this.useIESetting_RadioButton.Location = new System.Drawing.Point(45, 43);
			this.useIESetting_RadioButton.Name = "radioButton1";
			this.useIESetting_RadioButton.Size = new System.Drawing.Size(213, 16);
			this.useIESetting_RadioButton.TabIndex = 6;
			this.useIESetting_RadioButton.TabStop = true;
			this.useIESetting_RadioButton.Text = "Internet Explorerのプロキシ設定を使用";
			this.useIESetting_RadioButton.UseVisualStyleBackColor = true;
			//
			// tableLayoutPanel3
			//
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.ColumnCount = 3;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.Controls.Add(this.button2, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.button1, 2, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 146);
			this.tableLayoutPanel3.Name = "tableLayoutPanel2";
			this.tableLayoutPanel3.RowCount = 1;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.Size = new System.Drawing.Size(388, 31);
			this.tableLayoutPanel3.TabIndex = 0;
			//
			// NetWorkSettingDlg
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(394, 180);
			this.ControlBox = false;
			this.Controls.Add(this.base_tableLayoutPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NetWorkSettingDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ネットワーク設定";
			this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.NetWorkSettingDlg_PreviewKeyDown);
			this.Shown += new System.EventHandler(this.NetWorkSettingDlg_Shown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NetWorkSettingDlg_KeyUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NetWorkSettingDlg_KeyDown);
			this.base_tableLayoutPanel.ResumeLayout(false);
			this.base_tableLayoutPanel.PerformLayout();
			this.proxySetintg_GroupBox.ResumeLayout(false);
			this.proxySetintg_GroupBox.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// The address check runs before the port check, so only the first failure is reported and
		/// the dialog stays open. Unlike the cancel button, this button has no designer
		/// DialogResult, so only the success branch closes the form.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			string dialogText;
			string dialogText2;
			string dialogCaption;
			dialogText		= null;
			dialogCaption	= null;
			dialogText2		= null;
			string  caption;
			if(!CheckIPAddress())
			{
				dialogText	= Localize("STRING_MESSAGE_NETWORK_SETTINGS_DLG_ERROR_ADDRESS_ID");
				caption		= Localize("STRING_MESSAGE_NETWORK_ERROR_CAPTION_ID");

				MessageBox.Show(dialogText,caption,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}else if(!CheckPort()){
				dialogText2 = Localize("STRING_MESSAGE_NETWORK_SETTINGS_DLG_ERROR_PORT_ID");
				caption		= Localize("STRING_MESSAGE_NETWORK_ERROR_CAPTION_ID");

				MessageBox.Show(dialogText2,caption,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}else{
				// The settings are copied out before the dialog closes, so GetProxyData returns
				// what was confirmed with OK.
				ReturnSettingData();
				this.DialogResult=DialogResult.OK;	
				this.Close();
			}
		}

		/// <summary>
		/// The designer already gives this button DialogResult.Cancel, so a click closes the modal
		/// dialog without writing the settings object.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			
				this.DialogResult=DialogResult.Cancel;
		}

		private void useProxyServer_CheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			ProxyServerUseChanged();
		}

		private void useProxySetting_RadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			useProxySetChanged();
		}
		//アクセスコントロールする処理
		private void NetWorkSettingDlg_KeyDown(object sender,KeyEventArgs ke)
		{
			// KeyPreview is on, so the form sees these keys before the focused control and marks
			// Alt+F4, Tab, Escape and Enter as handled.
			if(ke.Alt	&& ke.KeyCode == Keys.F4)	ke.Handled = true;
			if(ke.KeyCode == Keys.Tab)				ke.Handled = true;
			if(ke.KeyCode == Keys.Escape)       	ke.Handled = true;
			if(ke.KeyCode == Keys.Enter)            ke.Handled = true;

		}
		//アクセスコントロールする処理
		private void NetWorkSettingDlg_KeyUp(object sender,KeyEventArgs ke)
		{
			if(ke.Alt	&& ke.KeyCode == Keys.F4)	ke.Handled = true;
			if(ke.KeyCode == Keys.Tab)				ke.Handled = true;
			if(ke.KeyCode == Keys.Escape)       	ke.Handled = true;
			if(ke.KeyCode == Keys.Enter)			ke.Handled = true;

		}
		//サーバーアドレス、ポートの有効、無効化を行う
		private void ProxySettingChanged(bool isUsed)
		{
			// The two boxes and their labels are switched together, so they share one enabled
			// state.
			serverAdress_TextBox.Enabled					= isUsed;
			serverPort_TextBoxt.Enabled						= isUsed;
			serverAdress_Label.Enabled						= isUsed;
			serverPort_Label.Enabled						= isUsed;
		}
		//プロキシサーバーの設定ラジオボタン有効、無効化
		private void ProxySetRadioButtonChanged(bool isUsed)
		{
			useProxySetting_RadioButton.Enabled				= isUsed;
			useIESetting_RadioButton.Enabled				= isUsed;
		}
		//設定内容を返す
		private void ReturnSettingData()
		{
			// Without SetProxyData there is no settings object yet, so one is made for the choice.
			if(this.mSetting_Data == null)	this.mSetting_Data = new tabProxySettingData();
			// The use-proxy flag is copied in every case. Address and port are kept only when the
			// manual option is chosen and the check box is checked; otherwise both become empty
			// strings. For example, proxy checked with the browser option selected stores
			// UseIEProxySetting true and an empty address and port.
			if(useProxyServer_CheckBox.Checked == true)this.mSetting_Data.UseProxyServer = true;
			else											this.mSetting_Data.UseProxyServer = false;

			if(useIESetting_RadioButton.Checked == true)
			{
				this.mSetting_Data.UseIEProxySetting	= true;
				this.mSetting_Data.ServerAddress		= "";
				this.mSetting_Data.Port					= "";
			}else{
				this.mSetting_Data.UseIEProxySetting	= false;
				if(useProxyServer_CheckBox.Checked == true)
				{
					this.mSetting_Data.ServerAddress	= this.serverAdress_TextBox.Text;
					this.mSetting_Data.Port				= this.serverPort_TextBoxt.Text;
				}else{
					this.mSetting_Data.ServerAddress	= "";
					this.mSetting_Data.Port				= "";
				}
			}
		}
		//現設定をセットする
		private void InitSettingData()
		{
			// Mirrors ReturnSettingData and needs mSetting_Data to be non-null, which the Shown
			// handler checks. Setting Checked here raises the CheckedChanged handlers while the
			// copy is in progress.
			if(this.mSetting_Data.UseProxyServer == true)
				useProxyServer_CheckBox.Checked=true;
			else
				useProxyServer_CheckBox.Checked=false;

			if(this.mSetting_Data.UseIEProxySetting == true)
			{
				useIESetting_RadioButton.Checked=true;
				useProxySetting_RadioButton.Checked=false;
				serverAdress_TextBox.Text="";
				serverPort_TextBoxt.Text="";
			}else{
				useIESetting_RadioButton.Checked=false;
				useProxySetting_RadioButton.Checked=true;
				if(this.mSetting_Data.UseProxyServer == true)
				{
					this.serverAdress_TextBox.Text	= this.mSetting_Data.ServerAddress;
					this.serverPort_TextBoxt.Text	= this.mSetting_Data.Port;
				}else{
					serverAdress_TextBox.Text		="";
					serverPort_TextBoxt.Text		="";
				}
			}
		}
		//入力されたIPアドレスが正確かどうか
		private bool CheckIPAddress()
		{
			// Only the manual proxy case is checked; with the check box off or the browser option
			// selected, this returns true without reading the text.
			if(useProxyServer_CheckBox.Checked== true&&useProxySetting_RadioButton.Checked == true)
			{
				string strIP = serverAdress_TextBox.Text;
				char[] StrSepara =new char[]{'.'};
				string[] astrOctet=null;
				astrOctet =strIP.Split(StrSepara );

				try
				{
					//数値かどうかのチェック
					foreach(string strOctet in astrOctet){Convert.ToInt32(strOctet);}
					//１アドレスが４つかどうかのチェック
					if(astrOctet.Length == 4)
					{
					System.Net.IPAddress Adress;//アドレス格納用
					//存在するかどうかのチェック
					return System.Net.IPAddress.TryParse(strIP , out Adress);
					}
					else	return false;
				}catch{
					try{//ドメインチェック
						strIP = strIP.Replace("http://","");
						System.Net.WebProxy mProxy = new System.Net.WebProxy(strIP,80);
					}catch{
						return false ;
					}
				}
			}
			return true;
		}
		//入力されたポートが正確かどうか
		private bool CheckPort()
		{
			// Skipped unless the manual proxy is selected. The text must convert to an int, so an
			// empty box fails. It is then given to WebProxy with a fixed loopback host, so a port
			// that the constructor rejects also fails.
			if(useProxyServer_CheckBox.Checked== true&&useProxySetting_RadioButton.Checked == true)
			{
				try
				{
					string _ip	= "127.0.0.1";
					int port	= Convert.ToInt32(serverPort_TextBoxt.Text);
					System.Net.WebProxy mProxy = new System.Net.WebProxy(_ip,port);
				}catch{
					return false ;
				}
			}
			return true;
		}
		//入力されたIPアドレス又はIPアドレスとポートが正確かどうか
		private bool CheckAddressAndPort()
		{
			// Because of short-circuit evaluation, the port is tested only after the address
			// passes.
			if(!CheckIPAddress() || !CheckPort())return false;
			else return true;
		}
		//サーバーへのアクセス方法を変更する
		private void ProxyServerUseChanged()
		{
			// The radio buttons follow the check box, and address and port are enabled only when
			// the box is checked and the manual option is selected.
			if(useProxyServer_CheckBox.Checked==true){
				ProxySetRadioButtonChanged(true);
				if(useProxySetting_RadioButton.Checked==true)
					ProxySettingChanged(true);
				else
					ProxySettingChanged(false);
			}else{
				ProxySetRadioButtonChanged(false);
				ProxySettingChanged(false);
			}
		}
		//サーバーアドレス、ポートの有効、無効化を行う
		private void useProxySetChanged()
		{
			// Gives address and port the same enabled state as ProxyServerUseChanged does, but
			// leaves the radio buttons untouched.
			if(useProxySetting_RadioButton.Checked==true)
			{
				if(useProxyServer_CheckBox.Checked==true)
					ProxySettingChanged(true);
				else
					ProxySettingChanged(false);
			}else{
				ProxySettingChanged(false);
			}
		}
		public void GetProxyData(ref tabProxySettingData _setting_Data)
		{
			// This hands back the stored reference, or null when SetProxyData was never called and
			// OK was never pressed.
			_setting_Data = this.mSetting_Data;
		}
		public void SetProxyData(tabProxySettingData _setting_Data)
		{
			// Stores the caller's object itself, so a confirmed OK later writes the choices into
			// that object.
			this.mSetting_Data =_setting_Data;

		}

		private void NetWorkSettingDlg_Shown(object sender, System.EventArgs e)
		{
			// Without SetProxyData the designer defaults stay in place, with the proxy check box
			// checked and the browser setting selected.
			if(mSetting_Data != null)
			{
				this.InitSettingData();
			}
			// Both run after the copy, so the enabled states match the controls even when no
			// settings were supplied and no CheckedChanged event fired.
			useProxySetChanged();
			ProxyServerUseChanged();
		}

		private void NetWorkSettingDlg_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
		{
			// Marking Tab and Alt+Space as input keys makes them arrive as KeyDown events, where
			// Tab is then marked handled.
			if(e.KeyCode == Keys.Tab)
			{
				e.IsInputKey = true;			
			}
			if(e.Alt && e.KeyCode == Keys.Space)
			{
				e.IsInputKey = true;
			}
		}

	}
