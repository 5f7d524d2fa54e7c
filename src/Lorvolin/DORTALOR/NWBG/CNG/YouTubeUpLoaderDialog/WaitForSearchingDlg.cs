using System.Windows.Forms;

namespace Lorvolin.DORTALOR.NWBG.CNG.YouTubeUpLoaderDialog
{
    /// <summary>
    /// ファイル解析中ダイアログ（検索中はメイン画面のタイトルと件数表示で知らせるため、画面要素はない）
    /// </summary>
    public class WaitForSearchingDlg : Form
    {
    }
}
