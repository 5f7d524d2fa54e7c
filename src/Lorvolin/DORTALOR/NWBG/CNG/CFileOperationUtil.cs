/*
 * Static helpers for file and folder work: checking and preparing folders, deleting files and
 * emptied folders, building and splitting paths, classifying a file by extension, and converting
 * byte sizes to megabytes. The temporary layout is rooted at GetTmpFolderName, a YT folder under
 * Path.GetTempPath, with CONT_TMP, COPY_TMP and ENCODE_TMP below it. The path builders only
 * compute names and never create folders. Several places join paths with a literal backslash, so
 * they assume Windows separators. An instance holds nothing, and Dispose has nothing to free.
 */
using System;
using System.IO;

namespace Lorvolin.DORTALOR.NWBG.CNG
{
/// <summary>
/// ファイル、ディレクトリの操作ライブラリ
/// </summary>
public class CFileOperationUtil : IDisposable
{
    public CFileOperationUtil()
    {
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

    }
    #endregion

    /// <summary>
    /// ディレクトリが存在するかチェックする
    /// </summary>
    /// <param name="DirPath">ディレクトリパス</param>
    /// <returns>true:存在する false:存在しない</returns>
    public static bool IsExistFolder(String DirPath)
    {
        DirectoryInfo dir;
        // Exists is false both when nothing is there and when the path names a file, so a file
        // path never counts as a folder.
        dir = new DirectoryInfo(DirPath);
        return (dir.Exists);
    }


    /// <summary>
    /// パスが存在しない場合ディレクトリを作成する。
    /// </summary>
    /// <param name="path">作成するディレクトリパス</param>
    /// <param name="AllDelete">true:指定パスにデータがあった場合 
    /// その情報をすべて削除する。 
    /// false:そのまま指定パスにデータが存在した場合に保持する。 </param>
    public static void PrepareDirectory(String path, Boolean AllDelete)
    {
        // path is read as a file path, and only its parent folder is prepared. For C:\out\a.mp4,
        // C:\out is created if absent, or emptied when AllDelete is true. The file itself is never
        // created.
        FileInfo fileinfo = null; //ファイル情報
        DirectoryInfo dirinfo = null; //ディレクトリ情報
        FileSystemInfo[] fsInfos = null; //ファイル＋ディレクトリ配列
        String DirPath = null; //ディレクトリパス
        String FileName = null; //ファイル名
        String FileExt = null; //拡張子名


        // ファイル情報取得
        fileinfo = new FileInfo(path);

        // ディレクトリパス取得
        DirPath = fileinfo.DirectoryName;

        // ファイル名を取得
        FileName = fileinfo.Name;

        // 拡張子を取得
        FileExt = fileinfo.Extension;

        // ディレクトリ存在チェック
        dirinfo = new DirectoryInfo(DirPath);

        // Create also makes any missing parent folders. When AllDelete is false, an existing
        // folder is left as it is.
        if (!dirinfo.Exists)
        {
            // ディレクトリがない場合は作る
            dirinfo.Create();
        }
        else
        {

            // ディレクトリがある場合
            if (AllDelete == true)
            {
                // ディレクトリがある場合、その情報を全部削除
                fsInfos = dirinfo.GetFileSystemInfos();

                // A subfolder is deleted with everything in it.
                foreach (FileSystemInfo item in fsInfos)
                {
                    if (item is DirectoryInfo)
                    {
                        ((DirectoryInfo)item).Delete(true);
                    }
                    else
                    {
                        // A read-only file makes Delete throw, which stops the loop and leaves the
                        // remaining entries in place.
                        item.Delete();
                    }
                }
            }
        }
    }

