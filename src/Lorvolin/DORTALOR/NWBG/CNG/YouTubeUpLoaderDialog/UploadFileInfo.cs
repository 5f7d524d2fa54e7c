/*
 * Holds one clip's screen state: the clip object, its thumbnail controls (built in the
 * constructor) and an input tab that starts null. Dispose releases the tab and the thumbnail panel
 * and sets each to null, so a second call skips them.
 */
using System;
using System.Drawing;

namespace Lorvolin.DORTALOR.NWBG.CNG.YouTubeUpLoaderDialog
{
    /// <summary>
    /// 一件分の画面情報：クリップ（ContentsComponent）、サムネイル、選択時の情報入力タブ
    /// </summary>
    public class UploadFileInfo : IDisposable
    {
        public CContentsComponent ContentsComponent;
        public ThumbnailView thumbnailView;

        /// <summary>
        /// 初めて選択された時に作られ、選択解除後も入力内容ごと保持される
        /// </summary>
        public YouTubeContInfoTab contInfoTab;

        public UploadFileInfo(CContentsComponent ContentsComponent, Size thumbnailSize, int nMargin)
        {
            this.ContentsComponent = ContentsComponent;
            this.thumbnailView = new ThumbnailView(this, thumbnailSize, nMargin);
            this.contInfoTab = null;
        }

        public void Dispose()
        {
            if (contInfoTab != null)
            {
                contInfoTab.Dispose();
                contInfoTab = null;
            }
            if (thumbnailView != null)
            {
                // Disposing the panel also disposes its child controls, the picture box and the
                // check box.
                thumbnailView.panel.Dispose();
                thumbnailView = null;
            }
            GC.SuppressFinalize(this);
        }
    }
}
