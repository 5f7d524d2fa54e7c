using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.NWBG.CNG
{
    public partial class YouTubeUploader : Form
    {
        private void sceneEdit_Button_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue 7");
        }

        void ExtApp_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            throw new NotImplementedException("issue 7");
        }

        void ExtApp_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            throw new NotImplementedException("issue 7");
        }
    }
}
