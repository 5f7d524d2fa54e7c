using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using movieep;
using Util.Registry;

namespace YTUploader
{
    /// <summary>
    /// Hands a clip to the previewer: its content-info file, the camera's drive number and the
    /// main window's handle. The previewer runs on its own; it is not waited for.
    /// </summary>
    public class CPreViewExcuteCtrl : CExtAppExcuteCtrl
    {
        /// <summary>
        /// プレビュー起動パラメータ
        /// </summary>
        public class CPreViewAppParam
        {
            public CContentsComponent ContentsComponent;
            public CTargetContents TargetContents;
            public uint nDrive;
            public string strHwnd;
        }

        protected CPreViewAppParam m_AppParam;
        protected string m_strContFilePath;

        public CPreViewExcuteCtrl(CCompositeContents CompositeContents)
            : base(null, CompositeContents)
        {
        }

        /// <summary>
        /// False when the previewer the installer's setting names does not exist.
        /// </summary>
        public override bool Init()
        {
            // プレビューアプリのパスはインストーラーが設定に書く
            m_strExeFilePath = null;
            new RegistryUtil(Registry.LocalMachine).GetString(@"Settings", "PreviewerPath", ref m_strExeFilePath);

            return base.Init();
        }

        /// <summary>
        /// param is a CPreViewAppParam. False when the clip's files are missing or its content-info
        /// file for the preview cannot be made.
        /// </summary>
        public override unsafe bool SetParam(Object param)
        {
            Dictionary<String, String> dicNewContFilePath = new Dictionary<String, String>();
            bool bCreateFlag = false;

            m_AppParam = param as CPreViewAppParam;
            // ファイルが存在しなければ起動しない
            if (File.Exists(m_AppParam.ContentsComponent.GetOrgFilePath()) == false ||
                File.Exists(m_AppParam.ContentsComponent.GetStreamFilePath()) == false)
            {
                return false;
            }
            using (CContInfoUtil ContInfoUtil = new CContInfoUtil(m_AppParam.TargetContents))
            {
                if (ContInfoUtil.CreateContFileForPreview(m_AppParam.ContentsComponent, dicNewContFilePath, &bCreateFlag) != enumERR_RESULT_CODE.ERR_RESULT_OK)
                {
                    return false;
                }
            }
            m_strContFilePath = dicNewContFilePath["Cont"];

            return true;
        }

        /// <summary>
        /// Starts the previewer: CONTFILE DRIVE HWND.
        /// </summary>
        public override bool DoWork(Form mainForm)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(m_strExeFilePath, string.Format("{0} {1} {2}",
                CStreamInfoReaderWrapper.Quote(m_strContFilePath), m_AppParam.nDrive, m_AppParam.strHwnd));

            startInfo.UseShellExecute = false;
            using (Process process = Process.Start(startInfo))
            {
            }

            return true;
        }
    }
}