    /// <summary>
    /// ファイルを削除し、ディレクトリが空になった場合はディレクトリも削除する
    /// </summary>
    /// <param name="path">対象ファイル</param>
    /// <returns>True 成功　False 失敗</returns>
    public static bool RemoveFileDirectory(string path)
    {
        // Deletes the file, which does nothing if the file is absent. Then it removes the folder,
        // including any empty subfolders, once no file is left anywhere under it. Every path that
        // returns gives true; I/O failures come out as exceptions, and a null path does nothing.
        FileInfo fileinfo = null; //ファイル情報
        DirectoryInfo directoryinfo = null;
        directoryinfo = null;

        if (path != null)
        {
            // 存在
            fileinfo = new FileInfo(path);
            directoryinfo = fileinfo.Directory;

            // When the folder is missing, the file cannot be there, so nothing is done.
            if (directoryinfo.Exists)
            {
                fileinfo.Delete();
                // The search covers subfolders, so a file deeper down keeps the folder. For
                // example, deleting the last a.mp4 in C:\v keeps C:\v while C:\v\sub\b.jpg exists.
                FileInfo[] files = directoryinfo.GetFiles("*.*", SearchOption.AllDirectories);
                if (files.Length == 0)
                {
                    directoryinfo.Delete(true);
                }
            }
        }

        return true;
    }

    /// <summary>
    /// ファイルのみを削除する
    /// </summary>
    /// <param name="path">対象ファイル</param>
    /// <returns>True 成功　False 失敗</returns>
    public static bool DeleteFile(string path)
    {
        // Null paths and missing files are skipped, so true comes back whether or not anything was
        // deleted.
        FileInfo fileinfo = null; //ファイル情報

        if (path != null)
        {
            // 存在
            fileinfo = new FileInfo(path);
            if (fileinfo.Exists) fileinfo.Delete();
        }

        return true;
    }

    /// <summary>
    /// コンテンツファイルかチェックする
    /// </summary>
    /// <param name="path">チェックするパス</param>
    /// <returns>true:コンテンツファイル　false:それ以外</returns>
    public static bool IsContainerFile(string path)
    {
        // Matches .cont in any letter case, because GetFileContentType upper-cases the extension.
        if (CFileOperationUtil.GetFileContentType(path) == tagFileContentsType.CONT)
            return true;
        else
            return false;
    }

    /// <summary>
    /// 名前解釈（モジュール版）
    /// </summary>
    /// <param name="name">取得対象データ</param>
    /// <returns>モジュール解釈結果</returns>
    public static tagFileContentsType GetFileContentType(String name)
    {
        // Only the last extension decides the type, so clip.mp4.list gives LIST. Both parts are
        // upper-cased, so .mp4 and .MP4 match alike. A bare file name gives an empty folder part.
        string DirName = null;
        string Ext = null;
        string DirString = null;

        DirName = Path.GetDirectoryName(name).ToUpper();
        Ext = Path.GetExtension(name).ToUpper();

        if (String.Compare(Ext, ".LIST") == 0)
        {
            return tagFileContentsType.LIST;
        }
        else if (String.Compare(Ext, ".MPG") == 0)
        {
            return tagFileContentsType.MPG;
        }
        else if (String.Compare(Ext, ".MOV") == 0)
        {
            return tagFileContentsType.MOV;
        }
        else if (String.Compare(Ext, ".M2TS") == 0)
        {
            return tagFileContentsType.M2TS;
        }
        else if (String.Compare(Ext, ".MP4") == 0)
        {
            DirString = @"PRIVATE\AVC_MP4";

            // The comparison starts at index 3 to skip a drive prefix such as "E:\". For example,
            // "E:\PRIVATE\AVC_MP4\X" gives DCFMP4, while "E:\VIDEO" gives MP4, as does a name
            // with no folder.
            if (DirName.Length >= 3 && String.Compare(DirName, 3, DirString, 0, DirString.Length) == 0)
            {
                return tagFileContentsType.DCFMP4;
            }
            else
            {
                return tagFileContentsType.MP4;
            }
        }
        else if (String.Compare(Ext, ".MOD") == 0)
        {
            return tagFileContentsType.MOD;
        }
        else if (String.Compare(Ext, ".JPG") == 0)
        {
            return tagFileContentsType.JPG;
        }
        else if (String.Compare(Ext, ".TMB") == 0)
        {
            return tagFileContentsType.TMB;
        }
        else if (String.Compare(Ext, ".CONT") == 0)
        {
            return tagFileContentsType.CONT;
        }
        else if (String.Compare(Ext, ".HPL") == 0)
        {
            return tagFileContentsType.HPL;
        }
        else
            return tagFileContentsType.UNKNOWN;
    }

