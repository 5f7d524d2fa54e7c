/*
 * Drives the main YouTubeUploader window, opened by the shared Uploader fixture with -v, -l and a
 * list file, and reads its private fields and controls through FormDriver. The helpers read the
 * slot list, which holds one UploadFileInfo per accepted clip, and the tab texts; IsPicture tells
 * a real thumbnail from a flat one. Other tests call static helpers directly: the file-type and
 * encode rules, the recorded date of a MOD clip with a MOI file beside it, and the file-name and
 * folder utilities. The fixture is shared across the class, so each test writes its own files into
 * uploader.Folder.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lorvolin.DORTALOR.NWBG.CNG;
using Lorvolin.DORTALOR.NWBG.CNG.YouTubeUpLoaderDialog;
using movieep;
using Xunit;

// Search, file info, selection and copying info, through the main window, and the rules they
// rest on.
public class SearchTests : IClassFixture<Uploader>
{
    /// <summary>
    /// One fixture instance supplies clips, list files and opened windows to every test in this
    /// class.
    /// </summary>
    readonly Uploader uploader;

    public SearchTests(Uploader uploader)
    {
        this.uploader = uploader;
    }

    static UploadFileInfo[] Slots(YouTubeUploader form)
    {
        // Reads the window's private uploadFileInfoList; each entry holds a clip's thumbnail view
        // and its info tab.
        return FormDriver.Get<ArrayList>(form, "uploadFileInfoList").Cast<UploadFileInfo>().ToArray();
    }

    static string[] Tabs(YouTubeUploader form)
    {
        return FormDriver.Get<TabControl>(form, "info_TabControl").TabPages.Cast<TabPage>().Select(tab => tab.Text).ToArray();
    }

    /// <summary>
    /// Samples 12 pixels along the row one third of the way down, and counts more than 3 distinct
    /// colours as a picture, so a blank or single-colour image fails. For a 120-pixel-wide bitmap
    /// the samples fall at x = 0, 10, ..., 110.
    /// </summary>
    static bool IsPicture(Image image)
    {
        Bitmap bitmap = (Bitmap)image;
        return Enumerable.Range(0, 12).Select(x => bitmap.GetPixel(x * bitmap.Width / 12, bitmap.Height / 3)).Distinct().Count() > 3;
    }

    [Fact]
    public void SearchShowsEachHandledClipWithItsOwnPictureAndTicksIt()
    {
        string notes = Path.Combine(uploader.Folder, "notes.txt");
        File.WriteAllText(notes, "not a clip");
        // The list mixes three clips with a path that does not exist and a text file. Only the
        // three clips become slots, so the found count reads 3/3.
        using (YouTubeUploader form = uploader.Open("-v", "-l", uploader.List(uploader.Clip("a.mpg"), uploader.Clip("b.m2ts"), "/no/such/clip.mpg", notes, uploader.Clip("c.mov"))))
        {
            UploadFileInfo[] slots = Slots(form);
            Assert.Equal(3, slots.Length);
            Assert.Equal("3/3", FormDriver.Get<Label>(form, "numFindFile_Label").Text);
            Assert.All(slots, slot => Assert.True(IsPicture(slot.thumbnailView.pictureBox.Image)));
            Assert.All(slots, slot => Assert.True(slot.thumbnailView.checkBox.Checked));
            // Each clip gets a tab named after its file name without the extension, in list order.
            Assert.Equal(new[] { "a", "b", "c" }, Tabs(form));
        }
    }

    [Fact]
    public void ClickedClipShowsItsRecordedDateDurationAndSize()
    {
        string clip = uploader.Clip("b.m2ts");
        using (YouTubeUploader form = uploader.Open("-v", "-l", uploader.List(uploader.Clip("a.mpg"), clip)))
        {
            PictureBox picture = Slots(form)[1].thumbnailView.pictureBox;
            // Calls the click handler directly; it highlights the slot's panel in orange (255,
            // 128, 0) and fills the info labels.
            FormDriver.Call(form, "pictureBox_MouseClick", picture, null);

            Assert.Equal(Color.FromArgb(255, 128, 0), picture.Parent.BackColor);
            // The recorded date shown for this clip is the file's last write time, written with
            // slashes and a 24-hour clock.
            Assert.Equal(File.GetLastWriteTime(clip).ToString("yyyy/MM/dd HH:mm:ss"), FormDriver.Get<Label>(form, "recorded_Value_Label").Text);
            // For the b.m2ts sample, the duration and size labels read 00:03 and 1 MB.
            Assert.Equal("00:03", FormDriver.Get<Label>(form, "duration_Value_Label").Text);
            Assert.Equal("1 MB", FormDriver.Get<Label>(form, "fileSize_Value_Label").Text);
        }
    }

    [Fact]
    public void EleventhClipIsRefusedAndAnUntickedClipKeepsWhatWasTyped()
    {
        // Eleven copies of one clip, m1 to m11, so only the limit and not the content decides
        // which clips are ticked.
        string[] clips = Enumerable.Range(1, 11).Select(n => Path.Combine(uploader.Folder, "m" + n + ".mpg")).ToArray();
        foreach (string clip in clips) File.Copy(uploader.Clip("a.mpg"), clip, true);
        // Catches message boxes shown while the window runs and records their texts in Messages.
        using (DialogAnswerer answerer = new DialogAnswerer())
        using (YouTubeUploader form = uploader.Open("-v", "-l", uploader.List(clips)))
        {
            UploadFileInfo[] slots = Slots(form);
            // Only the first 10 clips are ticked when the window opens; sizeSelected holds the
            // total size of the ticked clips.
            Assert.Equal(10, slots.Count(slot => slot.thumbnailView.checkBox.Checked));
            long size = FormDriver.Get<long>(form, "sizeSelected");

            // Ticking the eleventh clip is undone at once and the selected size stays the same.
            // One message is shown, built from the max-files format with 10.
            slots[10].thumbnailView.checkBox.Checked = true;
            Assert.False(slots[10].thumbnailView.checkBox.Checked);
            Assert.Equal(size, FormDriver.Get<long>(form, "sizeSelected"));
            Assert.Equal(new[] { string.Format(FormDriver.Call(form, "GetResourceString", "STRING_FORMAT_MAX_UPLOAD_FILES_ID").ToString(), 10) }, answerer.Messages);

            // Unticking removes the clip's tab but keeps the typed title. Ticking it again puts
            // the tab back in first place, with the title still there.
            slots[0].contInfoTab.titleTextBox.Text = "kept title";
            slots[0].thumbnailView.checkBox.Checked = false;
            Assert.DoesNotContain("m1", Tabs(form));
            slots[0].thumbnailView.checkBox.Checked = true;
            Assert.Equal("m1", Tabs(form)[0]);
            Assert.Equal("kept title", slots[0].contInfoTab.titleTextBox.Text);
        }
    }

    [Fact]
    public void CopyGivesEverySelectedClipTheSelectedTabsInformation()
    {
        using (YouTubeUploader form = uploader.Open("-v", "-l", uploader.List(uploader.Clip("a.mpg"), uploader.Clip("b.m2ts"), uploader.Clip("c.mov"))))
        {
            UploadFileInfo[] slots = Slots(form);
            // The second clip's tab is selected and filled in. The copy handler then applies its
            // title, tags, description, category index 2 and private visibility to every slot, the
            // source included.
            YouTubeContInfoTab source = slots[1].contInfoTab;
            FormDriver.Get<TabControl>(form, "info_TabControl").SelectedTab = source;
            source.titleTextBox.Text = "Title";
            source.tagsTextBox.Text = "cat dog";
            source.descriptionTextBox.Text = "About";
            source.categoryComboBox.SelectedIndex = 2;
            source.privateRadioButton.Checked = true;

            FormDriver.Call(form, "itemCopy_Button_Click", null, EventArgs.Empty);

            Assert.All(slots, slot => Assert.Equal(new object[] { "Title", "cat dog", "About", 2, true, false },
                new object[] { slot.contInfoTab.titleTextBox.Text, slot.contInfoTab.tagsTextBox.Text, slot.contInfoTab.descriptionTextBox.Text,
                    slot.contInfoTab.categoryComboBox.SelectedIndex, slot.contInfoTab.privateRadioButton.Checked, slot.contInfoTab.publicRadioButton.Checked }));
        }
    }

    /// <summary>
    /// The extension alone decides the type, whatever its case or folder, so .MP4 under /tmp
    /// matches .mp4. MOV and unknown files need no encode, and the other kinds do.
    /// </summary>
    [Theory]
    [InlineData("clip.mpg", tagFileContentsType.MPG, true)]
    [InlineData("clip.m2ts", tagFileContentsType.M2TS, true)]
    [InlineData("/tmp/clip.MP4", tagFileContentsType.MP4, true)]
    [InlineData("clip.mp4", tagFileContentsType.MP4, true)]
    [InlineData("MOV001.MOD", tagFileContentsType.MOD, true)]
    [InlineData("clip.mov", tagFileContentsType.MOV, false)]
    [InlineData("clip.txt", tagFileContentsType.UNKNOWN, false)]
    public void EachKindHasItsTargetAndEncodeRule(string name, tagFileContentsType type, bool encode)
    {
        using (CTargetContents target = new CTargetContents(null, new CContentsMediaHDD(), "YTUploader.exe"))
        {
            Assert.Equal(type, CFileOperationUtil.GetFileContentType(name));
            // The FileInfo is built from a bare name, so the files need not exist for either rule.
            Assert.Equal(encode, target.IsNeededEncode(new FileInfo(name)));
        }
    }

    /// <summary>
    /// The first two cases give the same 14-byte MOI and expect its date, with the MOI either free
    /// or held open read-only by another stream. The third case gives a 10-byte MOI and expects the
    /// clip's last write time instead.
    /// </summary>
    [Theory]
    [InlineData(new byte[] { 0, 0, 0, 0, 0, 0, 0x07, 0xDA, 3, 14, 15, 9, 0x04, 0xD2 }, "2010/03/14 15:09:01", false)]
    [InlineData(new byte[] { 0, 0, 0, 0, 0, 0, 0x07, 0xDA, 3, 14, 15, 9, 0x04, 0xD2 }, "2010/03/14 15:09:01", true)]
    [InlineData(new byte[] { 0, 0, 0, 0, 0, 0, 0x07, 0xDA, 13, 14 }, null, false)]
    public void SdVideoTakesItsRecordedDateFromTheMoiElseTheFileTime(byte[] moi, string expected, bool openElsewhere)
    {
        string folder = Path.Combine(uploader.Folder, Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        // The MOD file is a copy of an MPEG clip, and a MOI with the same base name sits beside it
        // in a fresh folder for each case.
        string clip = Path.Combine(folder, "MOV001.MOD");
        File.Copy(uploader.Clip("a.mpg"), clip);
        File.WriteAllBytes(Path.Combine(folder, "MOV001.MOI"), moi);
        YTUploader.CStreamContents component = new YTUploader.CStreamContents(clip);
        // When openElsewhere is set, the MOI stays open with FileShare.Read while the target reads
        // it.
        using (FileStream other = openElsewhere ? new FileStream(Path.Combine(folder, "MOV001.MOI"), FileMode.Open, FileAccess.Read, FileShare.Read) : null)
        using (CTargetContents target = new CTargetContents(null, new CContentsMediaHDD(), "YTUploader.exe"))
        {
            // GetFileBaseInfo stores the recorded date in the component, which is read back below
            // after the target is disposed.
            Assert.True(target.GetFileBaseInfo(component));
        }
        ValueType recorded = null;
        component.GetStreamFileRecorded(ref recorded);
        Assert.Equal(expected ?? File.GetLastWriteTime(clip).ToString("yyyy/MM/dd HH:mm:ss"), ((DateTime)recorded).ToString("yyyy/MM/dd HH:mm:ss"));
    }

    [Fact]
    public void FileOperationsKeepTheClipsNameAndEmptyAWholeFolder()
    {
        // Only the last extension is removed, and a name without one comes back whole.
        Assert.Equal("clip", CFileOperationUtil.GetFileNameWithoutEXT("/tmp/clip"));
        Assert.Equal("clip.mpg", CFileOperationUtil.GetFileNameWithoutEXT("/tmp/clip.mpg.mpg"));
        // CreateFilePath joins folder and name with a backslash and puts the given extension in
        // place of the old one. When the new extension is empty, the old extension is kept.
        Assert.Equal(@"/tmp\clip.mpg", CFileOperationUtil.CreateFilePath("/tmp/clip", ".mpg", ""));
        Assert.Equal(@"/tmp\clip.m2ts", CFileOperationUtil.CreateFilePath("/tmp/clip.m2ts", "", ""));

        string folder = Path.Combine(uploader.Folder, Path.GetRandomFileName());
        Directory.CreateDirectory(Path.Combine(folder, "sub"));
        File.WriteAllText(Path.Combine(folder, "sub", "left.mpg"), "x");
        // With true, PrepareDirectory empties the folder of the given output path, subfolders and
        // their files included.
        CFileOperationUtil.PrepareDirectory(Path.Combine(folder, "out.mpg"), true);
        Assert.Empty(Directory.GetFileSystemEntries(folder));
    }
}
