/*
 * Wraps one DateTime and turns it into display text, treating tick 0 as "no value". The
 * constructor sets the value and the HasValue flag, and FormatDateTime, FormatTime and
 * GetDateTimeString then choose between a formatted value and a placeholder by that flag.
 * Localized format strings come from the optional resource reader. A static helper tests a value
 * against a ten-minute threshold.
 */
using System;
using Util.Resource;

public partial class ConvertDateTime : IDisposable
{
    /// <summary>
    /// dateTime must be a boxed DateTime, because the cast unboxes it. A value of tick 0
    /// (DateTime.MinValue) is stored but leaves HasValue false, so it reads as empty.
    /// </summary>
    public ConvertDateTime(ValueType dateTime, CResourceReader cResource)
    {
        ResourceReader = cResource;
        Reset();
        Timestamp = (DateTime)(dateTime);
        if (DateTime.Compare((DateTime)dateTime, (new DateTime(0))) != 0)
        {
            HasValue = true;
        }
    }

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

    /// <summary>
    /// ReleaseResources is empty, so disposing frees nothing; the method is virtual so a derived
    /// class can add cleanup.
    /// </summary>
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
    /// <summary>
    /// With no reader this returns null, so every caller must cope with null text.
    /// </summary>
    protected String GetLocalizedString(String resourceName)
    {
        if (ResourceReader != null)
            return ResourceReader.GetResourceString(resourceName);
        else
            return null;
    }
    public void Reset()
    {
        DateTime org = new DateTime(0);
        Timestamp = org;
        HasValue = false;
    }
    /// <summary>
    /// Without a value, the text is the invalid-date resource, and String.Format renders a null
    /// resource as an empty string. With a value, the resource format gets year, month, day, hour,
    /// minute and second as {0} to {5}. That format must exist, because String.Format throws on a
    /// null format.
    /// </summary>
    public String FormatDateTime()
    {
        String ret = null;
        String fmt;
        Object []arg;
        if (!HasValue)
        {
            ret = String.Format("{0}" ,GetLocalizedString("STRING_FORMAT_INVALID_DATETIME_ID"));
        }
        else
        {
           fmt = GetLocalizedString("STRING_FORMAT_DATETIME_ID");

            arg = new Object[] { Timestamp.Year, Timestamp.Month, Timestamp.Day, Timestamp.Hour, Timestamp.Minute, Timestamp.Second };
            ret = String.Format(fmt,arg);
        }
        return ret;
    }
    public String GetDateTimeString()
    {
        String ret = null;
        if (!HasValue)
        {
            ret = Util.Culture.CurrentCultureInfo.GetCurrentDateTimeFormat();
        }
        else
        {
            ret = Timestamp.ToString();
        }
        return ret;
    }
    /// <summary>
    /// Only the time of day is used: 00:05:07 gives "05:07" and 01:02:03 gives "01:02:03"; the hour
    /// is dropped only when it is zero.
    /// </summary>
    public String FormatTime()
    {
        String ret = null;
        if (!HasValue)
        {
            ret = String.Format("{0}", GetLocalizedString("STRING_FORMAT_INVALID_TIME_MIN_SEC_ID"));
        }
        else
        {
            if (Timestamp.Hour == 0)
            {
                ret = String.Format("{0:00}:{1:00}", Timestamp.Minute, Timestamp.Second);

            }
            else
            {
                ret = String.Format("{0:00}:{1:00}:{2:00}", Timestamp.Hour, Timestamp.Minute, Timestamp.Second);

            }
        }
        return ret;
    }
    /// <summary>
    /// datetime is always overwritten, with tick 0 when no value is held, so callers must check the
    /// returned flag.
    /// </summary>
    public bool TryGetTimestamp(ref DateTime datetime)
    {
        datetime = Timestamp;
        return HasValue;
    }

    /// <summary>
    /// Takes a duration stored as a DateTime counted from tick 0. SumTicks is 60 × 10 × 1000 × 1000
    /// × 10 = 6,000,000,000 ticks of 100 ns, which is 600 seconds. So 00:10:00 gives false and
    /// 00:10:01 gives true. DateTime comparison ignores Kind.
    /// </summary>
    public static bool IsOver10Minute(ValueType dateTime)
    {
        bool ret;
        DateTime maxTime;

        Int64 Second = 60;
        Int64 Millsecond = 1000;
        Int64 Microsecond = 1000;
        Int64 Ticks = 10;
        Int64 SumTicks = Second * Ticks * Millsecond * Microsecond * Ticks;
        maxTime = new DateTime(SumTicks, DateTimeKind.Local);

        if ((DateTime)(dateTime) > maxTime)
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    protected DateTime Timestamp;
    /// <summary>
    /// False means Timestamp holds tick 0 and the formatting methods use their placeholder text.
    /// </summary>
    protected bool HasValue;
    protected CResourceReader ResourceReader;
}
