/*
 * Copies a protobuf RepeatedField into a new List; null gives an empty list.
 */
using System.Collections.Generic;
using Google.Protobuf.Collections;

public static class RepeatedFieldConvert
{
    public static List<T> toList<T>(RepeatedField<T> field)
    {
        return field == null ? new List<T>() : new List<T>(field);
    }
}
