/*
 * Builds the main form from the command-line arguments, then runs it. An exception thrown by the
 * constructor, or by the UI thread while the form runs, is shown in an error box and ends the
 * program.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.NWBG.CNG
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント。
        /// 起動に失敗した場合は、例外のメッセージと Data["Caption"] のキャプションを表示して終了する。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            YouTubeUploader youTubeUploader = null;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                youTubeUploader = new YouTubeUploader(args);
            }
            catch (Exception ex)
            {
                // When Data has no "Caption" entry, or the entry is not a string, the as cast
                // gives null and the box has no caption.
                MessageBox.Show(ex.Message, ex.Data["Caption"] as string, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // 画面の表示時（Load 等）に失敗した場合も同じく表示して終了する
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // The handler is attached only after construction, so it catches exceptions raised
            // during Run; earlier ones go to the catch above.
            Application.Run(youTubeUploader);
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.Message, e.Exception.Data["Caption"] as string, MessageBoxButtons.OK, MessageBoxIcon.Error);
            Application.Exit();
        }
    }
}
