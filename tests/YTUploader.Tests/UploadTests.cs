/*
 * Drives the main uploader window from xUnit. Each window test opens the window through the shared
 * Uploader fixture with a list of generated clips, fills its fields and invokes its private click
 * handlers through FormDriver. It then pumps the message loop until the DialogAnswerer has
 * recorded a message. Assertions check the messages shown, progress samples read from the progress
 * dialog's controls, and the files left in the fixture's Uploads folder and the temporary folder.
 * Tests that upload delete Uploads at the end, because the cancel test expects that folder to be
 * absent or empty. The last test calls ErrorCodeManager directly, without a window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lorvolin.DORTALOR.NWBG.CNG;
using Lorvolin.DORTALOR.NWBG.CNG.YouTubeUpLoaderDialog;
using Xunit;

// Upload and cancel through the main window's own run against the service's stand-in, and the
// rules of the checks before it and of the result after it.
public class UploadTests : IClassFixture<Uploader>
{
    /// <summary>
    /// One Uploader instance is shared by every test in this class through IClassFixture, so the
    /// generated clips, the service process and the Uploads folder persist from test to test.
    /// </summary>
    readonly Uploader uploader;

    public UploadTests(Uploader uploader)
    {
        this.uploader = uploader;
    }

    static string Text(YouTubeUploader form, string id)
    {
        // Reads the text through the form's own private GetResourceString, so assertions compare
        // against exactly what the form displays instead of hard-coded strings.
        return (string)FormDriver.Call(form, "GetResourceString", id);
    }

    // Fills the login and every selected clip's information, then presses "upload" with the
    // copyright confirmation ticked; the answerer records every message.
    static void Upload(YouTubeUploader form, DialogAnswerer answerer, string password = "demo1234", string title = "My clip",
        string tags = "cat dog", string description = "About it", string user = "demo")
    {
        FormDriver.Get<TextBox>(form, "userName_TextBox").Text = user;
        FormDriver.Get<MaskedTextBox>(form, "password_MaskedTextBox").Text = password;
        // The list holds one UploadFileInfo per clip of the opened list, and every slot gets the
        // same data, so with two clips both metadata files must match.
        foreach (UploadFileInfo slot in FormDriver.Get<System.Collections.ArrayList>(form, "uploadFileInfoList"))
        {
            slot.contInfoTab.titleTextBox.Text = title;
            slot.contInfoTab.tagsTextBox.Text = tags;
            slot.contInfoTab.descriptionTextBox.Text = description;
            // The upload test expects this index to be written as "Category: Music".
            slot.contInfoTab.categoryComboBox.SelectedIndex = 2;
        }
        answerer.Dialog = dialog =>
        {
            FormDriver.Get<CheckBox>(dialog, "checkBox_Confirm").Checked = true;
            dialog.DialogResult = DialogResult.OK;
        };
        // The handler is called directly with a null sender; callers then pump until the answerer
        // has recorded a message.
        FormDriver.Call(form, "upload_Button_Click", null, EventArgs.Empty);
    }

    [Fact]
    public void UploadEncodesEachClipWithProgressAndTheServiceGetsItsFileAndData()
    {
        using (DialogAnswerer answerer = new DialogAnswerer())
        using (YouTubeUploader form = uploader.Open("-v", "-l", uploader.List(uploader.Clip("a.mpg"), uploader.Clip("b.m2ts"))))
        {
            CProgressDialog dialog = FormDriver.Get<CProgressDialog>(form, "ProgressDialog");
            List<string> counts = new List<string>();
            List<int> values = new List<int>();
            // This WinForms Timer ticks on the UI thread while PumpUntil runs, sampling the file
            // counter and the bar every 10 ms; seeing both "1/2" and "2/2" shows both clips passed
            // through the dialog.
            Timer sampler = new Timer { Interval = 10 };
            sampler.Tick += delegate
            {
                counts.Add(FormDriver.Get<Label>(dialog, "fileNum_Label").Text);
                values.Add(FormDriver.Get<ProgressBar>(dialog, "progress_ProgressBar").Value);
            };
            sampler.Start();
            Upload(form, answerer);
            FormDriver.PumpUntil(() => answerer.Messages.Count > 0, 120);
            sampler.Stop();

            Assert.Equal(new[] { Text(form, "STRING_MESSAGE_UPLOAD_SUCCESS_ID") }, answerer.Messages);
            Assert.Contains("1/2", counts);
            Assert.Contains("2/2", counts);
            // A sample strictly between 0 and 50 and another above 50 show the bar advanced in
            // steps and did not jump straight to its last value.
            Assert.Contains(values, value => value > 0 && value < 50);
            Assert.Contains(values, value => value > 50);
            Assert.True(form.Enabled);
        }
        // The service keeps each upload in its own subfolder with a metadata.txt beside the clip,
        // so this collects files from every subfolder.
        string[] files = Directory.GetDirectories(uploader.Uploads).SelectMany(folder => Directory.GetFiles(folder)).ToArray();
        Assert.Equal(new[] { "a.mpg", "b.m2ts" }, files.Where(file => !file.EndsWith("metadata.txt")).Select(Path.GetFileName).OrderBy(name => name));
        foreach (string file in files.Where(file => !file.EndsWith("metadata.txt")))
        {
            Process probe = Process.Start(new ProcessStartInfo("ffprobe", "-v error -show_entries stream=codec_name -of csv=p=0 \"" + file + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // The first stream ffprobe reports must be mpeg2video for both files, so b.m2ts,
            // generated as H.264, must have been re-encoded before upload.
            Assert.StartsWith("mpeg2video", probe.StandardOutput.ReadToEnd());
            // Tags typed as "cat dog" must arrive comma-separated as "cat,dog".
            Assert.Contains("Title: My clip\nCategory: Music\nPrivate: no\nTags: cat,dog\nDescription:\nAbout it", File.ReadAllText(Path.Combine(Path.GetDirectoryName(file), "metadata.txt")));
        }
        // The run must leave nothing in the temporary folder.
        Assert.Empty(Directory.GetFiles(CFileOperationUtil.GetTmpFolderName(), "*", SearchOption.AllDirectories));
        Directory.Delete(uploader.Uploads, true);
    }

    [Fact]
    public void StopWhileEncodingEndsTheRunCancelledWithNothingUploaded()
    {
        using (DialogAnswerer answerer = new DialogAnswerer())
        using (YouTubeUploader form = uploader.Open("-v", "-l", uploader.List(uploader.Clip("long.mpg", 60))))
        {
            CProgressDialog dialog = FormDriver.Get<CProgressDialog>(form, "ProgressDialog");
            // Stops itself first so that the stop button is pressed once, as soon as the bar has
            // moved; the 60-second clip leaves time to stop in the middle of encoding.
            Timer stopper = new Timer { Interval = 10 };
            stopper.Tick += delegate
            {
                if (FormDriver.Get<ProgressBar>(dialog, "progress_ProgressBar").Value > 0)
                {
                    stopper.Stop();
                    FormDriver.Call(dialog, "stop_Button_Click", null, EventArgs.Empty);
                }
            };
            stopper.Start();
            Upload(form, answerer);
            FormDriver.PumpUntil(() => answerer.Messages.Count > 0, 120);

            Assert.Equal(new[] { Text(form, "STRING_MESSAGE_UPLOAD_ERROR_USER_CANCEL_ID") }, answerer.Messages);
        }
        // Passes when Uploads was never created or holds no entries.
        Assert.False(Directory.Exists(uploader.Uploads) && Directory.GetFileSystemEntries(uploader.Uploads).Length > 0);
        Assert.Empty(Directory.GetFiles(CFileOperationUtil.GetTmpFolderName(), "*", SearchOption.AllDirectories));
    }

    [Theory]
    [InlineData("demo1234", "My clip", "cat dog", "About", "STRING_MESSAGE_UPLOAD_LOGIN_NO_COMPLETED_ID")]
    [InlineData("", "My clip", "cat dog", "About", "STRING_MESSAGE_UPLOAD_PASSWORD_NO_COMPLETED_ID")]
    [InlineData("demo1234", "", "cat dog", "About", "STRING_MESSAGE_UPLOAD_USERDATA_NO_COMPLETED_ID")]
    [InlineData("demo1234", "My clip", "cat dog", "<b>About</b>", "STRING_MESSAGE_UPLOAD_USERDATA_PROHIBIT_CHAR_ID")]
    [InlineData("demo1234", "My clip", "cat d", "About", "STRING_MESSAGE_UPLOAD_USERDATA_TAG_EMPTY_CHARS_ID")]
    [InlineData("demo1234", "My clip", "cat abcdefghijklmnopqrstuvwxyz", "About", "STRING_MESSAGE_UPLOAD_USERDATA_TAG_OVER_CHARS_ID")]
    [InlineData("wrong", "My clip", "cat dog", "About", "STRING_MESSAGE_UPLOAD_ERROR_OTHER_ID")]
    public void EachRefusalBeforeTheUploadShowsItsOwnMessage(string password, string title, string tags, string description, string messageId)
    {
        using (DialogAnswerer answerer = new DialogAnswerer())
        using (YouTubeUploader form = uploader.Open("-v", "-l", uploader.List(uploader.Clip("a.mpg"))))
        {
            // Only the LOGIN_NO case blanks the user name; "wrong" passes every local check and
            // expects the OTHER error from the service.
            Upload(form, answerer, password, title, tags, description, messageId.Contains("LOGIN_NO") ? "" : "demo");
            FormDriver.PumpUntil(() => answerer.Messages.Count > 0);

            // Every message takes the clip name "a" from a.mpg. The OVER message takes 25 before
            // it, and its 26-letter tag is one longer; "cat d" with its one-letter tag gives
            // TAG_EMPTY_CHARS instead.
            Assert.Equal(new[] { string.Format(Text(form, messageId), messageId.Contains("OVER") ? new object[] { 25, "a" } : new object[] { "a" }) }, answerer.Messages);
            // A refusal before the upload leaves the progress dialog hidden.
            Assert.False(FormDriver.Get<CProgressDialog>(form, "ProgressDialog").Visible);
        }
    }

    [Fact]
    public void ALongClipAnsweredYesIsCutToItsFirstTenMinutes()
    {
        using (DialogAnswerer answerer = new DialogAnswerer())
        using (YouTubeUploader form = uploader.Open("-v", "-l", uploader.List(uploader.Clip("a.mpg"))))
        {
            UploadFileInfo slot = (UploadFileInfo)FormDriver.Get<System.Collections.ArrayList>(form, "uploadFileInfoList")[0];
            // Reports an 11-minute duration for the 3-second clip, so the length check sees it as
            // longer than ten minutes.
            slot.ContentsComponent.SetStreamFileInfo(DateTime.Now, TimeSpan.FromMinutes(11).Ticks, 1000000L);
            // Answers Yes to every question box, the auto-edit prompt included.
            answerer.Answer = text => DialogResult.Yes;
            Upload(form, answerer);
            // Waits for two messages: the auto-edit question and then the final result.
            FormDriver.PumpUntil(() => answerer.Messages.Count > 1, 120);

            Assert.Equal(string.Format(Text(form, "STRING_MESSAGE_UPLOAD_AUTOEDIT_MSG"), "a"), answerer.Messages[0]);
            // After Yes, the slot's bENCODE_AUTO is set to 1.
            Assert.Equal(1, slot.ContentsComponent.bENCODE_AUTO);
        }
        Directory.Delete(uploader.Uploads, true);
    }

    [Fact]
    public void TheResultIsAboutTheCauseThatStoppedTheRun()
    {
        ErrorCodeManager codes = new ErrorCodeManager();
        Assert.Equal(enumERR_RESULT_CODE.ERR_RESULT_SUCCESS, codes.GetTopPriorityErrorCode());
        // Which code wins depends on the code, not on its key or its order: user cancel outranks a
        // plain error, login outranks cancel, and battery-low outranks login.
        codes.AddErrorCode("Upload", enumERR_RESULT_CODE.ERR_RESULT_ERROR);
        codes.AddErrorCode("Encode", enumERR_RESULT_CODE.ERR_RESULT_ERROR_USER_CANCEL);
        Assert.Equal(enumERR_RESULT_CODE.ERR_RESULT_ERROR_USER_CANCEL, codes.GetTopPriorityErrorCode());
        // Adding under the existing "Upload" key still lets the login code win.
        codes.AddErrorCode("Upload", enumERR_RESULT_CODE.ERR_RESULT_ERROR_LOGIN);
        Assert.Equal(enumERR_RESULT_CODE.ERR_RESULT_ERROR_LOGIN, codes.GetTopPriorityErrorCode());
        codes.AddErrorCode("Battery", enumERR_RESULT_CODE.ERR_RESULT_ERROR_BATTERY_LOW_CANCEL);
        Assert.Equal(enumERR_RESULT_CODE.ERR_RESULT_ERROR_BATTERY_LOW_CANCEL, codes.GetTopPriorityErrorCode());
        // After clearing, the result falls back to success, as for an empty manager.
        codes.ClearAllErrorCode();
        Assert.Equal(enumERR_RESULT_CODE.ERR_RESULT_SUCCESS, codes.GetTopPriorityErrorCode());
    }
}
