/*
 * Starts the VideoService executable under mono on a free loopback port, with a storage folder
 * under m_strTmp, and points the client at it through the ServiceURL registry value. The
 * constructor waits for the service's first output line before any request is made.
 * CYouTubeAccessCtrlUtil reports back through EventToMainSource events, which the upload tests use
 * to answer questions, record statuses and cancel. Dispose stops the service if it is still
 * running, disposes the client and deletes the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;
using Util.Registry;
using Xunit;
using YTUploader;

// The categories and the service's part of upload and cancel: the client against the stand-in
// server started here.
public class ServiceTests : IDisposable
{
    readonly string m_strTmp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    readonly Process m_Service;
    readonly EventToMainSource m_Events = new EventToMainSource();
    readonly CYouTubeAccessCtrlUtil m_Client;

    public ServiceTests()
    {
        // Binding port 0 lets the system choose a free port; the listener is then stopped so the
        // service can bind the same number.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "VideoService", "bin", "VideoService.exe");
        m_Service = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", exe, port, Path.Combine(m_strTmp, "service")))
            { UseShellExecute = false, RedirectStandardOutput = true });
        // Blocks until the service prints its first line, so requests are not sent before it has
        // started.
        m_Service.StandardOutput.ReadLine();

        Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Lorvolin\CNG", "AppRootRegistryPath", @"SOFTWARE\Lorvolin\CNG\YTUploader");
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Lorvolin\CNG\YTUploader\YouTube\Settings", "ServiceURL", "http://127.0.0.1:" + port + "/");
        m_Client = new CYouTubeAccessCtrlUtil(m_Events, new CUserData("YTUploader"), "en-US");
        m_Client.SetProxyInfo(null);
    }

    public void Dispose()
    {
        if (!m_Service.HasExited) m_Service.Kill();
        m_Service.WaitForExit();
        m_Client.Dispose();
        Directory.Delete(m_strTmp, true);
    }

    CStreamContents Clip(byte[] bytes)
    {
        string path = Path.Combine(m_strTmp, "clip.mpg");
        // The fixed seed 5 fills the array in place, so the caller holds the exact bytes the
        // service must store.
        new Random(5).NextBytes(bytes);
        File.WriteAllBytes(path, bytes);
        CStreamContents clip = new CStreamContents(path);
        clip.SetUploadFilePath(path);
        // The upload data is user demo with password demo1234, a title, comma-separated tags, a
        // two-line description, the private flag and category index 2.
        clip.SetUploadUserData(path, "demo", "demo1234", "My clip", "cat, dog", "Line 1\nLine 2", true, 2);
        string[] categories = null;
        // Fetches the category list on the client; index 2 of that list is Music, which is the
        // name the stored metadata shows.
        m_Client.GetCategory(ref categories);
        return clip;
    }

    [Fact]
    public void CategoriesComeInTheClientsLanguageOrNullWithANetworkError()
    {
        string[] categories = null;
        m_Client.GetCategory(ref categories);
        Assert.Equal(new[] { "Film & Animation", "Autos & Vehicles", "Music" }, categories.Take(3));
        Assert.False(m_Client.GetNetworkError());

        // Once the service is killed, the same call sets categories to null and raises the
        // network-error flag.
        m_Service.Kill();
        m_Service.WaitForExit();
        m_Client.GetCategory(ref categories);
        Assert.Null(categories);
        Assert.True(m_Client.GetNetworkError());
    }

    [Fact]
    public void LoginPassesOnlyWithTheRightPassword()
    {
        // CheckYoutubeLogin returns its result as a uint, so the expected codes are cast to match.
        Assert.Equal((uint)enumERR_RESULT_CODE.ERR_RESULT_SUCCESS, m_Client.CheckYoutubeLogin("demo", "demo1234"));
        Assert.Equal((uint)enumERR_RESULT_CODE.ERR_RESULT_ERROR_LOGIN, m_Client.CheckYoutubeLogin("demo", "demo"));
        Assert.False(m_Client.GetNetworkError());
    }

    [Fact]
    public void UploadWaitsForTheEncodeThenStoresTheFileAndItsData()
    {
        byte[] bytes = new byte[300000];
        CStreamContents clip = Clip(bytes);
        int asked = 0;
        CContentsComponent current = null;
        List<int> statuses = new List<int>();
        // The upload asks whether the file may go. Answering false the first time and true the
        // second makes it wait once, so asked ends at 2.
        m_Events.OnIsPossibleToUpload += name => name == clip.GetUploadFilePath() && ++asked > 1;
        m_Events.OnSetCurrentUploadFileInfo += component => current = component;
        // Each status is recorded, or -2 for a non-success code. The run starts at -1 then 0,
        // never goes down, and ends at 100.
        m_Events.OnUploadStatusChanged += (status, code) => statuses.Add(code == enumERR_RESULT_CODE.ERR_RESULT_SUCCESS ? status : -2);

        Assert.Equal(enumERR_RESULT_CODE.ERR_RESULT_SUCCESS, m_Client.UploadContents(new BackgroundWorker(), clip));
        Assert.Equal(2, asked);
        Assert.Same(clip, current);
        Assert.Equal(new[] { -1, 0 }, statuses.Take(2));
        Assert.Equal(statuses.OrderBy(status => status), statuses);
        Assert.Equal(100, statuses.Last());
        // The service stores the first upload in folder 1 with the exact bytes and a metadata.txt.
        // In the metadata, the tags lose the space after the comma and category 2 appears as
        // Music.
        string stored = Path.Combine(m_strTmp, "service", "1");
        Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(stored, "clip.mpg")));
        Assert.Equal("File: clip.mpg\nUser: demo\nTitle: My clip\nCategory: Music\nPrivate: yes\nTags: cat,dog\nDescription:\nLine 1\nLine 2\n",
            File.ReadAllText(Path.Combine(stored, "metadata.txt")));
    }

    [Fact]
    public void CancelWhileSendingStopsTheUploadAndTheServiceKeepsNothing()
    {
        CStreamContents clip = Clip(new byte[4000000]);
        // Cancellation must be enabled on the worker. CancelAsync is called when status 0 arrives,
        // so the cancel comes while the 4,000,000 bytes are being sent.
        BackgroundWorker worker = new BackgroundWorker { WorkerSupportsCancellation = true };
        List<enumERR_RESULT_CODE> codes = new List<enumERR_RESULT_CODE>();
        m_Events.OnUploadStatusChanged += (status, code) => { codes.Add(code); if (status == 0) worker.CancelAsync(); };

        Assert.Equal(enumERR_RESULT_CODE.ERR_RESULT_ERROR_USER_CANCEL, m_Client.UploadContents(worker, clip));
        Assert.Equal(enumERR_RESULT_CODE.ERR_RESULT_ERROR_USER_CANCEL, codes.Last());
        // Waits one second before checking that the service left no upload folder behind.
        Thread.Sleep(1000);
        Assert.Empty(Directory.GetDirectories(Path.Combine(m_strTmp, "service")));
    }
}
