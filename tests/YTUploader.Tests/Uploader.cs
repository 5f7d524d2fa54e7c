using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Lorvolin.DORTALOR.NWBG.CNG;
using Microsoft.Win32;

// What the form tests share: clips made with ffmpeg, the service's stand-in on a free port with
// the registry pointing at it, and the main window opened as Program.Main opens it. A message
// no test waits for is answered after a while, so that its test fails instead of hanging.
public class Uploader : IDisposable
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    public readonly string Uploads;
    readonly Process service;
    readonly DialogAnswerer watchdog = new DialogAnswerer();

    public Uploader()
    {
        watchdog.Delay = 20000;
        Uploads = Path.Combine(Folder, "service");
        Directory.CreateDirectory(Folder);
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "VideoService", "bin", "VideoService.exe");
        service = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", exe, port, Uploads))
            { UseShellExecute = false, RedirectStandardOutput = true });
        service.StandardOutput.ReadLine();
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Lorvolin\CNG", "AppRootRegistryPath", @"SOFTWARE\Lorvolin\CNG\YTUploader");
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Lorvolin\CNG\YTUploader\YouTube\Settings", "ServiceURL", "http://127.0.0.1:" + port + "/");
    }

    // A clip of the given kind (extension), made once: test bars with a tone.
    public string Clip(string name, int seconds = 3)
    {
        string path = Path.Combine(Folder, name);
        if (File.Exists(path)) return path;
        string codecs = name.EndsWith(".mov") ? "-c:v mjpeg -an" : name.EndsWith(".m2ts") ? "-c:v libx264 -c:a aac -f mpegts" : "-c:v mpeg2video -c:a mp2 -f mpeg";
        Process ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", string.Format(
            "-v error -y -f lavfi -i testsrc=size=320x240:rate=25:duration={0} -f lavfi -i sine=duration={0} {1} \"{2}\"", seconds, codecs, path)) { UseShellExecute = false });
        ffmpeg.WaitForExit();
        return path;
    }

    public string List(params string[] lines)
    {
        string path = Path.Combine(Folder, Path.GetRandomFileName() + ".list");
        File.WriteAllLines(path, lines);
        return path;
    }

    // Opens the window and waits until every clip of the list has been read.
    public YouTubeUploader Open(params string[] args)
    {
        YouTubeUploader form = new YouTubeUploader(args);
        form.Show();
        FormDriver.PumpUntil(() => FormDriver.Get<CCompositeContents>(form, "CompositeContents").bFgetThumbnailsCompleted);
        Application.DoEvents();
        return form;
    }

    public void Dispose()
    {
        watchdog.Dispose();
        if (!service.HasExited) service.Kill();
        service.WaitForExit();
        Directory.Delete(Folder, true);
    }
}
