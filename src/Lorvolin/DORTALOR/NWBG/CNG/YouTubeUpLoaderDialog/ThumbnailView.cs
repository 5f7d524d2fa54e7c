/*
 * Builds the controls for one thumbnail: a panel frame with a zoomed picture box inset by the
 * margin, and a small check box on the picture's top-left corner. The panel and the view point at
 * each other, so code that holds a panel can reach the view and its owner.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.NWBG.CNG.YouTubeUpLoaderDialog
{
    /// <summary>
    /// 一件分のサムネイル表示：枠（panel）の中に画像（pictureBox）、画像の左上に選択チェックボックス
    /// </summary>
    public class ThumbnailView
    {
        public ThumbnailPanel panel;
        public PictureBox pictureBox;
        public CheckBox checkBox;

        /// <summary>
        /// このサムネイルを持つ UploadFileInfo
        /// </summary>
        public object parent;

        public ThumbnailView(object parent, Size thumbnailSize, int nMargin)
        {
            this.parent = parent;

            panel = new ThumbnailPanel(this);
            // The frame is the image plus one margin on each side. For example, a 120×90 image
            // with margin 5 gives a 130×100 panel, with the picture at (5,5).
            panel.Size = new Size(thumbnailSize.Width + nMargin * 2, thumbnailSize.Height + nMargin * 2);
            panel.Margin = new Padding(nMargin);
            panel.BackColor = SystemColors.GrayText;

            pictureBox = new PictureBox();
            pictureBox.Location = new Point(nMargin, nMargin);
            pictureBox.Size = thumbnailSize;
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox.BackColor = Color.Black;

            checkBox = new CheckBox();
            checkBox.Location = new Point(2, 2);
            checkBox.Size = new Size(15, 14);
            checkBox.BackColor = Color.Transparent;

            // The check box is a child of the picture box, so its (2,2) location is measured from
            // the image's corner, not from the frame's.
            pictureBox.Controls.Add(checkBox);
            panel.Controls.Add(pictureBox);
        }
    }

    /// <summary>
    /// サムネイルの枠。選択中は枠の色が変わる。
    /// </summary>
    public class ThumbnailPanel : Panel
    {
        public ThumbnailView thumbnailView;

        public ThumbnailPanel(ThumbnailView thumbnailView)
        {
            this.thumbnailView = thumbnailView;
        }
    }
}
