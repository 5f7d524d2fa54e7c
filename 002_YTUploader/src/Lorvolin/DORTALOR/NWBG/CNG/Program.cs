using System;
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
                MessageBox.Show(ex.Message, ex.Data["Caption"] as string, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Application.Run(youTubeUploader);
        }
    }
}
