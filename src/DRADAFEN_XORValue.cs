/// <summary>
/// XORs an int with a fixed key, so each method undoes the other.
/// </summary>
public class DRADAFEN_XORValue
{
	private const int XOR_KEY = 0x5A3C96E1;

	public int IntToXor(int value)
	{
		return value ^ XOR_KEY;
	}

	public int XorToInt(int value)
	{
		return value ^ XOR_KEY;
	}
}
