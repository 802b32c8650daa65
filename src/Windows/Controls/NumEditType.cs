/*
 * Two enums: numeric value kinds, and short or long date formats.
 */
using System;

namespace EVRILIX.Windows.Controls
{
    public enum NumEditType
    {
        Currency,
        Decimal,
        Single,
        Double,
        Byte,
        SignedByte,
        SmallInteger,
        Integer,
        LargeInteger
    }

    public enum DateFormat
    {
        Short,
        Long1,
        Long2
    }
}
