/*
 * Converts an int to enum T through Enum.ToObject, without range checks.
 */
using System;

public static class EnumUtil
{
    public static T IntToEnum<T>(int value)
    {
        return (T)Enum.ToObject(typeof(T), value);
    }
}