    /// <summary>
    /// 絶対パス文字列を返す
    /// </summary>
    /// <param name="strNew">作成パス</param>
    /// <param name="strOri">ベースパス</param>
    /// <returns>絶対パス</returns>
    public static String ResolvePath(String strNew, String strOri)
    {
        // A strNew with no backslash is taken as a bare name and placed in strOri's folder: b.jpg
        // with C:\x\a.mp4 gives C:\x\b.jpg. A strNew that holds a backslash comes back unchanged,
        // even a relative one like sub\b.jpg, and forward slashes are not looked for.
        String strDst = null;
        String strDir = null;
        System.IO.FileInfo fi = null;

        strDst = strNew;

        if (!strDst.Contains("\\"))
        {
            // パスが付いてないデータなので、絶対パス解釈
            fi = new FileInfo(strOri);
            strDir = fi.DirectoryName;
            strDst = strDir + "\\" + strNew;
        }

        return strDst;
    }

    /// <summary>
    /// パス文字列を作る
    /// </summary>
    /// <param name="filename">基本になるファイル名</param>
    /// <param name="new_ext">新しい拡張子</param>
    /// <param name="folder">追加するフォルダ</param>
    /// <returns>作ったパス文字列</returns>
    public static String CreateFilePath(String filename, String new_ext, String folder)
    {
        // Builds folder, then optional subfolder, then renamed file: C:\v\a.mp4 with .jpg and TH
        // gives C:\v\TH\a.jpg. An empty new_ext keeps the name, and an empty folder keeps the
        // file's own folder. new_ext replaces the old dot as well, so it must carry its own.
        String path_name = null;
        FileInfo fi = null;
        String dir;
        String ext;
        String name;
        String sNewName;

        ext = null;
        sNewName = null;
        path_name = null;
        name = null;
        fi = new FileInfo(filename);
        dir = fi.DirectoryName;
        name = fi.Name;
        ext = fi.Extension;

        sNewName = name;
        if (String.Compare(new_ext, "") != 0)
        {
            // Only the final extension is changed, and a name without one gets new_ext added.
            sNewName = name.Substring(0, name.Length - ext.Length) + new_ext;
        }

        path_name = dir;
        if (String.Compare(folder, "") != 0)
        {
            path_name = dir + "\\" + folder + "\\";
        }

        // The separator is added only when missing, so a root folder such as C:\ does not end up
        // with two.
        if (path_name.EndsWith("\\") != true)
        {
            path_name = path_name + "\\";
        }

        sNewName = path_name + sNewName;

        return sNewName;
    }

    /// <summary>
    /// ファイルサイズ取得
    /// </summary>
    /// <param name="path">対象ファイル</param>
    /// <returns>ファイルサイズ</returns>
    public static long GetFileSize(String path)
    {
        // The size is in bytes; FileInfo.Length throws FileNotFoundException when the file is
        // absent.
        System.IO.FileInfo fi = null;

        fi = new FileInfo(path);

        return fi.Length;
    }

    /// <summary>
    /// ファイル更新日時取得
    /// </summary>
    /// <param name="path">対象ファイル</param>
    /// <returns>最終更新日時（ローカル時刻）</returns>
    public static DateTime GetFileLastWriteTime(String path)
    {
        System.IO.FileInfo fi = null;

        fi = new FileInfo(path);

        return fi.LastWriteTime;
    }

    /// <summary>
    /// ファイル名取得
    /// </summary>
    /// <param name="FileFull_Path">対象ファイル</param>
    /// <returns>ファイル名</returns>
    public static String GetFileName(String FileFull_Path)
    {
        String sFileName;
        FileInfo fi = null;

        sFileName = null;

        // Keeps the extension and drops the folder: C:\v\a.mp4 gives a.mp4.
        fi = new FileInfo(FileFull_Path);

        sFileName = fi.Name;

        return sFileName;
    }

