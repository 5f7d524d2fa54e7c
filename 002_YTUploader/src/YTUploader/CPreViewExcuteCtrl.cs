using System;
using System.Windows.Forms;
using movieep;

namespace YTUploader
{
    /// <summary>
    /// Hands a clip to the previewer.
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

        public CPreViewExcuteCtrl(CCompositeContents CompositeContents)
            : base(null, CompositeContents)
        {
        }

        public override bool Init()
        {
            throw new NotImplementedException("issue 7");
        }
    }
}
