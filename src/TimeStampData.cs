/*
 * Holds the payload of the timestamp RPC, which LoadTimeStampData reads through JsonUtility.
 */
using System;

[Serializable]
public class TimeStampData
{
    public long timestamp;
}