    /// <summary>
    /// 拡張子以外のファイル名取得
    /// </summary>
    /// <param name="FileFull_Path">対象ファイル</param>
    /// <returns>拡張子以外のファイル名</returns>
    public static String GetFileNameWithoutEXT(String FileFull_Path)
    {
        FileInfo fi = null;
        String sExt;
        String sName;
        String sNewName = null;

        sNewName = null;
        sExt = null;
        sName = null;

        // Only the last extension is cut: a.b.mp4 gives a.b, and a name with no extension comes
        // back whole.
        fi = new FileInfo(FileFull_Path);

        sName = fi.Name;
        sExt = fi.Extension;
        sNewName = sName.Substring(0, sName.Length - sExt.Length);

        return sNewName;
    }

    /// <summary>
    /// ドライブ情報取得
    /// </summary>
    /// <param name="path">対象ディレクトリ</param>
    /// <returns>ドライブの空き容量</returns>
    public static long GetRemainDriveSpace(String path)
    {
        // The result is in bytes; TotalFreeSpace counts all free space on the drive, not only what
        // a quota leaves to the current user.
        DriveInfo driveInfo = null;

        driveInfo = new DriveInfo(path);

        return driveInfo.TotalFreeSpace;
    }

    /// <summary>
    /// 現在TEMPに存在するCLIP拡張子を消す
    /// </summary>
    public static void RemoveSceneEditAppTmpFiles()
    {
        DirectoryInfo dirinfo = null;

        FileInfo[] fileinfos = null;

        // Works in the temp folder itself, not the YT subfolder, and only at its top level.
        dirinfo = new DirectoryInfo(System.IO.Path.GetTempPath());

        if (dirinfo.Exists)
        {
            fileinfos = dirinfo.GetFiles("*.cont", SearchOption.TopDirectoryOnly);

            foreach (FileInfo fi in fileinfos)
            {
                CFileOperationUtil.DeleteFile(fi.FullName);
                // Each .cont file's companions, with the same base name and the .tmp, .tmb and
                // .hpl extensions, are removed too. DeleteFile skips any that are absent.
                CFileOperationUtil.DeleteFile(fi.FullName.Replace(".cont", ".tmp"));
                CFileOperationUtil.DeleteFile(fi.FullName.Replace(".cont", ".tmb"));
                CFileOperationUtil.DeleteFile(fi.FullName.Replace(".cont", ".hpl"));
            }
        }
    }

    /// <summary>
    /// CONT_TMPにあるCLIP拡張子を消す
    /// </summary>
    public static void RemoveContTmpFiles()
    {
        DirectoryInfo dirinfo = null;

        FileInfo[] fileinfos = null;

        // An empty argument yields the CONT_TMP folder with a trailing backslash. Only .cont files
        // directly inside it are deleted, not companions or subfolders.
        dirinfo = new DirectoryInfo(GetContainerTempPath(""));

        if (dirinfo.Exists)
        {
            fileinfos = dirinfo.GetFiles("*.cont", SearchOption.TopDirectoryOnly);

            foreach (FileInfo fi in fileinfos)
            {
                CFileOperationUtil.DeleteFile(fi.FullName);
            }
        }
    }

    /// <summary>
    /// ファイルサイズを動画番組容量に変換する
    /// </summary>
    /// <param name="file_size">動画ファイルサイズ</param>
    /// <param name="bit_rate">ビットレート</param>
    /// <returns>見積り動画サイズ</returns>
    public static Int64 ConvertFileSizeByteToMByte(Int64 file_size, UInt32 bit_rate)
    {
        // bit_rate acts as a percentage of file_size: 10,485,760 bytes at 100 gives 10 MB, and at
        // 50 gives 5. Integer division truncates, and the product is formed before dividing, so it
        // must fit in Int64. Only a rate of exactly 100 lifts a zero result to 1: 500,000 bytes at
        // 100 gives 1, but at 50 gives 0.
        Int64 size;
        size = file_size * bit_rate / 100 / 1024 / 1024; // 単位MByte

        // サイズが0になったら強制的に1にする。(負荷容量が0になることがないため）
        if (size < 1 && bit_rate == 100) size = 1;

        return size;
    }

