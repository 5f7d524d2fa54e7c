/*
 * Tests the camera support using a camera state folder and a camera drive folder, both made fresh
 * in the temp directory for each test and deleted by Dispose. A test sets the battery level by
 * writing a word to the state folder's battery file and reads camera notices back from its notices
 * file. One test calls the camera access library directly. One finds, names, copies, removes and
 * cancels clips through the camera media. One runs the uploader window's battery worker and waits
 * for the error codes it records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Lorvolin.DORTALOR.NWBG.CNG;
using Microsoft.Win32;
using movieep;
using Xunit;

// The camera through its library (the stand-in built from stubs/CameraConnect), the camera media
// and the battery worker.
public class CameraTests : IDisposable
{
    /// <summary>
    /// The folder name is random, and xUnit creates a new instance for every test, so each test
    /// works in its own folder.
    /// </summary>
    readonly string m_strTmp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    readonly string m_strState;
    readonly string m_strCamera;

    public CameraTests()
    {
        m_strState = Path.Combine(m_strTmp, "state");
        // The drive folder is named E:, which is why the notices are expected to begin with "E:".
        m_strCamera = Path.Combine(m_strTmp, "E:");
        Directory.CreateDirectory(m_strState);
        Directory.CreateDirectory(m_strCamera);
        // This is set for the whole process, and the test expects the camera library to find its
        // battery and notices files through it.
        Environment.SetEnvironmentVariable("YTU_CAMERA_DIR", m_strState);
    }

    public void Dispose()
    {
        Directory.Delete(m_strTmp, true);
    }

    void SetBattery(string strState)
    {
        File.WriteAllText(Path.Combine(m_strState, "battery"), strState);
    }

    [Fact]
    public void LibraryGivesTheBatteryAndTakesTheNotices()
    {
        using (CCameraAccessWrapper access = new CCameraAccessWrapper(m_strCamera))
        {
            // Asked before any Init and before a battery file exists, the state is expected to be
            // UNKNOWN; a library name that cannot be loaded makes Init fail.
            Assert.Equal(CCameraAccessWrapper.BATTERY_STATUS_TYPE.UNKNOWN, access.GetBatteryStatus());
            Assert.False(access.Init("Missing.dll"));
            Assert.True(access.Init("CameraConnect.dll"));

            List<CCameraAccessWrapper.BATTERY_STATUS_TYPE> states = new List<CCameraAccessWrapper.BATTERY_STATUS_TYPE>();
            foreach (string strState in new[] { "AC", "HIGH", "MIDDLE", "LOW", "FLAT" })
            {
                SetBattery(strState);
                states.Add(access.GetBatteryStatus());
            }
            access.SendYouTubeStartToCamera();
            access.SendYouTubeEndToCamera();

            // FLAT has no state of its own and is expected to come back as UNKNOWN.
            Assert.Equal(new[] { CCameraAccessWrapper.BATTERY_STATUS_TYPE.AC, CCameraAccessWrapper.BATTERY_STATUS_TYPE.HIGH,
                CCameraAccessWrapper.BATTERY_STATUS_TYPE.MIDDLE, CCameraAccessWrapper.BATTERY_STATUS_TYPE.LOW,
                CCameraAccessWrapper.BATTERY_STATUS_TYPE.UNKNOWN }, states.ToArray());
            Assert.Equal(new[] { "E: start", "E: end" }, File.ReadAllLines(Path.Combine(m_strState, "notices")));
        }
    }

    [Fact]
    public void ClipsAreFoundNamedCopiedWithProgressStoppedAndRemoved()
    {
        string strPrg = Path.Combine(m_strCamera, "SD_VIDEO", "PRG001");
        Directory.CreateDirectory(strPrg);
        // Random bytes from a fixed seed give a clip large enough to be copied in several progress
        // steps, and the copy can be compared byte for byte.
        byte[] bytes = new byte[600000];
        new Random(3).NextBytes(bytes);
        File.WriteAllBytes(Path.Combine(strPrg, "MOV001.MOD"), bytes);
        // This second clip has a companion .MOI file, and the search is expected to yield two
        // items for these three files.
        File.WriteAllBytes(Path.Combine(strPrg, "MOV002.MOD"), new byte[10]);
        File.WriteAllBytes(Path.Combine(strPrg, "MOV002.MOI"), new byte[20]);
        EventToMainSource events = new EventToMainSource();
        using (CContentsMediaCamera media = new CContentsMediaCamera())
        using (CFolderDesignationContents folder = new CFolderDesignationContents(m_strCamera))
        {
            media.SetEventSource(events);
            folder.ContentsMedia = media;
            folder.TargetContents = new CTargetContents(folder, media, typeof(CContentsMediaCamera).Assembly.Location);
            CCompositeContents composite = new CCompositeContents(m_strCamera);
            folder.SearchContents(new BackgroundWorker { WorkerReportsProgress = true }, composite);
            Assert.Equal(2, composite.GetChildContentsItemCount());
            CContentsComponent clip = null;
            composite.GetContentsItem(0, ref clip);

            string strTab = null;
            Assert.True(media.GetTabName(clip.GetStreamFilePath(), ref strTab));
            Assert.Equal("001-001", strTab);
            // The paths need not exist, since the tab name is expected from the folder and file
            // numbers alone; a path of no known layout gives false and sets "No Name".
            Assert.True(media.GetTabName(@"E:\PRIVATE\AVC_MP4\100_6IHS\MAH00123.MP4", ref strTab));
            Assert.Equal("100-123", strTab);
            Assert.False(media.GetTabName(@"E:\DCIM\P100.JPG", ref strTab));
            Assert.Equal("No Name", strTab);

            string strCopy = folder.TargetContents.GetEncodeFileName(clip.GetStreamFilePath());
            // The copy keeps the clip's folder name under the temp copy folder.
            Assert.Equal(CFileOperationUtil.GetCopyTempPath() + @"\PRG001\MOV001.MOD", strCopy);
            clip.SetEncodeFilePath(strCopy);
            CContentsComponent current = null;
            List<KeyValuePair<int, enumERR_RESULT_CODE>> statuses = new List<KeyValuePair<int, enumERR_RESULT_CODE>>();
            events.OnSetCurrentOperationFileInfo += component => current = component;
            events.OnFileOperationStatusChanged += (status, code) => statuses.Add(new KeyValuePair<int, enumERR_RESULT_CODE>(status, code));

            Assert.True(media.OperationCopy(clip));
            Assert.Same(clip, current);
            // For the 600000-byte clip, progress is expected in these four steps, each with
            // success.
            Assert.Equal(new[] { 0, 43, 87, 100 }, statuses.Select(status => status.Key));
            Assert.All(statuses, status => Assert.Equal(enumERR_RESULT_CODE.ERR_RESULT_SUCCESS, status.Value));
            Assert.Equal(bytes, File.ReadAllBytes(strCopy));

            string strUpload = CFileOperationUtil.GetEncodeTmpFolderName(strCopy, ".mpg", "");
            CFileOperationUtil.PrepareDirectory(strUpload, false);
            File.WriteAllBytes(strUpload, new byte[5]);
            clip.SetUploadFilePath(strUpload);
            Assert.True(media.OperationRemove(clip));
            // Removal is expected to delete the copy, the upload file and the upload file's own
            // folder.
            Assert.False(File.Exists(strCopy) || File.Exists(strUpload) || Directory.Exists(Path.GetDirectoryName(strUpload)));

            statuses.Clear();
            // This handler is added beside the first one, so statuses are still recorded. At 43 it
            // stops the copy as on a low battery, and the last status is then expected to be 0
            // with that cancel code and no copy left behind.
            events.OnFileOperationStatusChanged += (status, code) => { if (status == 43) media.StopProcess(OPERATION_TYPE.BATTERY_LOW_CANCEL); };
            Assert.False(media.OperationCopy(clip));
            Assert.Equal(new KeyValuePair<int, enumERR_RESULT_CODE>(0, enumERR_RESULT_CODE.ERR_RESULT_ERROR_BATTERY_LOW_CANCEL), statuses.Last());
            Assert.False(File.Exists(strCopy));
        }
    }

    [Fact]
    public void BatteryWorkerStopsTheRunWhenPowerLeavesAcAndAgainWhenItTurnsLow()
    {
        SetBattery("AC");
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Lorvolin\CNG", "AppRootRegistryPath", @"SOFTWARE\Lorvolin\CNG\YTUploader");
        using (YouTubeUploader form = new YouTubeUploader(new[] { "-c", "-v", "-d", m_strCamera }))
        {
            // Init runs on the window's own camera access, which the test expects the battery
            // worker to use.
            Assert.True(FormDriver.Get<CCameraAccessWrapper>(form, "CameraAccess").Init("CameraConnect.dll"));
            BackgroundWorker worker = FormDriver.Get<BackgroundWorker>(form, "BatteryCheck_BackgroundWorker");
            ErrorCodeManager errors = FormDriver.Get<ErrorCodeManager>(form, "ErrorCodeList");
            worker.RunWorkerAsync();

            SetBattery("MIDDLE");
            // Leaving AC is expected to record the not-on-AC cancel code. PumpUntil lets the
            // worker's events run on this thread and throws after 10 seconds.
            FormDriver.PumpUntil(() => errors.GetTopPriorityErrorCode() != enumERR_RESULT_CODE.ERR_RESULT_SUCCESS, 10);
            Assert.Equal(enumERR_RESULT_CODE.ERR_RESULT_ERROR_POWER_NOT_AC_CANCEL, errors.GetTopPriorityErrorCode());
            SetBattery("LOW");
            // LOW is then expected to become the top-priority code, above the not-on-AC one.
            FormDriver.PumpUntil(() => errors.GetTopPriorityErrorCode() == enumERR_RESULT_CODE.ERR_RESULT_ERROR_BATTERY_LOW_CANCEL, 10);

            // The worker is cancelled and waited for before the using block disposes the window.
            worker.CancelAsync();
            FormDriver.PumpUntil(() => worker.IsBusy == false, 10);
        }
    }
}
