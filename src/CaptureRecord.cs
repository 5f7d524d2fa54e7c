/*
 * Plain field bag: a timestamp, two Int64 values and an active flag.
 */
using System;

public class CaptureRecord
{
    public DateTime Timestamp;
    public Int64 Offset;
    public Int64 Duration;
    public bool IsActive;

    public CaptureRecord()
    {
    }
}
