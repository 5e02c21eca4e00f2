/// <summary>A stored int value. Converts both ways with int, so arithmetic and comparisons work as on int.</summary>
public struct PInt
{
    private int _value;

    public PInt(int value)
    {
        _value = value;
    }

    public static implicit operator PInt(int value) { return new PInt(value); }
    public static implicit operator int(PInt value) { return value._value; }
    public static PInt operator ++(PInt value) { return new PInt(value._value + 1); }
    public static PInt operator --(PInt value) { return new PInt(value._value - 1); }

    public override string ToString() { return _value.ToString(); }
}

/// <summary>A stored long value. Converts both ways with long, so arithmetic and comparisons work as on long.</summary>
public struct PLong
{
    private long _value;

    public PLong(long value)
    {
        _value = value;
    }

    public static implicit operator PLong(int value) { return new PLong(value); }
    public static implicit operator PLong(long value) { return new PLong(value); }
    public static implicit operator long(PLong value) { return value._value; }
    public static explicit operator int(PLong value) { return (int)value._value; }

    public override string ToString() { return _value.ToString(); }
}
