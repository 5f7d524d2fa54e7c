/*
 * Loads a string resource DLL from a subfolder of the executable's directory into one static
 * StringResource, caches two strings read from it, and stores an application name set by callers.
 * Every instance shares this static state. Disposing any instance disposes the shared resource and
 * sets it to null, so a later initialization loads it again.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;


namespace Lorvolin.DORTALOR.NWBG.CNG
{
  class ResTools : IDisposable
  {
    private static StringResource strRes = null;
    private static string strAppName = null;

    /// <summary>
    /// These are filled only after a successful open and stay null otherwise.
    /// </summary>
    private static string strErrCode = null;
    private static string strColon = null;

    public ResTools()
    {
    }

    private void finalize()
    {
      if (strRes != null)
      {
        IDisposable disposable = strRes;
        if (disposable != null)
        {
          disposable.Dispose();
        }
        strRes = null;
      }
    }

    /// <summary>
    /// Returns true at once when the resource is already loaded. An Open result of 0 counts as
    /// success. On failure the new object is disposed and set to null, so the next call tries to
    /// load it again.
    /// </summary>
    unsafe private static bool InitializeStringResource()
    {
      if (strRes == null)
      {
        strRes = new StringResource();
        string resourcestr = Application.ExecutablePath;
        resourcestr = Path.GetDirectoryName(resourcestr);
        resourcestr = Path.Combine(resourcestr, "MSResource\\MSTextResource.dll");
        if ((strRes != null) && (strRes.Open(resourcestr) == 0))
        {
          strErrCode = strRes.GetString("IDS_ERROR_CODE");
          strColon = strRes.GetString("IDS_SPLIT_COLON");
        }
        else
        {
          if (strRes != null)
          {
            IDisposable disposable = strRes;
            if (disposable != null)
            {
              disposable.Dispose();
            }
            strRes = null;
          }
          return false;
        }
      }
      return true;
    }

    unsafe public static bool SetApplicationName(string appName)
    {
      strAppName = appName;
      return true;
    }

    unsafe protected virtual void Dispose(bool isFinish)
    {
      if (isFinish)
      {
        if (strRes != null)
        {
          IDisposable disposable = strRes;
          if (disposable != null)
          {
            disposable.Dispose();
          }
          strRes = null;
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
