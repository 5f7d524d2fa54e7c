/*
 * Declares the callback signatures the parts share, and a class whose Do methods raise the
 * matching events. A media copy calls DoSetCurrentOperationFileInfo once, then
 * DoFileOperationStatusChanged for each progress step or error, and the progress dialog calls
 * DoUserOperationEvent when stopped. Each Do method runs the attached handlers on the caller's
 * thread before it returns.
 */
using System;

/// <summary>
/// For file operations, nStatus is a percent from 0 to 100, and nErrCode is SUCCESS while the work
/// runs or the code that ended it (reported with status 0).
/// </summary>
public delegate void StatusChangedEventHandler(int nStatus, enumERR_RESULT_CODE nErrCode);
public delegate void SetCurrentFileInfoDelegate(CContentsComponent ContentsComponent);
public delegate void OperationEventHandler(OPERATION_TYPE eEventType);
public delegate void OperationEventDelegate(OPERATION_TYPE eEventType);
public delegate bool CheckEncodingFileNameDelegate(string strUploadFileName);
public delegate void UpdateFocusedContentDelegate(CContentsComponent ContentsComponent);
public delegate void SetProgressValueDelegate(int nValue);
public delegate void SetLabelTextDelegate(string strText);
public delegate void SetVoidDelegate();

/// <summary>
/// Carries the events each part raises to the main form. A part is given its own instance, with
/// only the handlers it needs attached; raising an event nobody handles does nothing.
/// </summary>
public class EventToMainSource
{
    public event StatusChangedEventHandler OnFileOperationStatusChanged;
    public event SetCurrentFileInfoDelegate OnSetCurrentOperationFileInfo;
    public event OperationEventHandler OnUserOperationEvent;
    public event StatusChangedEventHandler OnEncodeStatusChanged;
    public event SetCurrentFileInfoDelegate OnSetCurrentEncodeFileInfo;
    public event StatusChangedEventHandler OnUploadStatusChanged;
    public event SetCurrentFileInfoDelegate OnSetCurrentUploadFileInfo;
    public event CheckEncodingFileNameDelegate OnIsPossibleToUpload;
    public event UpdateFocusedContentDelegate OnUpdateFocusedContentDelegate;

    public void DoFileOperationStatusChanged(int nStatus, enumERR_RESULT_CODE nErrCode)
    {
        // The null test is needed because invoking an event with no handler attached throws
        // NullReferenceException; this is what lets an instance leave unused handlers off.
        if (OnFileOperationStatusChanged != null)
        {
            OnFileOperationStatusChanged(nStatus, nErrCode);
        }
    }

    public void DoSetCurrentOperationFileInfo(CContentsComponent ContentsComponent)
    {
        if (OnSetCurrentOperationFileInfo != null)
        {
            OnSetCurrentOperationFileInfo(ContentsComponent);
        }
    }

    public void DoUserOperationEvent(OPERATION_TYPE eEventType)
    {
        if (OnUserOperationEvent != null)
        {
            OnUserOperationEvent(eEventType);
        }
    }

    public void DoEncodeStatusChanged(int nStatus, enumERR_RESULT_CODE nErrCode)
    {
        if (OnEncodeStatusChanged != null)
        {
            OnEncodeStatusChanged(nStatus, nErrCode);
        }
    }

    public void DoSetCurrentEncodeFileInfo(CContentsComponent ContentsComponent)
    {
        if (OnSetCurrentEncodeFileInfo != null)
        {
            OnSetCurrentEncodeFileInfo(ContentsComponent);
        }
    }

    public void DoUploadStatusChanged(int nStatus, enumERR_RESULT_CODE nErrCode)
    {
        if (OnUploadStatusChanged != null)
        {
            OnUploadStatusChanged(nStatus, nErrCode);
        }
    }

    public void DoSetCurrentUploadFileInfo(CContentsComponent ContentsComponent)
    {
        if (OnSetCurrentUploadFileInfo != null)
        {
            OnSetCurrentUploadFileInfo(ContentsComponent);
        }
    }

    /// <summary>
    /// Without a handler every file may be uploaded.
    /// </summary>
    public bool DoIsPossibleToUpload(string strUploadFileName)
    {
        if (OnIsPossibleToUpload != null)
        {
            // With several handlers attached, the caller gets only the value returned by the last
            // handler invoked.
            return OnIsPossibleToUpload(strUploadFileName);
        }
        return true;
    }

    public void DoUpdateFocusedContent(CContentsComponent ContentsComponent)
    {
        if (OnUpdateFocusedContentDelegate != null)
        {
            OnUpdateFocusedContentDelegate(ContentsComponent);
        }
    }
}
