/// <summary>
/// Turns a level index into a Roman label one step higher, for indexes 1 to 4. An index of 0 gives
/// an empty string, and any other index gives error text.
/// </summary>
public static class MiscExtensions
{
	public static string ToRoman(this int n)
	{
		switch(n)
		{
		case 0:
			return string.Empty;
		case 1:
			return "II"; // intentional. second level.
		case 2:
			return "III";
		case 3:
			return "IV";
		case 4:
			return "V";
		default:
			return "ROMAN_ERROR (" + n + ")";
		}
	}
}
