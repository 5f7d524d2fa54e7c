/*
 * Covers CUserData's registry storage of login and proxy settings, the network settings dialog
 * driven through FormDriver, the category list and its failure messages in the main window, and
 * the GUI_TYPE rule for the quality group. Login and proxy values live under HKEY_CURRENT_USER per
 * application name, so those tests use a fresh name built from a GUID. The dialog tests show the
 * form, pump messages with Application.DoEvents and call its OK handler directly. DialogAnswerer
 * records the text of any message box shown meanwhile.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Win32;
using Util.Registry;
using Util.RegistryAccess;
using Util.Resource;
using Xunit;

// Network settings and login memory, through CUserData and the network dialog; the categories
// at start; the quality group's setting.
public class SettingsTests : IClassFixture<Uploader>
{
    readonly Uploader uploader;

    public SettingsTests(Uploader uploader)
    {
        this.uploader = uploader;
    }

    /// <summary>
    /// Exposes the protected Decrypt of CRegistryAccess so a stored value can be tried with a
    /// different key.
    /// </summary>
    class KeyProbe : CRegistryAccess
    {
        public string DecryptWith(string data, string key) { return Decrypt(data, key); }
    }

    [Fact]
    public void LoginIsKeptPerUserWithThePasswordEncrypted()
    {
        // The GUID in the name keeps each run on a key that no earlier run wrote.
        string app = "LoginTest" + Guid.NewGuid().ToString("N");
        using (CUserData userData = new CUserData(app))
        {
            string user = "x", password = "x";
            // With nothing stored, both outputs are overwritten with empty strings rather than
            // left as x.
            userData.GetLoginData(ref user, ref password);
            Assert.Equal("", user);
            Assert.Equal("", password);
            userData.SetLoginData("alice", "s3cret pass");
        }

        // Reads the raw registry value: it must not contain the password text, and decrypting it
        // with another key must throw a CryptographicException.
        string stored = (string)Registry.GetValue(@"HKEY_CURRENT_USER\Software\Lorvolin\" + app + @"\YouTube\Login", "Password", null);
        Assert.DoesNotContain("s3cret", stored);
        Assert.ThrowsAny<CryptographicException>(() => new KeyProbe().DecryptWith(stored, "another key text"));

        using (CUserData userData = new CUserData(app))
        {
            string user = null, password = null;
            userData.GetLoginData(ref user, ref password);
            Assert.Equal("alice", user);
            Assert.Equal("s3cret pass", password);

            // The same password stored again gives another value; a value stored by the earlier
            // cipher is still read.
            userData.SetLoginData("alice", "s3cret pass");
            Assert.NotEqual(stored, Registry.GetValue(@"HKEY_CURRENT_USER\Software\Lorvolin\" + app + @"\YouTube\Login", "Password", null));
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\Lorvolin\" + app + @"\YouTube\Login", "Password", "HhsMr3YfybNdqbAjw8oVUA==");
            userData.GetLoginData(ref user, ref password);
            Assert.Equal("s3cret pass", password);
        }
    }

    /// <summary>
    /// Shows the dialog with the given data and pumps pending messages, so its controls are loaded
    /// before they are read or set.
    /// </summary>
    static NetWorkSettingDlg OpenDialog(CResourceReader resourceReader, tabProxySettingData data)
    {
        NetWorkSettingDlg dialog = new NetWorkSettingDlg(resourceReader);
        dialog.SetProxyData(data);
        dialog.Show();
        Application.DoEvents();
        return dialog;
    }

    /// <summary>
    /// Chooses the specified-proxy option, enables the proxy server, fills in the address and port,
    /// then calls the OK button's handler.
    /// </summary>
    static void Specify(NetWorkSettingDlg dialog, string address, string port)
    {
        FormDriver.Get<RadioButton>(dialog, "useProxySetting_RadioButton").Checked = true;
        FormDriver.Get<CheckBox>(dialog, "useProxyServer_CheckBox").Checked = true;
        FormDriver.Get<TextBox>(dialog, "serverAdress_TextBox").Text = address;
        FormDriver.Get<TextBox>(dialog, "serverPort_TextBoxt").Text = port;
        FormDriver.Call(dialog, "button2_Click", null, EventArgs.Empty);
    }

    [Fact]
    public void SpecifiedProxyIsStoredAndShownAgain()
    {
        string app = "ProxyTest" + Guid.NewGuid().ToString("N");
        using (CResourceReader resourceReader = new CResourceReader())
        using (CUserData userData = new CUserData(app))
        {
            tabProxySettingData data = new tabProxySettingData();
            // With nothing stored under this name, both the proxy-server flag and the IE-setting
            // flag come back true.
            userData.GetProxyDataFromApri(ref data);
            Assert.True(data.UseProxyServer && data.UseIEProxySetting);

            NetWorkSettingDlg dialog = OpenDialog(resourceReader, data);
            Specify(dialog, "127.0.0.1", "8080");
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            tabProxySettingData result = null;
            dialog.GetProxyData(ref result);
            // The dialog's result is stored here and read back through a new CUserData for the
            // same name, showing it reached the registry.
            userData.SetProxyDataFromApri(result);

            tabProxySettingData stored = new tabProxySettingData();
            new CUserData(app).GetProxyDataFromApri(ref stored);
            Assert.False(stored.UseIEProxySetting);
            Assert.True(stored.UseProxyServer);
            Assert.Equal("127.0.0.1", stored.ServerAddress);
            Assert.Equal("8080", stored.Port);

            // Reopening with the stored data shows the address again and selects the
            // specified-proxy option.
            NetWorkSettingDlg reopened = OpenDialog(resourceReader, stored);
            Assert.Equal("127.0.0.1", FormDriver.Get<TextBox>(reopened, "serverAdress_TextBox").Text);
            Assert.True(FormDriver.Get<RadioButton>(reopened, "useProxySetting_RadioButton").Checked);
            reopened.Dispose();

            // A dialog that was never given SetProxyData still returns the values typed into it.
            NetWorkSettingDlg unset = new NetWorkSettingDlg(resourceReader);
            unset.Show();
            Specify(unset, "127.0.0.2", "8081");
            unset.GetProxyData(ref result);
            Assert.Equal("127.0.0.2", result.ServerAddress);
            unset.Dispose();
        }
    }

    [Theory]
    [InlineData("abc..d", "8080", "STRING_MESSAGE_NETWORK_SETTINGS_DLG_ERROR_ADDRESS_ID")]
    [InlineData("127.0.0.1", "x", "STRING_MESSAGE_NETWORK_SETTINGS_DLG_ERROR_PORT_ID")]
    public void BadProxyIsRefusedAndTheDialogStays(string address, string port, string messageId)
    {
        using (CResourceReader resourceReader = new CResourceReader())
        using (DialogAnswerer answerer = new DialogAnswerer())
        {
            NetWorkSettingDlg dialog = OpenDialog(resourceReader, new tabProxySettingData());
            Specify(dialog, address, port);

            Assert.Equal(new[] { resourceReader.GetResourceString(messageId) }, answerer.Messages);
            Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
            Assert.True(dialog.Visible);
            dialog.Dispose();
        }
    }

    [Fact]
    public void CategoriesFillTheListOrTheWarningShowsAndTheNetworkButtonExplains()
    {
        string list = uploader.List(uploader.Clip("a.mpg"));
        using (Lorvolin.DORTALOR.NWBG.CNG.YouTubeUploader form = uploader.Open("-v", "-l", list))
        {
            // With the service reachable, the category box is filled and starts with Film &
            // Animation.
            Assert.Equal("Film & Animation", FormDriver.Get<ComboBox>(form, "category_ComboBox").Items[0]);
        }

        string key = @"HKEY_LOCAL_MACHINE\SOFTWARE\Lorvolin\CNG\YTUploader\YouTube\Settings";
        object url = Registry.GetValue(key, "ServiceURL", null);
        // Port 9 on loopback serves as a service address that gives no categories; the earlier URL
        // is written back at the end.
        Registry.SetValue(key, "ServiceURL", "http://127.0.0.1:9/");
        using (CResourceReader resourceReader = new CResourceReader())
        using (DialogAnswerer answerer = new DialogAnswerer())
        using (Lorvolin.DORTALOR.NWBG.CNG.YouTubeUploader form = uploader.Open("-v", "-l", list))
        {
            // Any dialog opened while the window runs has its OK handler called at once.
            answerer.Dialog = dialog => FormDriver.Call(dialog, "button2_Click", null, EventArgs.Empty);
            // With no categories at start, no clip is selected. Two messages are recorded: the
            // category error joined to the general upload error, then the network-settings notice
            // after the network button is pressed.
            Assert.Equal("0", FormDriver.Get<Label>(form, "numSelectedFile_Label").Text);
            FormDriver.Call(form, "network_Button_Click", null, EventArgs.Empty);

            Assert.Equal(new[] {
                resourceReader.GetResourceString("STRING_MESSAGE_EXECUTE_GET_ERROR_YOUTUBE_CATEGORY_ID") + "\n\n" + resourceReader.GetResourceString("STRING_MESSAGE_UPLOAD_ERROR_OTHER_ID"),
                resourceReader.GetResourceString("STRING_MESSAGE_NETWORK_ERROR_NETWORK_SETTINGS_ID") }, answerer.Messages);
        }
        Registry.SetValue(key, "ServiceURL", url);
    }

    [Theory]
    [InlineData(1, false, false)]
    [InlineData(0, false, true)]
    [InlineData(0, true, false)]
    public void QualityGroupIsHiddenByGuiTypeOneOrByStd(int guiType, bool std, bool shown)
    {
        // GUI_TYPE 1, or the -std option, hides groupBox1, so only GUI_TYPE 0 without -std shows
        // it. The value is set back to 0 after the window closes.
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Lorvolin\CNG\YTUploader\YouTube\Settings", "GUI_TYPE", guiType);
        string list = uploader.List(uploader.Clip("a.mpg"));
        using (Lorvolin.DORTALOR.NWBG.CNG.YouTubeUploader form = uploader.Open(std ? new[] { "-std", "-v", "-l", list } : new[] { "-v", "-l", list }))
        {
            Assert.Equal(shown, FormDriver.Get<GroupBox>(form, "groupBox1").Visible);
        }
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Lorvolin\CNG\YTUploader\YouTube\Settings", "GUI_TYPE", 0);
    }
}
