/*
 * Parses the command line: CheckArgs walks the arguments, counts the flag options, reads the
 * numeric values of -W and -M, and takes the first argument without a leading dash as the target
 * path. It then records whether each of the eight flags appears anywhere in the argument list, and
 * accepts only five fixed flag combinations. Every rejection is thrown as a plain Exception that
 * carries a localized message and a caption. CheckArgs must run before GetTargetPath or
 * GetOptEnable. Option names are matched without regard to case, through ToUpper.
 */
using System;
using System.Collections.Generic;
using Util.Resource;
using Lorvolin.DORTALOR.NWBG.CNG;

/// <summary>
/// 引数の解析取得を行います
/// </summary>
public class CArgumentParser : IDisposable
{
    // 引数項目数
    public static int MaxOptions = 4;

    /// <summary>
    /// May be null, in which case every message and caption built through GetLocalizedString is
    /// null.
    /// </summary>
    protected CResourceReader ResourceReader;
    private String[] m_Args;
    /// <summary>
    /// Stays empty until CheckArgs adds all eight keys.
    /// </summary>
    private Dictionary<enumOPT_KEY_NAME, bool> m_optFlags;
    private String m_targetPath;
    /// <summary>
    /// These are public and writable, so code outside CheckArgs can change what the two properties
    /// below report.
    /// </summary>
    public uint ParentWindow;
    public uint NotifyMessage;

    /// <summary>
    /// -W で渡された親ウィンドウハンドル（指定なしは null）
    /// </summary>
    public unsafe HWND__* m_ParentWindowHandle
    {
        // The uint is cast directly to a pointer, so the value 0 gives a null handle.
        get { return (HWND__*)ParentWindow; }
    }

