// Stand-in for the native content-info library: CContentInfoReaderWrapper and
// CContentInfoWriterWrapper read and write content-info (.cont) files, CContentInfoBaseWrapper is
// one content's information in memory, CFileAccess saves it and CErrorUtil maps the library's
// return values to the program's result codes.
using System;
using System.Runtime.InteropServices;

public unsafe struct CContentInfoReaderWrapper
{
    public int nReserved;

    public static CContentInfoReaderWrapper* Create()
    {
        CContentInfoReaderWrapper* p = (CContentInfoReaderWrapper*)Marshal.AllocHGlobal(sizeof(CContentInfoReaderWrapper)).ToPointer();
        p->nReserved = 0;
        return p;
    }

    public static void Destroy(CContentInfoReaderWrapper* p)
    {
        if (p != null)
        {
            Marshal.FreeHGlobal(new IntPtr(p));
        }
    }
}

public unsafe struct CContentInfoWriterWrapper
{
    public int nReserved;

    public static CContentInfoWriterWrapper* Create()
    {
        CContentInfoWriterWrapper* p = (CContentInfoWriterWrapper*)Marshal.AllocHGlobal(sizeof(CContentInfoWriterWrapper)).ToPointer();
        p->nReserved = 0;
        return p;
    }

    public static void Destroy(CContentInfoWriterWrapper* p)
    {
        if (p != null)
        {
            Marshal.FreeHGlobal(new IntPtr(p));
        }
    }
}

public unsafe struct CContentInfoBaseWrapper
{
    public int nReserved;
}

public static class CFileAccess
{
    public static unsafe int SaveFile(CContentInfoBaseWrapper* pContentInfoBase, ref string strFilePath)
    {
        throw new NotImplementedException("issue 7");
    }
}

public static class CErrorUtil
{
    /// <summary>
    /// The library returns 0 on success; every other value is an error of the program's kind.
    /// </summary>
    public static enumERR_RESULT_CODE GetTransCode(int nRetCode)
    {
        if (nRetCode == 0)
        {
            return enumERR_RESULT_CODE.ERR_RESULT_OK;
        }
        return enumERR_RESULT_CODE.ERR_RESULT_ERROR;
    }
}
