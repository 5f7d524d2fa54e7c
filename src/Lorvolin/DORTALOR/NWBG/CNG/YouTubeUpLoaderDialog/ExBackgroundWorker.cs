/*
 * Raises a BackgroundWorker's progress and completion events on the owner form's thread. When the
 * caller is on another thread, each override hands the base raise to the form with Invoke;
 * otherwise it raises the event in place.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.NWBG.CNG.YouTubeUpLoaderDialog
{
    /// <summary>
    /// BackgroundWorker whose progress and completion events always run on the form's thread,
    /// even when the worker is started from another worker's thread.
    /// </summary>
    public class ExBackgroundWorker : BackgroundWorker
    {
        private Form m_OwnerForm;

        public ExBackgroundWorker(Form ownerForm)
        {
            m_OwnerForm = ownerForm;
        }

        protected override void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (m_OwnerForm.InvokeRequired)
            {
                // Invoke blocks the worker thread until the handlers finish on the form's thread.
                // The delegate ignores its sender, because the base method raises the event with
                // this worker as sender.
                m_OwnerForm.Invoke(new ProgressChangedEventHandler(delegate(object sender, ProgressChangedEventArgs args) { base.OnProgressChanged(args); }), this, e);
            }
            else
            {
                base.OnProgressChanged(e);
            }
        }

        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            if (m_OwnerForm.InvokeRequired)
            {
                m_OwnerForm.Invoke(new RunWorkerCompletedEventHandler(delegate(object sender, RunWorkerCompletedEventArgs args) { base.OnRunWorkerCompleted(args); }), this, e);
            }
            else
            {
                base.OnRunWorkerCompleted(e);
            }
        }
    }
}
