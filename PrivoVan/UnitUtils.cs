using System;

namespace PrivoVan
{
	/// <summary>
	/// Text of a measured value with its SI prefix and unit.
	/// </summary>
	public static class UnitUtils
	{
		/// <summary>The value to four significant digits, for example 2e-9 and "A" give "2.000 nA".</summary>
		public static string ConvertToUnitsString(double value, string unit)
		{
			return PrivoVan.PSI.Boards.UI.VALBEZABoardUI.FilterUnitNumbers(value, 4, unit[0]);
		}
	}
}
