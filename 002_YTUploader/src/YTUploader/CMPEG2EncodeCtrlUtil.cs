using System;
using System.ComponentModel;
using movieep;

namespace YTUploader
{
    /// <summary>
    /// Encodes a clip to MPEG-2 at its upload path.
    /// </summary>
    public class CMPEG2EncodeCtrlUtil : IDisposable
    {
        protected EventToMainSource m_EventSource;

        public CMPEG2EncodeCtrlUtil(EventToMainSource EventSource)
        {
            m_EventSource = EventSource;
        }

        public enumERR_RESULT_CODE EncodeContents(BackgroundWorker backgroundWorker, CContentsComponent ContentsComponent, CTargetContents TargetContents)
        {
            throw new NotImplementedException("issue 6");
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
