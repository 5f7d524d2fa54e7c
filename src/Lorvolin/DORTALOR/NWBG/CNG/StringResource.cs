/*
 * Holds a native module handle, released through kernel32 FreeLibrary, and a pointer to
 * null-terminated header text. It turns symbolic string names into numeric IDs by scanning that
 * text for #define lines. Close, ReleaseModule and Dispose each free the handle and then zero it,
 * so calling more than one of them frees it only once. None of the three touches strHeader.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.NWBG.CNG
{
  partial class StringResource : IDisposable
  {
    unsafe private IntPtr hModule;
    unsafe private sbyte* strHeader;

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool FreeLibrary(IntPtr module);

    public unsafe StringResource()
    {
      this.hModule = (IntPtr)0;
      this.strHeader = (sbyte*)0;
    }

    unsafe private void ReleaseModule()
    {
      IntPtr module = this.hModule;
      if (module != IntPtr.Zero)
      {
        FreeLibrary(module);
        this.hModule = IntPtr.Zero;
      }
    }

    unsafe public int Close()
    {
      IntPtr module = this.hModule;
      if (module != IntPtr.Zero)
      {
        FreeLibrary(module);
        this.hModule = IntPtr.Zero;
      }
      return 0;
    }

    unsafe public bool GetResourceID(string resourceIDStr, ref uint resourceID)
    {
      try
      {
        // new string(sbyte*) reads bytes up to the first zero byte. Any exception makes the method
        // return false, including a UInt32.Parse failure on a third token that is not a number or
        // is too large.
        StringReader sr = new StringReader(new string(this.strHeader));
        if (sr != null)
        {
          while (true)
          {
            string readStr = sr.ReadLine();
            if (readStr != null)
            {
              if (readStr.IndexOf("#define") != 0)
                continue;
              
              //' ', '\t'
              char[] target = { ' ', '\t' };
              // Only lines that begin with #define get this far. For example, "#define
              // IDS_ERROR_CODE 1001" splits into three tokens, and if the second matches the
              // requested name by CompareTo, resourceID becomes 1001. Lines with fewer than three
              // tokens are skipped, and the first matching line wins.
              string[] strArrayKey = readStr.Split(target, StringSplitOptions.RemoveEmptyEntries);
              if (strArrayKey.Length < 3)
                continue;
          
              if (strArrayKey[1].CompareTo(resourceIDStr) != 0)
                continue;
              
              resourceID = UInt32.Parse(strArrayKey[2]);
              return true;
            }
            else
            {
              return false;
            }
          }
        }
      }
      catch (Exception)
      {
        return false;
      }
      return false;
    }

    unsafe public string GetString(string resourceIDStr)
    {
      if (this.strHeader == null)
      {
        return null;
      }

      uint resourceID = 0;
      if (GetResourceID(resourceIDStr, ref resourceID))
      {
        return GetString(resourceID);
      }
      else
      {
        return null;
      }
    }

    unsafe protected virtual void Dispose(bool isFinish)
    {
      if (isFinish)
      {
        IntPtr module = this.hModule;
        if (module != IntPtr.Zero)
        {
          FreeLibrary(module);
          this.hModule = IntPtr.Zero;
        }
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
