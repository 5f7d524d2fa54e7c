/*
 * Runs the scene-edit and preview controls against a real MPEG-TS clip that ffmpeg writes into a
 * per-instance temporary folder, with the editor and previewer executable paths written to the
 * registry settings key. The constructor builds the clip, reads it through m_Target into a
 * CContentsComponent and makes it the only child of m_Composite. Each test then drives a control
 * through Init, SetParam and DoWork in that order, plus FinalizeUpdate for edits, and checks the
 * component it produces. Dispose releases the target, deletes the temporary folder and removes the
 * scene-edit app's temporary files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Lorvolin.DORTALOR.NWBG.CNG;
using Microsoft.Win32;
using movieep;
using Xunit;
using YTUploader;

// Scene edit and preview through their controls with the stand-in editor and previewer, and the
// content-info files they are handed.
public class SceneEditTests : IDisposable
{
    /// <summary>
    /// Folder of helper executables, resolved three levels above the test binaries' base directory;
    /// the editor, the previewer and the previewer's log file live under it.
    /// </summary>
    static readonly string s_strStubs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs");
    const string SETTINGS = @"HKEY_LOCAL_MACHINE\SOFTWARE\Lorvolin\CNG\YTUploader\Settings";
    /// <summary>
    /// Random folder name under the system temp path, so each instance gets its own clip and no two
    /// runs share files.
    /// </summary>
    readonly string m_strTmp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    /// <summary>
    /// Target used to read clips, their info and thumbnails; it is built with a hard-disk media
    /// object and disposed in Dispose.
    /// </summary>
    readonly CTargetContents m_Target = new CTargetContents(null, new CContentsMediaHDD(), "YTUploader.exe");
    readonly CCompositeContents m_Composite;
    readonly CContentsComponent m_Clip;

    public SceneEditTests()
    {
        string strClip = Path.Combine(m_strTmp, "clip.m2ts");
        Directory.CreateDirectory(m_strTmp);
        // Writes a 4-second 160x120 test pattern at 25 fps with a sine tone, as MPEG-2 video and
        // MP2 audio in an MPEG-TS container. WaitForExit makes sure the file is complete before it
        // is read below.
        Process.Start(new ProcessStartInfo("ffmpeg", "-v error -f lavfi -i testsrc=d=4:s=160x120:r=25 -f lavfi -i sine=d=4 " +
            "-c:v mpeg2video -c:a mp2 -f mpegts \"" + strClip + "\"") { UseShellExecute = false }).WaitForExit();
        // Points the application root key at the YTUploader subkey, so the Settings values written
        // next are the ones the controls look up.
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Lorvolin\CNG", "AppRootRegistryPath", @"SOFTWARE\Lorvolin\CNG\YTUploader");
        Registry.SetValue(SETTINGS, "SceneEditorPath", Path.Combine(s_strStubs, "SceneEditor", "bin", "SceneEditor.exe"));
        Registry.SetValue(SETTINGS, "PreviewerPath", Path.Combine(s_strStubs, "Previewer", "bin", "Previewer.exe"));
        // The composite is rooted at the temp folder, and the clip read here becomes its single
        // child; the edit test checks that this one child is replaced.
        m_Composite = new CCompositeContents(m_strTmp);
        m_Clip = Read(strClip);
        m_Composite.AddContentsItem(m_Clip);
    }

    /// <summary>
    /// xUnit creates a new instance for each test and disposes it afterwards, so this cleanup runs
    /// after every test.
    /// </summary>
    public void Dispose()
    {
        m_Target.Dispose();
        Directory.Delete(m_strTmp, true);
        CFileOperationUtil.RemoveSceneEditAppTmpFiles();
    }

    CContentsComponent Read(string strPath)
    {
        CContentsComponent component = null;
        // Fails the test if the target refuses the file; ReadInfo then loads the component's
        // details, which Duration needs.
        Assert.True(m_Target.GetContentsComponent(new FileInfo(strPath), ref component));
        return ReadInfo(component);
    }

    // What the window does with a clip it shows: its facts and thumbnail.
    CContentsComponent ReadInfo(CContentsComponent component)
    {
        Image image = null;
        // A 64x48 thumbnail is requested, and both a true result and a non-null image are required
        // before the same component is returned.
        Assert.True(m_Target.GetFileInfo(component, new Size(64, 48), ref image));
        Assert.NotNull(image);
        return component;
    }

    /// <summary>
    /// GetStreamFileInfo fills three boxed values, and the duration is unboxed as a DateTime whose
    /// Ticks count 100 ns units. For the 4-second clip that is about 40,000,000.
    /// </summary>
    static long Duration(CContentsComponent component)
    {
        ValueType recorded = null, duration = null, size = null;
        component.GetStreamFileInfo(ref recorded, ref duration, ref size);
        return ((DateTime)duration).Ticks;
    }

    [Fact]
    public unsafe void SceneEditSwapsInTheClipWithTheScenesTheEditorKept()
    {
        EventToMainSource events = new EventToMainSource();
        CContentsComponent updated = null;
        events.OnUpdateFocusedContentDelegate += component => updated = component;
        // The control is given the composite and reports the replacement clip through
        // OnUpdateFocusedContentDelegate, which is captured in updated.
        CSceneEditExcuteCtrl ctrl = new CSceneEditExcuteCtrl(m_Composite, events);

        Assert.True(ctrl.Init());
        Assert.True(ctrl.SetParam(new CSceneEditExcuteCtrl.CSceneEditAppParam { ContentsComponent = m_Clip, TargetContents = m_Target }));
        // Init, SetParam, DoWork and FinalizeUpdate must each succeed in this order, and the swap
        // is checked only after FinalizeUpdate.
        Assert.True(ctrl.DoWork(null));
        Assert.True(ctrl.FinalizeUpdate());

        CContContents edited = Assert.IsType<CContContents>(ReadInfo(updated));
        Assert.Same(edited, m_Composite.GetChildList().Single());
        Assert.Equal(m_Clip.GetStreamFilePath(), edited.GetStreamFilePath());
        // A quarter of the 4-second clip is 40,000,000 / 4 = 10,000,000 ticks; the range allows
        // 10% either way for the measured duration.
        long quarter = Duration(m_Clip) / 4;
        Assert.InRange(quarter, 9000000, 11000000);
        // The edited clip keeps two of the four quarters, so it lasts exactly 2 * quarter, for
        // example 20,000,000 ticks.
        Assert.Equal(2 * quarter, Duration(edited));
        uint count = 0;
        _SCStrmInfo* scenes = null;
        // The chapter count sizes the scene array that is fetched next. The array is read through
        // a pointer, hence unsafe, and it is released with Module1.delete after the checks.
        edited.GetMChapterNum(&count);
        edited.GetPlayListContents().GetSCStreamInfo(&scenes, count);
        // Scene 0 runs from 0 to quarter and scene 1 runs from 2*quarter to 3*quarter, which are
        // the two ranges the editor kept.
        Assert.Equal(new[] { 0, quarter, 2 * quarter, 3 * quarter },
            new[] { scenes[0].llStartTime, scenes[0].llEndTime, scenes[1].llStartTime, scenes[1].llEndTime });
        Module1.delete(scenes);
    }

    [Fact]
    public void AMissingOrFailingEditorLeavesTheClip()
    {
        CContentsComponent updated = null;
        EventToMainSource events = new EventToMainSource();
        events.OnUpdateFocusedContentDelegate += component => updated = component;
        CSceneEditExcuteCtrl ctrl = new CSceneEditExcuteCtrl(m_Composite, events);
        // A CStreamContents built only from the path has never been read through the target, and
        // DoWork returns false for it.
        CStreamContents unread = new CStreamContents(m_Clip.GetOrgFilePath());

        Assert.True(ctrl.Init());
        Assert.True(ctrl.SetParam(new CSceneEditExcuteCtrl.CSceneEditAppParam { ContentsComponent = unread, TargetContents = m_Target }));
        Assert.False(ctrl.DoWork(null));
        // Pointing SceneEditorPath at a file that does not exist makes Init fail. Neither failure
        // raises the focused-content event.
        Registry.SetValue(SETTINGS, "SceneEditorPath", Path.Combine(m_strTmp, "none.exe"));
        Assert.False(ctrl.Init());
        Assert.Null(updated);
    }

    [Fact]
    public void PreviewStartsThePreviewerWithTheClipsContentInfoFileDriveAndWindow()
    {
        // The Previewer writes its arguments to this log next to its executable; deleting the log
        // first ensures the file read later comes from this run.
        string log = Path.Combine(s_strStubs, "Previewer", "bin", "Previewer.log");
        CPreViewExcuteCtrl ctrl = new CPreViewExcuteCtrl(m_Composite);
        CPreViewExcuteCtrl.CPreViewAppParam param = new CPreViewExcuteCtrl.CPreViewAppParam { ContentsComponent = m_Clip, TargetContents = m_Target, nDrive = 99, strHwnd = "1a2b" };
        File.Delete(log);

        Assert.True(ctrl.Init());
        Assert.True(ctrl.SetParam(param));
        Assert.True(ctrl.DoWork(null));
        // Waits up to 300 x 100 ms = 30 s, since the previewer runs as a separate process and
        // writes the log on its own schedule.
        for (int i = 0; i < 300 && !File.Exists(log); i++) Thread.Sleep(100);

        // The log is one tab-separated line: a content-info file path, then the clip path, an
        // empty field, the drive number 99 and the handle text 1a2b.
        string[] fields = File.ReadAllText(log).TrimEnd('\n').Split('\t');
        Assert.Equal(new[] { m_Clip.GetOrgFilePath(), "", "99", "1a2b" }, fields.Skip(1));
        // Reading the first field back through the target must give the same duration as the clip
        // itself.
        Assert.Equal(Duration(m_Clip), Duration(Read(fields[0])));
        // A component for a file that does not exist makes SetParam return false.
        param.ContentsComponent = new CStreamContents(Path.Combine(m_strTmp, "gone.m2ts"));
        Assert.False(ctrl.SetParam(param));
    }

    [Fact]
    public unsafe void ContentInfoFilesKeepTheClipsFactsAndAreNotRewrittenForAnEditedClip()
    {
        string path = null;
        // created is filled through a pointer and tells whether a content-info file was actually
        // written.
        bool created = false;
        Dictionary<string, string> previewPaths = new Dictionary<string, string>();
        using (CContInfoUtil util = new CContInfoUtil(m_Target))
        {
            // For a plain clip, a new content-info file is written and its path is returned in
            // path.
            Assert.Equal(enumERR_RESULT_CODE.ERR_RESULT_OK, util.CreateContFile(m_Clip, ref path, &created));
            Assert.True(created);
            // The file reads back as a CContContents with no playlist. Its base info copies the
            // clip's duration, byte size, 160x120 frame and single audio channel.
            CContContents cont = Assert.IsType<CContContents>(Read(path));
            Assert.Null(cont.GetPlayListContents());
            Assert.Equal(Duration(m_Clip), cont.GetContBaseInfo()->llDuration);
            Assert.Equal(new FileInfo(m_Clip.GetOrgFilePath()).Length, cont.GetContBaseInfo()->llFileSize);
            Assert.Equal(new uint[] { 160, 120, 1 }, new[] { cont.GetContBaseInfo()->VideoInfo.dwWidth, cont.GetContBaseInfo()->VideoInfo.dwHeight, cont.GetContBaseInfo()->AudioInfo.dwChannels });

            string again = null;
            // Given the content-info component itself, nothing is written. previewPaths gets a
            // single Cont entry holding the existing path, and CreateContFile likewise returns
            // that same path.
            Assert.Equal(enumERR_RESULT_CODE.ERR_RESULT_OK, util.CreateContFileForPreview(cont, previewPaths, &created));
            Assert.False(created);
            Assert.Equal(new[] { "Cont" }, previewPaths.Keys);
            Assert.Equal(path, previewPaths["Cont"]);
            Assert.Equal(enumERR_RESULT_CODE.ERR_RESULT_OK, util.CreateContFile(cont, ref again, &created));
            Assert.Equal(path, again);
        }
    }
}
