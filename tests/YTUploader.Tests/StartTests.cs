/*
 * Checks how CArgumentParser and the window constructor handle start options, and that each
 * resource id quoted in the src files has a string. A parse failure comes back as an exception
 * whose Message is the resource text for that fault and whose Data holds the caption under
 * Caption. The window tests write the AppRootRegistryPath value they start under.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Util.Resource;
using Xunit;

// The start options, read as the main window reads them, and the texts they are shown with.
public class StartTests
{
    /// <summary>
    /// Runs CheckArgs on the given arguments and returns whatever exception it throws; the test
    /// fails if nothing is thrown.
    /// </summary>
    static Exception ParseError(params string[] args)
    {
        using (CResourceReader resourceReader = new CResourceReader())
        {
            return Assert.ThrowsAny<Exception>(() => new CArgumentParser(args, resourceReader).CheckArgs());
        }
    }

    [Fact]
    public void ValidOptionsGiveTheirFlagsTargetAndParentWindow()
    {
        using (CResourceReader resourceReader = new CResourceReader())
        {
            // -W takes the next value, 4660, as the parent window handle, and -l takes the list
            // path; -std and -v are plain flags.
            CArgumentParser parser = new CArgumentParser(new[] { "-W", "4660", "-std", "-v", "-l", "clips.list" }, resourceReader);
            parser.CheckArgs();
            string target = null;
            parser.GetTargetPath(ref target);

            Assert.Equal("clips.list", target);
            Assert.True(parser.GetOptEnable(enumOPT_KEY_NAME.VIDEO));
            Assert.True(parser.GetOptEnable(enumOPT_KEY_NAME.LIST));
            Assert.True(parser.GetOptEnable(enumOPT_KEY_NAME.GUI_STD));
            Assert.False(parser.GetOptEnable(enumOPT_KEY_NAME.CAMERA));
            Assert.Equal(1147u, parser.m_NotifyShowMessage);
            unsafe { Assert.Equal((IntPtr)4660, (IntPtr)parser.m_ParentWindowHandle); }
        }
    }

    /// <summary>
    /// Each case is a single fault: an unknown option, no path after the flags, -c combined with
    /// -v, and more options than allowed.
    /// </summary>
    [Theory]
    [InlineData("STRING_MESSAGE_EXECUTE_ERROR_UNKWOUN_OPTIONS_ID", new[] { "-q", "-l", "clips.list" })]
    [InlineData("STRING_MESSAGE_EXECUTE_ERROR_NO_PATHNAME_ID", new[] { "-v" })]
    [InlineData("STRING_MESSAGE_EXECUTE_ERROR_UNKNOWN_OPTIONAL_COMBINATION_ID", new[] { "-c", "-v", "-l", "clips.list" })]
    [InlineData("STRING_MESSAGE_EXECUTE_ERROR_TOO_MANY_OPTIONS_ID", new[] { "-v", "-l", "-h", "-p", "-std", "clips.list" })]
    public void BadOptionsEndWithTheirMessageAndCaption(string messageId, string[] args)
    {
        using (CResourceReader resourceReader = new CResourceReader())
        {
            Exception ex = ParseError(args);

            Assert.Equal(resourceReader.GetResourceString(messageId), ex.Message);
            Assert.Equal(resourceReader.GetResourceString("STRING_MESSAGE_EXECUTE_ARG_ERROR_CAPTION_ID"), ex.Data["Caption"]);
        }
    }

    [Fact]
    public void MissingListEndsTheStartAndASecondCopyIsRefused()
    {
        Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Lorvolin\CNG", "AppRootRegistryPath", @"SOFTWARE\Lorvolin\CNG\YTUploader");
        string list = Path.GetTempFileName();
        using (CResourceReader resourceReader = new CResourceReader())
        {
            // A list path that does not exist makes the constructor throw the missing-file message
            // with the argument-error caption.
            Exception ex = Assert.ThrowsAny<Exception>(() => new Lorvolin.DORTALOR.NWBG.CNG.YouTubeUploader(new[] { "-v", "-l", "/no/such.list" }));
            Assert.Equal(resourceReader.GetResourceString("STRING_MESSAGE_EXECUTE_ERROR_NO_EXIST_FILE_ID"), ex.Message);
            Assert.Equal(resourceReader.GetResourceString("STRING_MESSAGE_EXECUTE_ARG_ERROR_CAPTION_ID"), ex.Data["Caption"]);

            // While one window is open, a second one with the same list throws the already-running
            // message. Once the first is disposed, a new window starts again.
            using (new Lorvolin.DORTALOR.NWBG.CNG.YouTubeUploader(new[] { "-v", "-l", list }))
            {
                ex = Assert.ThrowsAny<Exception>(() => new Lorvolin.DORTALOR.NWBG.CNG.YouTubeUploader(new[] { "-v", "-l", list }));
                Assert.Equal(resourceReader.GetResourceString("STRING_MESSAGE_EXECUTE_ERROR_ALREADY_RUNNING_ID"), ex.Message);
            }
            new Lorvolin.DORTALOR.NWBG.CNG.YouTubeUploader(new[] { "-v", "-l", list }).Dispose();
        }
        File.Delete(list);
    }

    [Fact]
    public void AShortInstallerPathStillStarts()
    {
        string key = @"HKEY_LOCAL_MACHINE\SOFTWARE\Lorvolin\CNG";
        string list = Path.GetTempFileName();
        // Writes a shorter root path; the finally block restores the usual path and deletes the
        // list whatever happens.
        Microsoft.Win32.Registry.SetValue(key, "AppRootRegistryPath", @"SOFTWARE\L\YTU");
        try
        {
            new Lorvolin.DORTALOR.NWBG.CNG.YouTubeUploader(new[] { "-v", "-l", list }).Dispose();
        }
        finally
        {
            Microsoft.Win32.Registry.SetValue(key, "AppRootRegistryPath", @"SOFTWARE\Lorvolin\CNG\YTUploader");
            File.Delete(list);
        }
    }

    [Fact]
    public void StringsFileHoldsEveryIdTheCodeAsksFor()
    {
        string sourceRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..");
        // Collects every quoted STRING_ or IDS_ id from .cs files inside a src folder, searching
        // from three levels above the test binaries.
        string[] ids = Directory.GetFiles(sourceRoot, "*.cs", SearchOption.AllDirectories)
            .Where(path => path.Contains(Path.DirectorySeparatorChar + "src" + Path.DirectorySeparatorChar))
            .SelectMany(path => Regex.Matches(File.ReadAllText(path), "\"((?:STRING|IDS)_[A-Z0-9_]+)\"").Cast<Match>())
            .Select(match => match.Groups[1].Value)
            .Distinct().ToArray();

        using (CResourceReader resourceReader = new CResourceReader())
        {
            // At least 90 ids must be found, so an empty scan cannot pass, and each id must have a
            // non-empty resource string.
            Assert.True(ids.Length >= 90);
            Assert.Empty(ids.Where(id => string.IsNullOrEmpty(resourceReader.GetResourceString(id))));
        }
    }
}
