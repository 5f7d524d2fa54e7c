using System;
using System.Windows.Forms;

namespace YTUploader
{
    /// <summary>
    /// Hands the focused clip to the scene editor and reads its result back.
    /// </summary>
    public class CSceneEditExcuteCtrl : CExtAppExcuteCtrl
    {
        protected EventToMainSource m_EventSource;

        public CSceneEditExcuteCtrl(CCompositeContents CompositeContents, EventToMainSource EventSource)
            : base(null, CompositeContents)
        {
            m_EventSource = EventSource;
        }

        public override bool Init()
        {
            throw new NotImplementedException("issue 7");
        }
    }
}
