/*
 * Holds seven named on/off status flags in a dictionary, all false when built new. The copy
 * constructor copies each value, so the copy changes independently of its source. IsEnabled and
 * SetFlag read and write one flag, while GetFlags and SetFlags work on the whole set. Dispose has
 * nothing to free.
 */
using System;
using System.Collections.Generic;

public class OptionSet : IDisposable
{
    #region デフォルト
    public OptionSet()
    {
        m_info = new Dictionary<enumSTATUS_KEY_NAME, bool>();
        m_info.Add(enumSTATUS_KEY_NAME.SELECTED, false);
        m_info.Add(enumSTATUS_KEY_NAME.NEEDED_ENCODE, false);
        m_info.Add(enumSTATUS_KEY_NAME.ENCODED, false);
        m_info.Add(enumSTATUS_KEY_NAME.UPLOADED, false);
        m_info.Add(enumSTATUS_KEY_NAME.ENCODED_ERROR, false);
        m_info.Add(enumSTATUS_KEY_NAME.UPLOADED_ERROR, false);
        m_info.Add(enumSTATUS_KEY_NAME.UPLOAD_PROHIBIT, false);
    }
    #endregion

    #region コピー
    /// <summary>
    /// src must hold all seven keys; a missing one makes the lookup throw KeyNotFoundException.
    /// </summary>
    public OptionSet(OptionSet src)
    {
        m_info = new Dictionary<enumSTATUS_KEY_NAME, bool>();
        m_info.Add(enumSTATUS_KEY_NAME.SELECTED, src.m_info[enumSTATUS_KEY_NAME.SELECTED]);
        m_info.Add(enumSTATUS_KEY_NAME.NEEDED_ENCODE, src.m_info[enumSTATUS_KEY_NAME.NEEDED_ENCODE]);
        m_info.Add(enumSTATUS_KEY_NAME.ENCODED, src.m_info[enumSTATUS_KEY_NAME.ENCODED]);
        m_info.Add(enumSTATUS_KEY_NAME.UPLOADED, src.m_info[enumSTATUS_KEY_NAME.UPLOADED]);
        m_info.Add(enumSTATUS_KEY_NAME.ENCODED_ERROR, src.m_info[enumSTATUS_KEY_NAME.ENCODED_ERROR]);
        m_info.Add(enumSTATUS_KEY_NAME.UPLOADED_ERROR, src.m_info[enumSTATUS_KEY_NAME.UPLOADED_ERROR]);
        m_info.Add(enumSTATUS_KEY_NAME.UPLOAD_PROHIBIT, src.m_info[enumSTATUS_KEY_NAME.UPLOAD_PROHIBIT]);
    }
    #endregion

    #region IDisposable メンバ
    /// <summary>
    /// リソースの解放を行います
    /// </summary>
    public void Dispose()
    {
        DisposeCore(true);
        // オブジェクトは、明示的に破棄されているため、Finalizeメソッドは不要
        GC.SuppressFinalize(this);
    }

    protected virtual void DisposeCore(bool disposing)
    {
        if (disposing)
        {
            //マネージオブジェクトの破棄処理
            ReleaseResources();

        }
    }
    #endregion

    #region リソース開放メソッド
    /// <summary>
    /// リソースの解放
    /// </summary>
    private void ReleaseResources()
    {

    }
    #endregion

    #region サービス取得
    /// <summary>
    /// サービスの状況を取得する
    /// </summary>
    /// <returns>機能情報</returns>
    public bool IsEnabled(enumSTATUS_KEY_NAME key)
    {
        // The indexer throws KeyNotFoundException for a key that is not present.
        bool b_ret;
        b_ret = m_info[key];
        return b_ret;
    }

    /// <summary>
    /// Hands back the live dictionary, not a copy, so changes made through it alter this object's
    /// flags. Whatever dic held before is ignored.
    /// </summary>
    public void GetFlags(ref Dictionary<enumSTATUS_KEY_NAME, bool> dic)
    {
        dic = m_info;
    }
    #endregion

    #region サービス設定
    /// <summary>
    /// サービスの状況を設定する
    /// </summary>
    public void SetFlag(enumSTATUS_KEY_NAME key, bool value)
    {
        // The indexer adds a key that is not present instead of throwing.
        m_info[key] = value;
    }

    /// <summary>
    /// Merges into the current set: keys absent from dic keep their values, and new keys are added.
    /// A null dic throws.
    /// </summary>
    public void SetFlags(Dictionary<enumSTATUS_KEY_NAME, bool> dic)
    {
        foreach (var item in dic)
        {
            m_info[item.Key] = item.Value;
        }
    }
    #endregion
    /// <summary>
    /// Created in each constructor, so it is never null.
    /// </summary>
    private Dictionary<enumSTATUS_KEY_NAME, bool> m_info;
}