    /// <summary>
    /// -M で渡された表示通知メッセージ（-W のみなら 1147、指定なしは 0）
    /// </summary>
    public uint m_NotifyShowMessage
    {
        get { return NotifyMessage; }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="args">引数</param>
    /// <param name="cResource">リソースの取得</param>
    public CArgumentParser(String[] args, CResourceReader cResource)
    {
        m_Args = args;
        m_optFlags = new Dictionary<enumOPT_KEY_NAME, bool>();
        // The empty-path check in CheckArgs depends on this empty initial value.
        m_targetPath = "";
        ParentWindow = 0;
        NotifyMessage = 0;
        ResourceReader = cResource;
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
    /// 解析を行います
    /// 平行して、デフォルト値の格納を行います
    /// </summary>
    public void CheckArgs()
    {
        int i;
        string msg = null;
        int OptionArgNum;
        OptionArgNum = 0;
        msg = "";
        // The loop stops at the first argument not starting with '-', which becomes the target
        // path. Arguments after it are not validated, but the Array.Exists checks below still see
        // them.
        for (i = 0; i < m_Args.Length; i++)
        {
            // 基本としてオプション以外はターゲットパスとして処理
            if (m_Args[i].StartsWith("-"))
            {
                // Each flag counts once toward the limit. For example, "-c -v -d clip" counts 3
                // options and leaves "clip" as the path.
                if (String.Compare(m_Args[i].ToUpper(), "-D") == 0 ||
                    String.Compare(m_Args[i].ToUpper(), "-L") == 0 ||
                    String.Compare(m_Args[i].ToUpper(), "-C") == 0 ||
                    String.Compare(m_Args[i].ToUpper(), "-V") == 0 ||
                    String.Compare(m_Args[i].ToUpper(), "-H") == 0 ||
                    String.Compare(m_Args[i].ToUpper(), "-P2") == 0 ||
                    String.Compare(m_Args[i].ToUpper(), "-P") == 0 ||
                    String.Compare(m_Args[i].ToUpper(), "-STD") == 0)
                {

                    // At most MaxOptions (4) flag options are allowed, and the fifth throws; -W
                    // and -M with their values are not counted.
                    if (MaxOptions == OptionArgNum)
                    {
                        msg = GetLocalizedString("STRING_MESSAGE_EXECUTE_ERROR_TOO_MANY_OPTIONS_ID");
                        throw CreateArgumentException(msg);
                    }
                    OptionArgNum = OptionArgNum + 1;
                }
                else if (String.Compare(m_Args[i].ToUpper(), "-W") == 0)
                {
                    // The value is taken from the next argument, so a missing one throws
                    // IndexOutOfRangeException and a non-numeric one throws FormatException.
                    i = i + 1;
                    // The value is parsed as a decimal uint, so "-W -5" throws OverflowException
                    // instead of being read as an option.
                    ParentWindow = UInt32.Parse(m_Args[i]);

                    // -W sets NotifyMessage to 1147 only when no -M came before it; a later -M
                    // overrides it.
                    if (NotifyMessage == 0)
                    {
                        // Zero stands for "not set", so "-M 0 -W 10" still ends with NotifyMessage
                        // at 1147.
                        NotifyMessage = 1147;
                    }
                }
                else if (String.Compare(m_Args[i].ToUpper(), "-M") == 0)
                {
                    i = i + 1;
                    // Without a -W, a -M value is still stored, but ParentWindow stays 0.
                    NotifyMessage = UInt32.Parse(m_Args[i]);
                }
                else
                {
                    // Any other dash argument, including a lone "-", rejects the whole command
                    // line.
                    msg = GetLocalizedString("STRING_MESSAGE_EXECUTE_ERROR_UNKWOUN_OPTIONS_ID");
                    throw CreateArgumentException(msg);
                }
            }
            else
            {
                // Only the first non-option argument is taken as the path. A later one is neither
                // stored nor rejected.
                TargetPath = m_Args[i];
                break;
            }
        }

        // An argument list made only of options leaves the path empty and is rejected here.
        if (String.Compare(TargetPath, "") == 0)
        {
            msg = GetLocalizedString("STRING_MESSAGE_EXECUTE_ERROR_NO_PATHNAME_ID");
            throw CreateArgumentException(msg);
        }

        // Add throws if the key is already present, so CheckArgs can run only once per
        // instance.
        this.OptFlags.Add(enumOPT_KEY_NAME.CAMERA, Array.Exists(m_Args, isC));
        // Each predicate makes an exact match ignoring case, so "-P2" sets only PHOTO_FUN_STUDIO2
        // and never PHOTO_FUN_STUDIO.
        this.OptFlags.Add(enumOPT_KEY_NAME.VIDEO, Array.Exists(m_Args, isV));
        this.OptFlags.Add(enumOPT_KEY_NAME.HD_VIDEO, Array.Exists(m_Args, isH));
        this.OptFlags.Add(enumOPT_KEY_NAME.PHOTO_FUN_STUDIO, Array.Exists(m_Args, isP));
        this.OptFlags.Add(enumOPT_KEY_NAME.PHOTO_FUN_STUDIO2, Array.Exists(m_Args, isP2));
        this.OptFlags.Add(enumOPT_KEY_NAME.FOLDER, Array.Exists(m_Args, isD));
        this.OptFlags.Add(enumOPT_KEY_NAME.LIST, Array.Exists(m_Args, isL));
        // GUI_STD takes no part in the combination checks below, so -std may join any accepted
        // combination.
        this.OptFlags.Add(enumOPT_KEY_NAME.GUI_STD, Array.Exists(m_Args, isSTD));

        // 「-c -v -d」
        if (OptFlags[enumOPT_KEY_NAME.CAMERA] && OptFlags[enumOPT_KEY_NAME.VIDEO] && !OptFlags[enumOPT_KEY_NAME.HD_VIDEO] &&
            !OptFlags[enumOPT_KEY_NAME.PHOTO_FUN_STUDIO] && OptFlags[enumOPT_KEY_NAME.FOLDER] && !OptFlags[enumOPT_KEY_NAME.LIST])
        {
        }
        // 「-v -l」
        else if (!OptFlags[enumOPT_KEY_NAME.CAMERA] && OptFlags[enumOPT_KEY_NAME.VIDEO] && !OptFlags[enumOPT_KEY_NAME.HD_VIDEO] &&
                !OptFlags[enumOPT_KEY_NAME.PHOTO_FUN_STUDIO] && !OptFlags[enumOPT_KEY_NAME.FOLDER] && OptFlags[enumOPT_KEY_NAME.LIST])
        {
        }
        // 「-h -l」
        else if (!OptFlags[enumOPT_KEY_NAME.CAMERA] && !OptFlags[enumOPT_KEY_NAME.VIDEO] && OptFlags[enumOPT_KEY_NAME.HD_VIDEO] &&
                !OptFlags[enumOPT_KEY_NAME.PHOTO_FUN_STUDIO] && !OptFlags[enumOPT_KEY_NAME.FOLDER] && OptFlags[enumOPT_KEY_NAME.LIST])
        {
        }
        // 「-p -l」
        else if (!OptFlags[enumOPT_KEY_NAME.CAMERA] && !OptFlags[enumOPT_KEY_NAME.VIDEO] && !OptFlags[enumOPT_KEY_NAME.HD_VIDEO] &&
                OptFlags[enumOPT_KEY_NAME.PHOTO_FUN_STUDIO] && !OptFlags[enumOPT_KEY_NAME.FOLDER] && OptFlags[enumOPT_KEY_NAME.LIST])
        {
        }
        // 「-p2 -l」
        else if (!OptFlags[enumOPT_KEY_NAME.CAMERA] && !OptFlags[enumOPT_KEY_NAME.VIDEO] && !OptFlags[enumOPT_KEY_NAME.HD_VIDEO] &&
                OptFlags[enumOPT_KEY_NAME.PHOTO_FUN_STUDIO2] && !OptFlags[enumOPT_KEY_NAME.FOLDER] && OptFlags[enumOPT_KEY_NAME.LIST])
        {
        }
        else
        {
            // The accepted branches have empty bodies, so passing them only means that nothing is
            // thrown. For example, "-c -v clip" lacks -d, matches no branch and ends here.
            msg = GetLocalizedString("STRING_MESSAGE_EXECUTE_ERROR_UNKNOWN_OPTIONAL_COMBINATION_ID");
            throw CreateArgumentException(msg);
        }
    }

    /// <summary>
    /// 引数エラーの例外を作成します
    /// </summary>
    /// <param name="msg">メッセージ</param>
    /// <returns>例外</returns>
    private Exception CreateArgumentException(string msg)
    {
        // The localized caption travels in Data["Caption"] for whoever shows the message.
        Exception ex = new Exception(msg);
        // The caption is looked up again for every exception, and it is null when there is no
        // resource reader.
        string caption = GetLocalizedString("STRING_MESSAGE_EXECUTE_ARG_ERROR_CAPTION_ID");
        ex.Data.Add("Caption", caption);
        return ex;
    }

    /// <summary>
    /// Writes the parsed path into the caller's variable. Before CheckArgs the path is the empty
    /// string.
    /// </summary>
    public void GetTargetPath(ref String BasePath)
    {
        BasePath = this.TargetPath;
    }
    /// <summary>
    /// The returned flag tells whether that option appeared anywhere in the arguments, which can
    /// include arguments after the path.
    /// </summary>
    public bool GetOptEnable(enumOPT_KEY_NAME type)
    {
        bool ret;
        // Throws KeyNotFoundException if called before CheckArgs has filled the flags.
        ret = OptFlags[type];
        return ret;
    }


    #region OptFlag Check Method

    /// <summary>
    /// Each of these predicates is passed to Array.Exists in CheckArgs. It tests one whole argument
    /// after ToUpper.
    /// </summary>
    private bool isC(String t)
    {
        bool ret;
        if (String.Compare(t.ToUpper(), "-C") == 0)
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    private bool isV(String t)
    {
        bool ret;
        if (String.Compare(t.ToUpper(), "-V") == 0)
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    /// <summary>
    /// Matches only "-H" exactly, so an argument such as "-HD" fails here and has already been
    /// rejected by CheckArgs as unknown.
    /// </summary>
    private bool isH(String t)
    {
        bool ret;
        if (String.Compare(t.ToUpper(), "-H") == 0)
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    private bool isP(String t)
    {
        bool ret;
        if (String.Compare(t.ToUpper(), "-P") == 0)
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    /// <summary>
    /// "-P2" and "-P" are distinct whole-string matches, so neither predicate ever sees the other's
    /// option.
    /// </summary>
    private bool isP2(String t)
    {
        bool ret;
        if (String.Compare(t.ToUpper(), "-P2") == 0)
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    private bool isD(String t)
    {
        bool ret;
        if (String.Compare(t.ToUpper(), "-D") == 0)
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    private bool isL(String t)
    {
        bool ret;
        if (String.Compare(t.ToUpper(), "-L") == 0)
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    /// <summary>
    /// Matches "-STD" in any case, such as "-std" or "-Std".
    /// </summary>
    private bool isSTD(String t)
    {
        bool ret;
        if (String.Compare(t.ToUpper(), "-STD") == 0)
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    #endregion

    /// <summary>
    /// The protected setter lets a subclass swap the dictionary. Swapping it after CheckArgs
    /// changes what GetOptEnable reports.
    /// </summary>
    protected Dictionary<enumOPT_KEY_NAME, bool> OptFlags
    {
        get { return m_optFlags; }
        set { m_optFlags = value; }
    }

    /// <summary>
    /// Holds the empty string until CheckArgs finds a non-option argument.
    /// </summary>
    protected String TargetPath
    {
        get { return m_targetPath; }
        set { m_targetPath = value; }
    }

    protected String GetLocalizedString(String resourceName)
    {
        // With no reader this returns null. An Exception built from a null message then reports
        // the runtime's default message text.
        if (ResourceReader != null)
            return ResourceReader.GetResourceString(resourceName);
        else
            return null;
    }
}
