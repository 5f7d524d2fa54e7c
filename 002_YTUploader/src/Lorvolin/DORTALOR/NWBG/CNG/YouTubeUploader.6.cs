using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.NWBG.CNG
{
    public partial class YouTubeUploader : Form
    {
        private void DoUploadContents()
        {
            throw new NotImplementedException("issue 6");
        }

        void FileOperation_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            throw new NotImplementedException("issue 6");
        }

        void FileOperation_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            throw new NotImplementedException("issue 6");
        }

        void Encode_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            throw new NotImplementedException("issue 6");
        }

        void Encode_BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            throw new NotImplementedException("issue 6");
        }

        void Encode_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            throw new NotImplementedException("issue 6");
        }

        void Upload_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            throw new NotImplementedException("issue 6");
        }

        void Upload_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
