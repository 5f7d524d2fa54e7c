/*
 * Handles the form's side of the file search and thumbnail pipeline, and shows details of the
 * focused file. Each search progress report adds one thumbnail slot. A second worker polls the
 * shared contents list by index under a lock, reads each item's info and thumbnail, and reports
 * them by 1-based position. When that worker finishes, it marks thumbnails complete and, on a
 * normal finish, re-enables the UI. Closing the form first calls the shared cancel routine.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.DORTALOR.NWBG.CNG.YouTubeUpLoaderDialog;

namespace Lorvolin.DORTALOR.NWBG.CNG
{
    public partial class YouTubeUploader : Form
    {
        /// <summary>
        /// エンコードが必要なファイルの送信フェーズの進捗表示の開始位置（％）
        /// </summary>
        private const int FIFTY_PER = 50;

        // 閉じる処理の開始時：動作中の処理をすべて止める
        private void YouTubeUploader_FormClosing(object sender, FormClosingEventArgs e)
        {
            CancelYouTubeUploader();
        }

        #region BGW_SearchFiles処理
        // 見つかったファイルの枠を追加する
        void SearchFiles_BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            UploadFileInfo uploadFileInfo = null;

            // e.UserState carries the found component. The mouse and checkbox handlers are wired
            // to the slot before it joins the list.
            uploadFileInfo = new UploadFileInfo(e.UserState as CContentsComponent, (Size)ThumbnailSize, ThumnialMargin);
            uploadFileInfo.thumbnailView.pictureBox.MouseClick += new MouseEventHandler(this.pictureBox_MouseClick);
            uploadFileInfo.thumbnailView.pictureBox.MouseDoubleClick += new MouseEventHandler(this.pictureBox_MouseDoubleClick);
            uploadFileInfo.thumbnailView.checkBox.CheckedChanged += new EventHandler(this.checkBox_CheckedChanged);
            uploadFileInfoList.Add(uploadFileInfo);

            // Count after Add is the new slot's 1-based number. For example, the third item found
            // calls SetThumbnailImage(3), the same numbering the thumbnail worker reports.
            SetThumbnailImage(uploadFileInfoList.Count);
            UpdateNumFindFilesLabel();
        }

        void SearchFiles_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // 全件数の表示を確定する
            UpdateNumFindFilesLabel();
        }
        #endregion

        #region BGW_GetFileInfo処理
        // 見つかったファイルを順に解析し、サムネイルを作る。検索終了後、全件を終えたら終了。
        void GetFileInfo_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            CContentsComponent ContentsComponent = null;
            Image thumbnailImage = null;
            bool bFindFilesCompleted;
            int nIndex = 0;

            // The loop polls rather than blocks. It retries index nIndex until an item appears,
            // and it ends only on cancel or when that index is empty and the search had already
            // finished.
            while (true)
            {
                if (backgroundWorker.CancellationPending == true)
                {
                    e.Cancel = true;
                    break;
                }

                // The search adds and reports under the same lock, so an item read here has
                // already had its slot requested.
                ContentsComponent = null;
                lock (CompositeContents)
                {
                    // The completion flag is read in the same lock as the item. An empty slot with
                    // the flag set therefore means no later item can arrive. Reading them apart
                    // could end the loop while the search was still adding its last item.
                    bFindFilesCompleted = CompositeContents.bFfindFilesCompleted;
                    CompositeContents.GetContentsItem(nIndex, ref ContentsComponent);
                }
                if (ContentsComponent == null)
                {
                    if (bFindFilesCompleted == true)
                    {
                        break;
                    }
                    // The search is still running, so wait 100 ms and retry the same index.
                    Thread.Sleep(100);
                    continue;
                }

                thumbnailImage = null;
                // A failed read is reported with a null image. The slot is still counted and the
                // loop moves on instead of retrying that item.
                if (DesignationContentsBase.TargetContents.GetFileInfo(ContentsComponent, ThumbnailSize, ref thumbnailImage) == false)
                {
                    thumbnailImage = null;
                }
                // The index is incremented before reporting, so the first item is reported as 1.
                // This matches the slot numbers from the search progress handler.
                nIndex++;
                CompositeContents.Inc_numThumbnails();
                backgroundWorker.ReportProgress(nIndex, thumbnailImage);
            }
            // The result counts every item processed, including those whose thumbnails failed.
            e.Result = nIndex;
        }

        void GetFileInfo_BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SetThumbnailImage(e.ProgressPercentage, e.UserState);
            UpdateNumFindFilesLabel();
        }

        void GetFileInfo_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This is set even on cancel or disposal. The title, label, button and focus reset
            // below runs only for a normal finish on a live form.
            CompositeContents.bFgetThumbnailsCompleted = true;
            if (e.Cancelled == true || IsDisposed == true)
            {
                return;
            }

            SetFormTitle(GetResourceString("STRING_APPLICATION_TITLE_NAME_ID"));
            SetVisibleFindFilesLabelCtrl(true);
            SetEnableAllButtonCtrl(true);
            // The default focus depends on whether YouTubeAccess reports a network error.
            SetFocusDefaultCtrl(YouTubeAccess.GetNetworkError());
        }
        #endregion

        // フォーカスされたファイルの情報（記録日時・長さ・サイズ）を表示する
        private void UpdateFileInfo(CContentsComponent ContentsComponent)
        {
            ValueType recDateTime = null;
            ValueType durationTime = null;
            ValueType fileSize = null;
            ConvertDateTime convertDateTime = null;

            ContentsComponent.GetStreamFileInfo(ref recDateTime, ref durationTime, ref fileSize);

            // Not read yet: the invalid texts are shown.
            if (recDateTime == null)
            {
                recDateTime = new DateTime(0);
            }
            if (durationTime == null)
            {
                durationTime = new DateTime(0);
            }

            convertDateTime = new ConvertDateTime(recDateTime, ResourceReader);
            recorded_Value_Label.Text = convertDateTime.FormatDateTime();
            convertDateTime = new ConvertDateTime(durationTime, ResourceReader);
            duration_Value_Label.Text = convertDateTime.FormatTime();

            // An unknown size sets m_sizeCurrentFile to 0. The label then shows the converted zero
            // without the " MB" suffix that a known size gets.
            if (fileSize == null)
            {
                m_sizeCurrentFile = 0;
                fileSize_Value_Label.Text = CFileOperationUtil.ConvertFileSizeStringByteToMByte(0, 100);
            }
            else
            {
                // The cast unboxes fileSize, so it works only when the value holds a long.
                m_sizeCurrentFile = (long)fileSize;
                fileSize_Value_Label.Text = string.Format("{0} MB", CFileOperationUtil.ConvertFileSizeStringByteToMByte((long)fileSize, 100));
            }
        }
    }
}
