/*
 * Loads a native camera library at runtime and routes drive-level access requests and battery
 * queries to it. The caller builds it with a path whose drive letter picks the drive index, then
 * calls LoadLibrary, then the access or battery methods, and finally Dispose, which unloads the
 * module. The module handle is the shared state: while it is zero, the camera calls return false
 * instead of calling native code, and UnloadLibrary sets it back to zero.
 */
using System;
using System.Runtime.InteropServices;

public class CameraConnection : IDisposable
{
    /// <summary>
    /// Only the numeric values are defined here; nothing in this class uses them.
    /// </summary>
    public enum CameraCommand : int
    {
        Extended = 10,
        Short = 0x02,
        Single = 0x01,
        Off = 0,
        Maximum = 99
    }

    /// <summary>
    /// The path is stored without checking it, and no module is loaded until LoadLibrary is called.
    /// </summary>
    public CameraConnection(String target_path)
    {
        m_TargetPath = target_path;
        LibraryHandle = System.IntPtr.Zero;
    }

    #region IDisposable メンバ
    /// <summary>
    /// リソースの解放を行います
    /// </summary>
    public void Dispose()
    {
        DisposeCore(true);
        // オブジェクトは、明示的に破棄されているため、Finalizeメソッドは不要
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// A false argument does nothing, and the class defines no finalizer, so an instance that is
    /// never disposed keeps the module loaded.
    /// </summary>
    protected virtual void DisposeCore(bool disposing)
    {
        if (disposing)
        {
            //マネージオブジェクトの破棄処理
            ReleaseResources();

        }
    }
    #endregion

    #region リソース開放メソッド
    /// <summary>
    /// リソースの解放
    /// </summary>
    private void ReleaseResources()
    {
        //DLL 解放
        UnloadLibrary();
    }
    #endregion

    /// <summary>
    /// A null path returns false without touching LibraryHandle. Otherwise the result is true only
    /// when the loader returned a non-zero handle.
    /// </summary>
    public bool LoadLibrary(String dllpath)
    {
        Boolean b_result;
        if (null == dllpath)
        {
            b_result = false;
        }
        else
        {
            // DLLのモジュールを読み込む
            LibraryHandle = LoadLibraryExW(dllpath, System.IntPtr.Zero, 0);

            if (System.IntPtr.Zero == LibraryHandle)
            {
                b_result = false;
            }
            else
            {
                b_result = true;
            }
        }
        return b_result;
    }

    /// <summary>
    /// DLLを解放する
    /// </summary>
    public void UnloadLibrary()
    {
        if (System.IntPtr.Zero != LibraryHandle)
        {
            // Resetting the handle makes further unload calls harmless.
            FreeLibrary(LibraryHandle);
            LibraryHandle = System.IntPtr.Zero;
        }
    }
    public bool RequestAccess(Int32 drv_index, AccessCode sts)
    {
        Boolean b_result;
        // Without a loaded library, false is returned instead of calling into CameraConnect.dll.
        if (System.IntPtr.Zero == LibraryHandle)
        {
            b_result = false;
        }
        else
        {
            b_result = CameraAccess(drv_index, (Int32)sts);
        }
        return b_result;
    }
    /// <summary>
    /// Only a zero return from the native call counts as success. A nonzero code, or a library that
    /// is not loaded, gives false, and batterystatus is passed through unchanged to native code.
    /// </summary>
    public unsafe bool GetBatteryInfo(Int32 drv_index, ValueBlock* batterystatus)
    {
        Boolean b_result;
        if (System.IntPtr.Zero == LibraryHandle)
        {
            b_result = false;
        }
        else if (0 == GetCameraBatteryInfo(drv_index, batterystatus))  //正常動作
        {
            b_result = true;
        }
        else
        {
            b_result = false;
        }
        return b_result;
    }


    public int GetDriveIndex()
    {
        // 取れるのはドライブだけ
        char[] chars;

        // Takes the character just before the first colon. For example, "E:\clip" gives 'e', and
        // 'e' - 'a' = 4. A path with no colon throws.
        chars = m_TargetPath.ToLower().ToCharArray(m_TargetPath.IndexOf(":") - 1, 1);

        int drv_index;

        drv_index = chars[0] - 'a';

        return drv_index;
    }

    /// <summary>
    /// Each Request wrapper works out the drive index from the target path first, so a path with no
    /// colon throws before any native call is made.
    /// </summary>
    public bool RequestReadAccess()
    {
        Boolean b_result;

        b_result = RequestAccess(GetDriveIndex(), AccessCode.Read);

        return b_result;
    }

    public bool RequestWriteAccess()
    {
        Boolean b_result;

        b_result = RequestAccess(GetDriveIndex(), AccessCode.Write);

        return b_result;
    }

    public bool RequestFormatAccess()
    {
        Boolean b_result;

        b_result = RequestAccess(GetDriveIndex(), AccessCode.Format);

        return b_result;
    }

    #region DllImport
    /// <summary>
    /// Flags of 0 request no special load options.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
    protected static extern IntPtr LoadLibraryExW(string fileName, System.IntPtr fileHandle, uint flags);

    [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    protected static extern bool FreeLibrary(IntPtr hmodule);

    [DllImport("CameraConnect.dll", CharSet = CharSet.Auto)]
    protected static extern bool CameraAccess(int drv_index, int sts);

    // バッテリ取得
    [DllImport("CameraConnect.dll", CharSet = CharSet.Auto)]
    protected static unsafe extern int GetCameraBatteryInfo(int drv_index, ValueBlock* batterystatus);
    #endregion

    // 対象パス
    private String m_TargetPath;

    private int m_Reserved;

    // モジュールのハンドル
    protected System.IntPtr LibraryHandle;
}
