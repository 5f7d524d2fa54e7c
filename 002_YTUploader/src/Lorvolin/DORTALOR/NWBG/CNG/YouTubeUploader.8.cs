using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.NWBG.CNG
{
    public partial class YouTubeUploader : Form
    {
        void BatteryCheck_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            throw new NotImplementedException("issue 8");
        }

        void BatteryCheck_BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            throw new NotImplementedException("issue 8");
        }

        void BatteryCheck_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            throw new NotImplementedException("issue 8");
        }
    }
}
