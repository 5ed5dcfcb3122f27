/*
 * Converts strings to and from hex, UTF-16, ASCII and Base64 bytes, filters characters through a
 * regex class, and applies EGOEngineStringEncode letter by letter.
 */
using System;
using System.Text;

namespace Modio
{
	public static class StringExtensions
	{
		public static byte[] HexStringToBytes(this string hex)
		{
			// Strips a leading 0x or 0X prefix, then reads two hex digits per byte.
			if (hex.ToUpper().StartsWith("0X")) hex = hex.Substring(2);
			byte[] buffer = new byte[hex.Length / 2];

			for (int i = 0; i < hex.Length; i += 2)
			{
				try
				{
					buffer[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
				}
				catch
				{
					// A pair that fails to parse becomes 0 and parsing continues, so "0x1G2A"
					// gives 0 and 42.
					buffer[i / 2] = 0;
				}
			}

			return buffer;
		}

		public static byte[] ToUnicodeBytes(this string str)
		{
			return Encoding.Unicode.GetBytes(str);
		}

		public static byte[] ToAsciiBytes(this string str)
		{
			return Encoding.ASCII.GetBytes(str);
		}

		public static string Base64Encode(this string str)
		{
			// Uses ASCII bytes, so .NET's ASCII encoder turns non-ASCII characters into '?' before
			// encoding.
			return Convert.ToBase64String(str.ToAsciiBytes());
		}

		public static string Base64Decode(this string str)
		{
			return Convert.FromBase64String(str).ToASCIIString();
		}

		public static string ReplaceNotExpectedCharacters(this String text, String allowedPattern, String replacement)
		{
			// Drops the first and last characters of the pattern and negates what remains, so
			// "[a-z]" becomes "[^a-z]"; every other character is replaced.
			allowedPattern = allowedPattern.Substring(1, allowedPattern.Length - 2);
			return System.Text.RegularExpressions.Regex.Replace(text, "[^" + allowedPattern + "]", replacement);
		}

		/// <summary>
		/// Output has one byte per input character: only A–Z, after upper-casing, are changed, and
		/// all other characters are copied as their low byte.
		/// </summary>
		public static string EGOEngineStringEncode(this string input)
		{
			uint magic1 = 0xBA2E8BA3; // 3123612579
			int magic2 = 0x4EC4EC4F;  // 1321528399
			string upperinput = input.ToUpper();
			string subtract_table = "YGPNELSQZIK";
			byte[] outnames = new byte[input.Length];

			for (int i = 0; i < input.Length; i++)
			{
				byte ch = (byte)upperinput[i];

				if (ch >= (byte)'A' && ch <= (byte)'Z')
				{
					// The position is multiplied, shifted and then multiplied by 11, and the
					// result is subtracted from i to pick a table character; position 0 always
					// picks the first character.
					ulong temp = (uint)i * (ulong)magic1;

					temp >>= 0x20;
					temp >>= 0x3;
					temp *= 11;

					temp = (ulong)i - temp;

					temp = subtract_table[(int)temp];

					temp &= 0xFF;

					// Adds the letter to the table character and subtracts 0x82.
					temp += ch;

					temp -= 0x82;

					ulong value = temp;

					// The second multiply-shift and multiply by 26 produce an amount to subtract
					// from value, and 0x41 is added to the result.
					temp *= (ulong)magic2;

					temp >>= 0x20;


					temp >>= 0x3;

					ulong temp2 = temp;

					temp2 *= 26;

					temp = value - temp2;
					temp += 0x41;

					outnames[i] = (byte)temp;
				}
				else
					outnames[i] = ch;
			}

			return outnames.ToASCIIString();
		}
	}
}
