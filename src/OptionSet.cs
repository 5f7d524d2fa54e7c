using System;
using System.Collections.Generic;

public class OptionSet : IDisposable
{
    #region デフォルト
    /// <summary>
    /// All seven keys are always present, so IsEnabled does not throw for these steps.
    /// </summary>
    public OptionSet()
    {
        m_info = new Dictionary<Step, bool>();
        m_info.Add(Step.Zero, false);
        m_info.Add(Step.One, false);
        m_info.Add(Step.Two, false);
        m_info.Add(Step.Three, false);
        m_info.Add(Step.Four, false);
        m_info.Add(Step.Five, false);
        m_info.Add(Step.Six, false);
    }
    #endregion

    #region コピー
    /// <summary>
    /// Copies values into a new dictionary, so later changes to either instance do not affect the
    /// other.
    /// </summary>
    public OptionSet(OptionSet b)
    {
        m_info = new Dictionary<Step, bool>();
        m_info.Add(Step.Zero, b.m_info[Step.Zero]);
        m_info.Add(Step.One, b.m_info[Step.One]);
        m_info.Add(Step.Two, b.m_info[Step.Two]);
        m_info.Add(Step.Three, b.m_info[Step.Three]);
        m_info.Add(Step.Four, b.m_info[Step.Four]);
        m_info.Add(Step.Five, b.m_info[Step.Five]);
        m_info.Add(Step.Six, b.m_info[Step.Six]);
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
    public bool IsEnabled(Step key)
    {
        bool b_ret;
        b_ret = m_info[key];
        return b_ret;
    }

    public void GetFlags(ref Dictionary<Step, bool> dic)
    {
        // Returns the internal dictionary itself, so a caller's changes alter this instance.
        dic = m_info;
    }
    #endregion

    #region サービス設定
    /// <summary>
    /// サービスの状況を設定する
    /// </summary>
    public void SetFlag(Step key, bool b)
    {
        m_info[key] = b;
    }

    public void SetFlags(Dictionary<Step, bool> dic)
    {
        foreach (var item1 in dic)
        {
            // The indexer adds keys that are missing and overwrites existing ones; keys absent
            // from dic keep their values.
            m_info[item1.Key] = item1.Value;
        }
    }
    #endregion
    private Dictionary<Step, bool> m_info;
}