    /// <summary>
    /// ファイルサイズを動画番組容量に変換し文字列で返す
    /// </summary>
    /// <param name="file_size">動画ファイルサイズ</param>
    /// <param name="bit_rate">ビットレート</param>
    /// <returns>見積り動画サイズ</returns>
    public static String ConvertFileSizeStringByteToMByte(Int64 file_size, UInt32 bit_rate)
    {
        Int64 size;
        String size_s;

        size_s = null;

        // Zero or negative sizes show as "--". Otherwise the number matches
        // ConvertFileSizeByteToMByte.
        if (file_size <= 0)
        {
            size_s = String.Format("--");
        }
        else
        {
            size = file_size * bit_rate / 100 / 1024 / 1024; // 単位MByte

            // サイズが0になったら強制的に1にする。(負荷容量が0になることがないため）
            if (size < 1 && bit_rate == 100) size = 1;

            size_s = String.Format("{0}", size);
        }

        return size_s;
    }

    /// <summary>
    /// TEMP添付ファイル名作成 年月日時分秒ミリ
    /// </summary>
    /// <returns>作成添付ファイル名</returns>
    public static string GetTimestamp()
    {
        // Uses local time, written as 17 digits in yyyyMMddHHmmssfff order. Two calls within the
        // same millisecond give the same string.
        string str = null;
        DateTime now = DateTime.Now;
        // The fields are zero-padded, so each time gives its own string of a fixed length.
        str = string.Format("{0:D4}{1:D2}{2:D2}{3:D2}{4:D2}{5:D2}{6:D3}",
                now.Year,
                now.Month,
                now.Day,
                now.Hour,
                now.Minute,
                now.Second,
                now.Millisecond);

        return str;
    }

    /// <summary>
    /// 作成したコンテンツパスを作る
    /// </summary>
    /// <param name="cont_path">クリップのコンテンツパス</param>
    /// <returns>作成したコンテンツパス</returns>
    public static string GetContainerTempPath(string cont_path)
    {
        string path = null;

        // cont_path is appended after a literal backslash, so an empty cont_path leaves a trailing
        // backslash.
        path = string.Format(@"{0}\{1}",
            Path.Combine(CFileOperationUtil.GetTmpFolderName(), "CONT_TMP"),
            cont_path);

        return path;
    }

    /// <summary>
    /// コンテンツパスにコピーする
    /// </summary>
    /// <returns>作成したコンテンツパス</returns>
    public static string GetCopyTempPath()
    {
        string path = null;

        // Only the name is built; the folder is not created here.
        path = Path.Combine(GetTmpFolderName(), "COPY_TMP");

        return path;
    }

    /// <summary>
    /// エンコード実行用パスを作る
    /// </summary>
    /// <returns>エンコード実行パス</returns>
    public static string GetEncodeTmpFolderName(string source, string new_ext, string clip_key)
    {
        string path;
        string dir;

        // Gives <temp>\YT\ENCODE_TMP\<random>\<source name with new_ext>. The random part comes
        // from GetRandomFileName with its extension dropped, so calls normally land in different
        // folders. Path.ChangeExtension takes new_ext with or without its dot. Nothing is created
        // on disk.
        path = Path.Combine(GetTmpFolderName(), "ENCODE_TMP");

        dir = Path.GetFileNameWithoutExtension(Path.GetRandomFileName());

        path = Path.Combine(path, dir);

        path = Path.Combine(path, Path.GetFileName(source));

        // new_ext is used as the new extension for the source's file name.
        path = Path.ChangeExtension(path, new_ext);

        return path;
    }

    /// <summary>
    /// TEMPベースパスを作る
    /// </summary>
    /// <returns>TEMPベースパス</returns>
    public static string GetTmpFolderName()
    {
        string path = null;

        // Path.GetTempPath plus YT; the folder is not created here.
        path = Path.Combine(Path.GetTempPath(), "YT");

        return path;
    }
}
}
