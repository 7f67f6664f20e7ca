using System;

namespace jalmetro
{
	class Utils
	{
		/// <summary>
		/// True only for a whole number that Convert.ToInt32 then accepts; false for "" and for
		/// any other text.
		/// </summary>
		public static bool isNumeric( string sText )
		{
			int iValue;
			return int.TryParse( sText, out iValue );
		}
	}
}
