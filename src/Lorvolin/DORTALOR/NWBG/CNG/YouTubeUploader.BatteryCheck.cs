/*
 * Watches the power state while work runs. The background loop polls the battery status about once
 * a second and reports only the first reading and each change after it. The progress handler turns
 * a low or non-AC reading into an error entry, then stops whichever file operation, encode or
 * upload worker is busy.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.NWBG.CNG
{
    public partial class YouTubeUploader : Form
    {
        #region BGW_BatteryCheck処理
        // 処理中のバッテリー監視：約1秒ごとに状態を取得し、最初の状態と変化を通知する
        void BatteryCheck_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            CCameraAccessWrapper.BATTERY_STATUS_TYPE eBatteryStatus;
            // The last status is held as an object so that null can mean no reading yet, which
            // makes the first status always reported.
            object lastBatteryStatus = null;
            int nCount = 0;

            while (backgroundWorker.CancellationPending == false)
            {
                // The status is read on every tenth 100 ms pass (passes 0, 10, 20...), so about
                // once a second. The short sleep keeps the loop quick to notice cancellation.
                if (nCount % 10 == 0)
                {
                    eBatteryStatus = CameraAccess.GetBatteryStatus();
                    if (lastBatteryStatus == null || (CCameraAccessWrapper.BATTERY_STATUS_TYPE)lastBatteryStatus != eBatteryStatus)
                    {
                        lastBatteryStatus = eBatteryStatus;
                        backgroundWorker.ReportProgress(0, eBatteryStatus);
                    }
                }
                nCount++;
                Thread.Sleep(100);
            }
            // The run is marked as cancelled, because the loop only ends once cancellation is
            // pending.
            e.Cancel = true;
        }

        // バッテリー残量低下・AC以外になった場合、処理を中断する
        void BatteryCheck_BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OPERATION_TYPE eOperationType;
            enumERR_RESULT_CODE eErrCode;

            // 処理終了後に届いた通知は扱わない
            if (BatteryCheck_BackgroundWorker.CancellationPending == true)
            {
                return;
            }

            switch ((CCameraAccessWrapper.BATTERY_STATUS_TYPE)e.UserState)
            {
                // ACの場合
                case CCameraAccessWrapper.BATTERY_STATUS_TYPE.AC:
                // UNKNOWN is treated like AC and stops nothing.
                case CCameraAccessWrapper.BATTERY_STATUS_TYPE.UNKNOWN:
                    return;

                case CCameraAccessWrapper.BATTERY_STATUS_TYPE.LOW:
                    eOperationType = OPERATION_TYPE.BATTERY_LOW_CANCEL;
                    eErrCode = enumERR_RESULT_CODE.ERR_RESULT_ERROR_BATTERY_LOW_CANCEL;
                    break;

                // AC以外の場合
                default:
                    eOperationType = OPERATION_TYPE.POWER_NOT_AC_CANCEL;
                    eErrCode = enumERR_RESULT_CODE.ERR_RESULT_ERROR_POWER_NOT_AC_CANCEL;
                    break;
            }

            // The error is recorded before any work is stopped, even when no worker is busy.
            ErrorCodeList.AddErrorCode("Battery", eErrCode);

            if (FileOperation_BackgroundWorker.IsBusy == true)
            {
                //　ファイル操作中断処理を実行する
                ContentsMediaBase.StopProcess(eOperationType);
            }
            if (Encode_BackgroundWorker.IsBusy == true)
            {
                //　エンコードを中断する
                Encode_BackgroundWorker.CancelAsync();
            }
            if (Upload_BackgroundWorker.IsBusy == true)
            {
                //　アップロードを中断する
                Upload_BackgroundWorker.CancelAsync();
            }
        }
        #endregion
    }
}
