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
    /// Hands the focused clip to the scene editor and reads its result back. The editor is started
    /// with the clip's content-info file and waited for; it writes the play list of the scenes it
    /// keeps and names it in that file, which is then read back as the clip's new contents.
    /// </summary>
    public class CSceneEditExcuteCtrl : CExtAppExcuteCtrl
    {
        /// <summary>
        /// シーン編集起動パラメータ
        /// </summary>
        public class CSceneEditAppParam
        {
            public CContentsComponent ContentsComponent;
            public CTargetContents TargetContents;
        }

        protected EventToMainSource m_EventSource;
        protected CSceneEditAppParam m_AppParam;
        protected string m_strContFilePath;

        public CSceneEditExcuteCtrl(CCompositeContents CompositeContents, EventToMainSource EventSource)
            : base(null, CompositeContents)
        {
            m_EventSource = EventSource;
        }

        /// <summary>
        /// False when the editor the installer's setting names does not exist.
        /// </summary>
        public override bool Init()
        {
            // シーン編集アプリのパスはインストーラーが設定に書く
            m_strExeFilePath = null;
            new RegistryUtil(Registry.LocalMachine).GetString(@"Settings", "SceneEditorPath", ref m_strExeFilePath);

            return base.Init();
        }

        /// <summary>
        /// param is a CSceneEditAppParam; the clip's content-info file is made for the editor.
        /// False when it cannot be made.
        /// </summary>
        public override unsafe bool SetParam(Object param)
        {
            bool bCreateFlag = false;
            string strContFilePath = null;

            m_AppParam = param as CSceneEditAppParam;
            using (CContInfoUtil ContInfoUtil = new CContInfoUtil(m_AppParam.TargetContents))
            {
                if (ContInfoUtil.CreateContFile(m_AppParam.ContentsComponent, ref strContFilePath, &bCreateFlag) != enumERR_RESULT_CODE.ERR_RESULT_OK)
                {
                    return false;
                }
            }
            m_strContFilePath = strContFilePath;

            return true;
        }

        /// <summary>
        /// Runs the editor with the content-info file and waits for it; true when it ends without
        /// an error.
        /// </summary>
        public override bool DoWork(Form mainForm)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(m_strExeFilePath, CStreamInfoReaderWrapper.Quote(m_strContFilePath));

            startInfo.UseShellExecute = false;
            using (Process process = Process.Start(startInfo))
            {
                process.WaitForExit();
                return (process.ExitCode == 0);
            }
        }

        /// <summary>
        /// Reads the edited content-info file back, puts it in the clip's place in the contents
        /// and raises OnUpdateFocusedContentDelegate with it.
        /// </summary>
        public override bool FinalizeUpdate()
        {
            CContentsComponent ContentsComponent = null;
            List<CContentsComponent> ChildList = (m_CompositeContents as CCompositeContents).GetChildList();

            if (m_AppParam.TargetContents.GetContentsComponent(new FileInfo(m_strContFilePath), ref ContentsComponent) == false)
            {
                return false;
            }
            lock (m_CompositeContents)
            {
                int nIndex = ChildList.IndexOf(m_AppParam.ContentsComponent);
                if (nIndex >= 0)
                {
                    ChildList[nIndex] = ContentsComponent;
                    ContentsComponent.SetContentsParent(m_CompositeContents);
                }
            }
            m_EventSource.DoUpdateFocusedContent(ContentsComponent);

            return true;
        }
    }
}
