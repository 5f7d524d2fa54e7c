/*
 * Keeps two boxed values, a tick count, a width and a height in managed fields, plus three blocks
 * of unmanaged memory. These are a 32-byte header block and a 16-byte color block made in the
 * constructor, and a pointer table filled by SetInfoStrings. The getters copy fields out through
 * ref parameters or raw pointers. Every public method that returns a result code returns
 * ERR_RESULT_OK. Pointers handed out by GetDimensions and GetInfoBuffer belong to this object and
 * stop being valid after Close.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Owns unmanaged header, color and info blocks; Close or Dispose frees them.
/// </summary>
public unsafe class DataBuffer2 : IDisposable
{
    private const int HEADER_SIZE = 32;
    private const int COLOR_SIZE = 16;
    // Ten pointer-sized slots: 40 bytes in a 32-bit process, 80 in a 64-bit one.
    private static readonly int INFO_SIZE = 10 * IntPtr.Size;

    private ValueType m_firstValue;
    private long m_ticks;
    private ValueType m_secondValue;
    private UInt32 m_width;
    private UInt32 m_height;
    private HeaderStruct* m_pHeader;
    private ColorStruct* m_pColor;
    private InfoStruct* m_pInfo;

    /// <summary>
    /// Only the header and color blocks are allocated here. The info block stays null until
    /// SetInfoStrings runs, so GetInfoBuffer yields null before that.
    /// </summary>
    public DataBuffer2()
    {
        m_firstValue = null;
        m_ticks = 0;
        m_secondValue = null;
        m_width = 0;
        m_height = 0;
        m_pHeader = null;
        m_pColor = null;
        m_pInfo = null;

        AllocateBuffers();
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
    /// Memory is freed only on the disposing path, through ReleaseResources and Close; with false
    /// nothing is released.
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
        Close();
    }
    #endregion

    /// <summary>
    /// 確保したメモリをすべて解放する
    /// </summary>
    public void Close()
    {
        // Strings are freed first because their addresses are read from the info block. Each free
        // sets its pointer to null, so a second Close finds nothing left to free.
        ReleaseInfoStrings();
        FreeBuffers();
    }

    public enumERR_RESULT_CODE GetFirstValue(ref ValueType firstValue)
    {
        firstValue = m_firstValue;
        return enumERR_RESULT_CODE.ERR_RESULT_OK;
    }

    /// <summary>
    /// pTicks must point to writable memory; the value is written through it without any check.
    /// </summary>
    public enumERR_RESULT_CODE GetTicks(long* pTicks)
    {
        *pTicks = m_ticks;
        return enumERR_RESULT_CODE.ERR_RESULT_OK;
    }

    public enumERR_RESULT_CODE GetSecondValue(ref ValueType secondValue)
    {
        secondValue = m_secondValue;
        return enumERR_RESULT_CODE.ERR_RESULT_OK;
    }

    public enumERR_RESULT_CODE SetValues(ValueType firstValue, long ticks, ValueType secondValue)
    {
        m_firstValue = firstValue;
        m_ticks = ticks;
        m_secondValue = secondValue;
        return enumERR_RESULT_CODE.ERR_RESULT_OK;
    }

    /// <summary>
    /// The tick count becomes a local DateTime, so 0 gives DateTime.MinValue. A count outside the
    /// DateTime range makes the constructor throw ArgumentOutOfRangeException.
    /// </summary>
    public enumERR_RESULT_CODE GetDateValues(ref ValueType firstValue, ref ValueType dateValue, ref ValueType secondValue)
    {
        firstValue = m_firstValue;
        DateTime date = new DateTime(m_ticks, DateTimeKind.Local);
        dateValue = date;
        secondValue = m_secondValue;
        return enumERR_RESULT_CODE.ERR_RESULT_OK;
    }

    /// <summary>
    /// Copies 32 bytes from pHeader and 16 from pColor into this object's own blocks. The sources
    /// must have at least that many readable bytes, and the blocks must exist, as they do from
    /// construction until Close.
    /// </summary>
    public enumERR_RESULT_CODE SetDimensions(UInt32 width, UInt32 height, HeaderStruct* pHeader, ColorStruct* pColor)
    {
        enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
        m_width = width;
        m_height = height;
        CopyMemory((byte*)m_pHeader, (byte*)pHeader, HEADER_SIZE);
        CopyMemory((byte*)m_pColor, (byte*)pColor, COLOR_SIZE);
        return ret;
    }

    /// <summary>
    /// Hands out the internal block pointers rather than copies, so writes through them change this
    /// object's data.
    /// </summary>
    public enumERR_RESULT_CODE GetDimensions(UInt32* pWidth, UInt32* pHeight, HeaderStruct** ppHeader, ColorStruct** ppColor)
    {
        enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
        *pWidth = m_width;
        *pHeight = m_height;
        *ppHeader = m_pHeader;
        *ppColor = m_pColor;
        return ret;
    }

    public enumERR_RESULT_CODE GetInfoBuffer(InfoStruct** ppInfo)
    {
        *ppInfo = m_pInfo;
        return enumERR_RESULT_CODE.ERR_RESULT_OK;
    }

    #region メモリ管理
    /// <summary>
    /// Freeing first means a repeat call replaces the blocks instead of leaking them. The new
    /// blocks are zeroed because AllocHGlobal leaves memory uninitialised.
    /// </summary>
    protected void AllocateBuffers()
    {
        FreeBuffers();
        m_pHeader = (HeaderStruct*)Marshal.AllocHGlobal(HEADER_SIZE).ToPointer();
        m_pColor = (ColorStruct*)Marshal.AllocHGlobal(COLOR_SIZE).ToPointer();
        if (m_pHeader != null)
        {
            ZeroMemory((byte*)m_pHeader, HEADER_SIZE);
        }
        if (m_pColor != null)
        {
            ZeroMemory((byte*)m_pColor, COLOR_SIZE);
        }
    }

    protected void FreeBuffers()
    {
        if (m_pHeader != null)
        {
            Marshal.FreeHGlobal(new IntPtr(m_pHeader));
            m_pHeader = null;
        }
        if (m_pColor != null)
        {
            Marshal.FreeHGlobal(new IntPtr(m_pColor));
            m_pColor = null;
        }
    }

    /// <summary>
    /// ReleaseInfoStrings drops any earlier strings and block first. Zeroing makes each unused slot
    /// IntPtr.Zero, which FreeString skips.
    /// </summary>
    protected void AllocateInfoBuffer()
    {
        ReleaseInfoStrings();
        m_pInfo = (InfoStruct*)Marshal.AllocHGlobal(INFO_SIZE).ToPointer();
        ZeroMemory((byte*)m_pInfo, INFO_SIZE);
    }

    protected void FreeInfoBuffer()
    {
        if (m_pInfo != null)
        {
            Marshal.FreeHGlobal(new IntPtr(m_pInfo));
            m_pInfo = null;
        }
    }

    protected void SetInfoStrings(char* value1, char* value2, char* value3, char* value4, char* value5, char* value6)
    {
        // Each string is copied to HGlobal as UTF-16, and its address is stored pointer-sized in
        // slots 9, 0, 1, 2, 5 and 3 (byte offsets 36, 0, 4, 8, 20 and 12 in a 32-bit process).
        // ReleaseInfoStrings must use the same slots; the other slots stay zero.
        AllocateInfoBuffer();
        ((IntPtr*)m_pInfo)[9] = DuplicateString(value1);
        ((IntPtr*)m_pInfo)[0] = DuplicateString(value2);
        ((IntPtr*)m_pInfo)[1] = DuplicateString(value3);
        ((IntPtr*)m_pInfo)[2] = DuplicateString(value4);
        ((IntPtr*)m_pInfo)[5] = DuplicateString(value5);
        ((IntPtr*)m_pInfo)[3] = DuplicateString(value6);
    }

    /// <summary>
    /// Each string is freed before the block that holds its address. Afterwards m_pInfo is null, so
    /// a repeat call does nothing.
    /// </summary>
    protected void ReleaseInfoStrings()
    {
        if (m_pInfo != null)
        {
            FreeString(((IntPtr*)m_pInfo)[9]);
            FreeString(((IntPtr*)m_pInfo)[0]);
            FreeString(((IntPtr*)m_pInfo)[1]);
            FreeString(((IntPtr*)m_pInfo)[2]);
            FreeString(((IntPtr*)m_pInfo)[5]);
            FreeString(((IntPtr*)m_pInfo)[3]);
            FreeInfoBuffer();
        }
    }

    /// <summary>
    /// A null source becomes IntPtr.Zero. Otherwise characters are read up to the first null
    /// character and copied into new HGlobal memory with a terminating null, to be freed later by
    /// FreeString.
    /// </summary>
    private static IntPtr DuplicateString(char* source)
    {
        if (source == null)
        {
            return IntPtr.Zero;
        }
        return Marshal.StringToHGlobalUni(new string(source));
    }

    private static void FreeString(IntPtr address)
    {
        if (address != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(address);
        }
    }

    /// <summary>
    /// Byte-by-byte copy of length bytes, front to back; the two ranges are not expected to
    /// overlap.
    /// </summary>
    private static void CopyMemory(byte* destination, byte* source, int length)
    {
        for (int i = 0; i < length; i++)
        {
            destination[i] = source[i];
        }
    }

    private static void ZeroMemory(byte* destination, int length)
    {
        for (int i = 0; i < length; i++)
        {
            destination[i] = 0;
        }
    }
    #endregion
}
