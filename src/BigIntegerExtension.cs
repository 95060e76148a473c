using System.Numerics;

/// <summary>
/// Hp is a BigInteger; the bosses read hp percentages as int.
/// </summary>
public static class BigIntegerExtension
{
    public static int IntValue(this BigInteger value)
    {
        return (int)value;
    }
}
