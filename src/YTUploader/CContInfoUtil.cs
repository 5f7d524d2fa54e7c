/*
 * Turns a contents component into a cont file on disk, or picks the path of an existing file when
 * nothing needs to be written. Both methods report through a bool pointer whether a new file was
 * created. When a file is needed, they ask the shared target-contents object to build a
 * content-info instance for the component and hand it to CFileAccess.SaveFile. The saver's return
 * code is translated into an enumERR_RESULT_CODE before any path is given back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using movieep;

namespace YTUploader
{
public class CContInfoUtil: IDisposable
{

        /// <summary>
        /// Supplied by the constructor and used by both create methods to build the content-info
        /// instance that is then saved.
        /// </summary>
        protected CTargetContents m_TargetContents;

        public CContInfoUtil(CTargetContents TargetContents)
        {
                m_TargetContents = TargetContents;
        }

        private void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// Writes the path to use into strNewContFilePath. *pbCreateFlag ends false when an
        /// existing file is reused and stays true when a new file is saved, so the pointer must be
        /// valid because it is written before any branch.
        /// </summary>
        public unsafe enumERR_RESULT_CODE CreateContFile(CContentsComponent ContentsComponent, ref string strNewContFilePath, bool* pbCreateFlag)
        {

            enumERR_RESULT_CODE tResult = enumERR_RESULT_CODE.ERR_RESULT_OK;
            int retCode = 0;

            CStreamContents tStreamContent = null;
            CContContents tContContent = null;
            CPlayListContents tPlayListContent = null;
            string tNewContFilePath = null;

            *pbCreateFlag = true;
            
            // For a cont component with no playlist, its own original file is reused. When the
            // stream's parent is this component, the stream itself is saved instead. Otherwise the
            // original file of the stream's parent is reused. Any other component type is saved as
            // it is.
            tContContent = ContentsComponent as CContContents;
            if (tContContent != null) {
                tPlayListContent = tContContent.GetPlayListContents();
                tStreamContent = tContContent.GetStreamContents();
                if (tPlayListContent == null) {
                    strNewContFilePath = ContentsComponent.GetOrgFilePath();
                    (*pbCreateFlag) = false;
                    return tResult;
                }

                if (tStreamContent.GetContentsParent() == ContentsComponent) {
                    ContentsComponent = tStreamContent;
                }
                else {
                    ContentsComponent = tStreamContent.GetContentsParent();
                    strNewContFilePath = ContentsComponent.GetOrgFilePath();
                    (*pbCreateFlag) = false;
                    return tResult;
                }
            }
            
            // The meta file is off and all data is on; the preview variant turns the meta flag on.
            bool tbSaveMetaFileFlag = false;
            bool tbSaveAllDataFlag = true;
            CContentInfoBaseWrapper* tpContentInfoBase = m_TargetContents.CreateContInfoInstance(ContentsComponent, tbSaveMetaFileFlag, tbSaveAllDataFlag);

            retCode = CFileAccess.SaveFile(tpContentInfoBase, ref tNewContFilePath);
            tResult = CErrorUtil.GetTransCode(retCode);
            // On failure strNewContFilePath keeps the caller's value, while *pbCreateFlag has
            // already been set to true.
            if (tResult != enumERR_RESULT_CODE.ERR_RESULT_OK) return tResult;

            strNewContFilePath = tNewContFilePath;
            return tResult;
        }

        /// <summary>
        /// Fills dicNewContFilePath instead of a ref path. Dictionary.Add throws on a duplicate
        /// key, so the dictionary must not already hold "Cont" or "StreamCont".
        /// </summary>
        public unsafe enumERR_RESULT_CODE CreateContFileForPreview(CContentsComponent ContentsComponent, Dictionary<String, String> dicNewContFilePath, bool* pbCreateFlag)
        {
            CContContents tCContContents = null;
            CPlayListContents tPlayListContents = null;
            enumERR_RESULT_CODE tResult = enumERR_RESULT_CODE.ERR_RESULT_OK;
            string strNewContFilePath = null;
            string tNewContFilePath = null;

            CStreamContents tStreamContents = null;

            int retCode = 0;
            *pbCreateFlag = true;

            // This is the default result: a cont component is not saved again and reports its own
            // original path under "Cont" with *pbCreateFlag false.
            strNewContFilePath = ContentsComponent.GetOrgFilePath();

            //***************************************************
            //　Cont生成の前準備
            //***************************************************
            tCContContents = ContentsComponent as CContContents;
            if (tCContContents != null) {
                tPlayListContents = tCContContents.GetPlayListContents();
                tStreamContents = tCContContents.GetStreamContents();
                (*pbCreateFlag) = false;
            }
            else
            {
                //***************************************************
                //　ファイル作成処理の主ルーチン
                //***************************************************
                bool tbSaveMetaFileFlag = true;
                bool tbSaveAllDataFlag = true;
                CContentInfoBaseWrapper* tpContentInfoBase = m_TargetContents.CreateContInfoInstance(ContentsComponent, tbSaveMetaFileFlag, tbSaveAllDataFlag);

               retCode = CFileAccess.SaveFile(tpContentInfoBase, ref tNewContFilePath);
               tResult = CErrorUtil.GetTransCode(retCode);
               // Returning here adds no entries, so after a save failure the dictionary is left as
               // it was.
               if (tResult != enumERR_RESULT_CODE.ERR_RESULT_OK) return tResult;

               // For example, a non-cont component saved to path P yields StreamCont=P and Cont=P.
               dicNewContFilePath.Add("StreamCont", tNewContFilePath);
               strNewContFilePath = tNewContFilePath;
            }

            dicNewContFilePath.Add("Cont", strNewContFilePath);

            return tResult;

        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // マネージドリソースの解放処理
                ReleaseManagedResources();
            }
        }

        /// <summary>
        /// Runs the disposing branch, then suppresses finalization so the runtime does not finalize
        /// this object later.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
  
        #endregion
}
}
