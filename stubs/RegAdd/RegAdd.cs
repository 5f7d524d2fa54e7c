// Stand-in for the installer: writes the registry values it would have written, like Windows'
// "reg add". Usage: RegAdd.exe KEY NAME (string|dword) VALUE, for example
//   RegAdd.exe "HKEY_LOCAL_MACHINE\SOFTWARE\Lorvolin\CNG" AppRootRegistryPath string "SOFTWARE\Lorvolin\CNG\YTUploader"
using System;
using Microsoft.Win32;

static class RegAdd
{
    static int Main(string[] args)
    {
        if (args.Length != 4 || (args[2] != "string" && args[2] != "dword"))
        {
            Console.Error.WriteLine("usage: RegAdd.exe KEY NAME (string|dword) VALUE");
            return 2;
        }
        if (args[2] == "dword")
        {
            Registry.SetValue(args[0], args[1], int.Parse(args[3]), RegistryValueKind.DWord);
        }
        else
        {
            Registry.SetValue(args[0], args[1], args[3], RegistryValueKind.String);
        }
        return 0;
    }
}
