// Stand-in for Anti-Cheat Toolkit's ObscuredTypes: values kept XOR-masked in memory (a random key per value), ObscuredPrefs on PlayerPrefs.
using System;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    static class ObscuredKey
    {
        internal static long Next()
        {
            return System.Random.Shared.NextInt64(1, long.MaxValue);
        }
    }

    [Serializable]
    public struct ObscuredInt : IEquatable<ObscuredInt>, IFormattable
    {
        int key, hidden;

        ObscuredInt(int value)
        {
            key = (int)ObscuredKey.Next();
            hidden = value ^ key;
        }

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt o) { return o.hidden ^ o.key; }
        public static ObscuredInt operator ++(ObscuredInt o) { return (int)o + 1; }
        public static ObscuredInt operator --(ObscuredInt o) { return (int)o - 1; }

        public bool Equals(ObscuredInt o) { return (int)this == (int)o; }
        public override bool Equals(object obj) { return obj is ObscuredInt && Equals((ObscuredInt)obj); }
        public override int GetHashCode() { return ((int)this).GetHashCode(); }
        public override string ToString() { return ((int)this).ToString(); }
        public string ToString(string format, IFormatProvider provider) { return ((int)this).ToString(format, provider); }
    }

    [Serializable]
    public struct ObscuredLong : IEquatable<ObscuredLong>, IFormattable
    {
        long key, hidden;

        ObscuredLong(long value)
        {
            key = ObscuredKey.Next();
            hidden = value ^ key;
        }

        public static implicit operator ObscuredLong(long value) { return new ObscuredLong(value); }
        public static implicit operator long(ObscuredLong o) { return o.hidden ^ o.key; }
        public static ObscuredLong operator ++(ObscuredLong o) { return (long)o + 1; }
        public static ObscuredLong operator --(ObscuredLong o) { return (long)o - 1; }

        public bool Equals(ObscuredLong o) { return (long)this == (long)o; }
        public override bool Equals(object obj) { return obj is ObscuredLong && Equals((ObscuredLong)obj); }
        public override int GetHashCode() { return ((long)this).GetHashCode(); }
        public override string ToString() { return ((long)this).ToString(); }
        public string ToString(string format, IFormatProvider provider) { return ((long)this).ToString(format, provider); }
    }

    [Serializable]
    public struct ObscuredFloat : IEquatable<ObscuredFloat>, IFormattable
    {
        int key, hidden;

        ObscuredFloat(float value)
        {
            key = (int)ObscuredKey.Next();
            hidden = BitConverter.SingleToInt32Bits(value) ^ key;
        }

        public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat(value); }
        public static implicit operator float(ObscuredFloat o) { return BitConverter.Int32BitsToSingle(o.hidden ^ o.key); }
        public static ObscuredFloat operator ++(ObscuredFloat o) { return (float)o + 1; }
        public static ObscuredFloat operator --(ObscuredFloat o) { return (float)o - 1; }

        public bool Equals(ObscuredFloat o) { return ((float)this).Equals((float)o); }
        public override bool Equals(object obj) { return obj is ObscuredFloat && Equals((ObscuredFloat)obj); }
        public override int GetHashCode() { return ((float)this).GetHashCode(); }
        public override string ToString() { return ((float)this).ToString(); }
        public string ToString(string format, IFormatProvider provider) { return ((float)this).ToString(format, provider); }
    }

    [Serializable]
    public struct ObscuredDouble : IEquatable<ObscuredDouble>, IFormattable
    {
        long key, hidden;

        ObscuredDouble(double value)
        {
            key = ObscuredKey.Next();
            hidden = BitConverter.DoubleToInt64Bits(value) ^ key;
        }

        public static implicit operator ObscuredDouble(double value) { return new ObscuredDouble(value); }
        public static implicit operator double(ObscuredDouble o) { return BitConverter.Int64BitsToDouble(o.hidden ^ o.key); }
        public static ObscuredDouble operator ++(ObscuredDouble o) { return (double)o + 1; }
        public static ObscuredDouble operator --(ObscuredDouble o) { return (double)o - 1; }

        public bool Equals(ObscuredDouble o) { return ((double)this).Equals((double)o); }
        public override bool Equals(object obj) { return obj is ObscuredDouble && Equals((ObscuredDouble)obj); }
        public override int GetHashCode() { return ((double)this).GetHashCode(); }
        public override string ToString() { return ((double)this).ToString(); }
        public string ToString(string format, IFormatProvider provider) { return ((double)this).ToString(format, provider); }
    }

    [Serializable]
    public struct ObscuredBool : IEquatable<ObscuredBool>
    {
        int key, hidden;

        ObscuredBool(bool value)
        {
            key = (int)ObscuredKey.Next();
            hidden = (value ? 1 : 0) ^ key;
        }

        public static implicit operator ObscuredBool(bool value) { return new ObscuredBool(value); }
        public static implicit operator bool(ObscuredBool o) { return (o.hidden ^ o.key) != 0; }

        public bool Equals(ObscuredBool o) { return (bool)this == (bool)o; }
        public override bool Equals(object obj) { return obj is ObscuredBool && Equals((ObscuredBool)obj); }
        public override int GetHashCode() { return ((bool)this).GetHashCode(); }
        public override string ToString() { return ((bool)this).ToString(); }
    }

    // 存到 PlayerPrefs 的值按键名掩码后再 Base64
    public static class ObscuredPrefs
    {
        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, Convert.ToBase64String(Mask(key, Encoding.UTF8.GetBytes(value ?? ""))));
        }

        public static string GetString(string key, string defaultValue = "")
        {
            if (!PlayerPrefs.HasKey(key)) return defaultValue;
            try
            {
                return Encoding.UTF8.GetString(Mask(key, Convert.FromBase64String(PlayerPrefs.GetString(key))));
            }
            catch (FormatException)
            {
                return defaultValue;
            }
        }

        static byte[] Mask(string key, byte[] data)
        {
            byte[] k = Encoding.UTF8.GetBytes("ObscuredPrefs:" + key);
            for (int i = 0; i < data.Length; i++)
                data[i] ^= (byte)(k[i % k.Length] + i);
            return data;
        }
    }
}
