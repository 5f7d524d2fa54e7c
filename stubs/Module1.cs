// Stand-in for the C runtime and window-menu functions the program called from its native part
// (Module1). The memory and string functions do the real work on the process heap; the
// window-menu pair has no counterpart under Mono and does nothing.
using System;
using System.Runtime.InteropServices;

namespace Lorvolin.DORTALOR.NWBG.CNG
{
    public static unsafe class Module1
    {
        public static void* @new(uint nSize)
        {
            return Marshal.AllocHGlobal((int)nSize).ToPointer();
        }

        public static void delete(void* pBlock)
        {
            if (pBlock != null)
            {
                Marshal.FreeHGlobal(new IntPtr(pBlock));
            }
        }

        public static void* memset(void* pDest, int nValue, uint nCount)
        {
            byte* p = (byte*)pDest;
            for (uint i = 0; i < nCount; i++)
            {
                p[i] = (byte)nValue;
            }
            return pDest;
        }

        /// <summary>
        /// Copies nCount bytes; returns 22 (EINVAL) or 34 (ERANGE) without copying when the
        /// pointers are null or the destination is too small, 0 on success.
        /// </summary>
        public static int memcpy_s(void* pDest, uint nDestSize, void* pSrc, uint nCount)
        {
            if (pDest == null || pSrc == null)
            {
                return 22;
            }
            if (nCount > nDestSize)
            {
                return 34;
            }
            Buffer.MemoryCopy(pSrc, pDest, nDestSize, nCount);
            return 0;
        }

        /// <summary>
        /// Duplicates a null-terminated UTF-16 string into a new block that free releases.
        /// </summary>
        public static char* _wcsdup(char* pSrc)
        {
            if (pSrc == null)
            {
                return null;
            }
            int nLength = 0;
            while (pSrc[nLength] != '\0')
            {
                nLength++;
            }
            char* pDest = (char*)Marshal.AllocHGlobal((nLength + 1) * sizeof(char)).ToPointer();
            for (int i = 0; i <= nLength; i++)
            {
                pDest[i] = pSrc[i];
            }
            return pDest;
        }

        public static void free(void* pBlock)
        {
            if (pBlock != null)
            {
                Marshal.FreeHGlobal(new IntPtr(pBlock));
            }
        }

        /// <summary>
        /// The window's system menu cannot be reached under Mono, so there is no menu handle.
        /// </summary>
        public static int GetSystemMenu(int hWnd, int bRevert)
        {
            return 0;
        }

        /// <summary>
        /// Does nothing under Mono; returns -1, the value for a menu item that does not exist.
        /// </summary>
        public static int EnableMenuItem(int hMenu, uint uIDEnableItem, uint uEnable)
        {
            return -1;
        }
    }

    /// <summary>
    /// Opaque window handle type of the Windows headers; only pointers to it are used.
    /// </summary>
    public struct HWND__
    {
        public int unused;
    }
}
