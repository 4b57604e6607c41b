/*
 * Numeric tags for JSON node kinds, numbered from 1 through 7.
 */
using System;
using System.IO.Compression;

namespace SimpleJSON
{
    public enum JSONBinaryTag
    {
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7,
    }
}
