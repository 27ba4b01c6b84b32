namespace App
{
	using System;
	using System.Diagnostics;
	using System.Resources;
	using System.Windows.Forms;
	using System.Text;
	using System.Data;
	using System.Text.RegularExpressions;
	using Microsoft.Win32;
	using System.Security.Cryptography;

	internal class CodecHelper
	{
		#region Methods
		#region Internal
		private static readonly string AllowedChars = StringTable.Get(0x17178);
		/// <summary>
		/// the valid chars for the encoding
		/// </summary>
		internal static string Base32Alphabet = StringTable.Get(0x171fc);
		/// <summary>
		/// Maps * and ? wildcards to a RegEx pattern.
		/// </summary>
		/// <param name="pattern">holds a single wildcard pattern</param>
		internal static string WildcardToRegex(string pattern)
		{
			StringBuilder builder = new StringBuilder(pattern.Length+8);
			builder.Append(StringTable.Get(0x17117));
			for (int i=0; 
				i < pattern.Length; i++)
			{
				char ch = pattern[i];

				switch(ch)
				{	
					case (char) 0x002a:
						// * wildcard
						builder.Append(StringTable.Get(0x1711a));
						break;
					case (char) 0x003f:
						// ? wildcard
						builder.Append(StringTable.Get(0xb7e7));
						break;
					case (char) 0x005c:
						// check for escape (\)
						if (i < pattern.Length-1)
						{
							// put escape chars around what
							// comes next
							builder.Append(System.Text.RegularExpressions.Regex.Escape(
								(pattern[++i]).ToString()));
						}
						break;
					default:
						// no wildcard, so just put escape characters
						// around the character
						builder.Append(System.Text.RegularExpressions.Regex.Escape(pattern[i].ToString()));
						break;
				}
			}
			builder.Append(StringTable.Get(0x1711f));
			return builder.ToString();
		}
		internal static bool IsNullOrEmpty(string text)
		{
			if(null == text || 0 == text.Length)
				return true;
			return false;
		}
		/// <summary>
		/// Make a copy of the array
		/// </summary>
		internal static byte[] CloneBytes(byte[] data)
		{
			if (null == data)
				return null;

			byte[] copy = new byte[data.Length];
			data.CopyTo(copy, 0);
			return copy;
		}
		/// <summary>
		/// Determines whether or not an array contains only zeroes
		/// </summary>
		internal static bool IsZeroFilled(byte[] array)
		{
			// A null array counts as zero-filled, and so does an empty one.
			if (null == array)
				return true;

			foreach(byte b in array)
				if (0x00 != b)
					return false;
			return true;
		}
		/// <summary>
		/// Strips off the trailing zeroes of an array
		/// </summary>
		internal static byte[] TrimTrailingZeros(byte[] data)
		{
			if (null == data)
				return null;

			int i;
			// Find the last non-zero
			for (i=data.Length-1;i >= 0; i--)
			{
				if (data[i] != 0x0)
					break;
			}

			// An empty or all-zero array gives null, not an empty array.
			if (-1 == i)
				return null;
			
			byte[] result = new byte[i+1];
			for (i = 0;i < result.Length;i++)
				result[i] = data[i];
			return result;
		}
		/// <summary>
		/// Parses out an int from a four-byte structure
		/// </summary>
		internal static ChangeFlags ReadEncodedInt(byte[] data)
		{
			uint n = 0;
			for (int i = 0;i < 4 && i < data.Length;++i)
				n |= ((uint) data[i]) << (i*8);
			n &= 0x7FFFFFFF;
			return (ChangeFlags) n;
		}
		internal static void OpenFile(string path)
		{
			System.Diagnostics.ProcessStartInfo startInfo = new ProcessStartInfo(path, string.Empty);
			startInfo.UseShellExecute = true;
			startInfo.Verb = StringTable.Get(0x165a5);
			startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;

			// Starts the file through the shell verb and returns right away, without waiting for
			// the process.
			System.Diagnostics.Process process = Process.Start(startInfo);
			if (process != null)
				process.Dispose();

		}
		
		internal static bool IsNullOrEmpty(System.Array array)
		{
			if(null == array || 0 == array.Length)
				return true;
			return false;
		}
		internal static string ToGuidString(string text)
		{
			return ToGuidString(text, false);
		}
		internal static string ToGuidString(string text, bool reverse)
		{
			try
			{
				if (null == text)
					return string.Empty;

				byte[] hash = CryptoHelpers.DeriveKey(text, 0x8003);
				if (IsNullOrEmpty(hash))
					return null;

				if (reverse)
					System.Array.Reverse(hash);

				// The Guid constructor needs exactly 16 bytes. Any other length throws, and the
				// catch turns that into an empty string.
				System.Guid guid = new Guid(hash);
				string result = guid.ToString(StringTable.Get(0x17122));

				// Puts a digit from 0 to 8, taken from hash[0], in front of every match. Because
				// reversing happens first, reverse also changes this digit.
				result = result.Replace(StringTable.Get(0x17125), (hash[0] % 9).ToString() + StringTable.Get(0x17125));
				return result;
			}
			catch
			{}
			return string.Empty;
		}
		internal static string BuildQueryString(string[] names, string[] values)
		{
			string result = string.Empty;
			StringBuilder builder = new StringBuilder();

			try
			{
				// names and values are read in parallel. A null array, or a values array that is
				// too short, makes the result an empty string through the catch.
				for (int i = 0; i < names.Length; i++)
				{
					if (i > 0)
						builder.Append(StringTable.Get(0x17128));
					builder.Append(names[i]);
					builder.Append(StringTable.Get(0x1712b));
					builder.Append(UrlEncode(values[i]));
				}

				result = builder.ToString();
			}
			catch
			{
				result = string.Empty;
			}
			return result;
		}
		internal static string AppendPathSegment(string basePath, string segment)
		{
			string result = basePath;
			// The separator is added only when basePath does not already end with it. The segment
			// itself is not checked.
			if (basePath.EndsWith(StringTable.Get(0x9f36)))
				result = result + segment;
			else
				result = result + StringTable.Get(0x9f36) + segment;
			return result;
		}

		internal static string FilterAllowedChars(string text)
		{
			StringBuilder builder = new StringBuilder(text.Length);
			char ch;
			System.CharEnumerator enumerator = text.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ch = (char) enumerator.Current;
				if (-1 != AllowedChars.IndexOf(ch))
					builder.Append(ch);
			}
			return builder.ToString();
		}
		internal static byte[] DecodeBase32(string text)
		{
			if (null == text || 0 == text.Length)
				return null;
			try
			{
				text = text.Replace(StringTable.Get(0x1678c), string.Empty);

				uint buffer = 0;
				int bitCount = 0;
				// Each character carries 5 bits, and only whole bytes are kept. 8 characters give
				// 40 bits, which is 5 bytes. Leftover bits at the end are dropped.
				byte[] result = new byte[(text.Length*5)/8];

				int index = 0;
				System.CharEnumerator enumerator = text.GetEnumerator();
				while (enumerator.MoveNext())
				{
					char ch = (char) enumerator.Current;
					int value = Base32Alphabet.IndexOf(ch);

					// if you hit this exception, the data being decoded isn't being
					// encoded properly or has been altered
					if (-1 == value)
						throw new System.ArgumentException(StringTable.Get(0x1712e));
					// Bits are packed lowest first, the reverse of how EncodeBase32 reads them, so
					// a round trip gives back the same bytes.
					buffer |= (uint) (value << bitCount);
					bitCount += 5;
					if (bitCount >= 8)
					{
						bitCount -= 8;
						result[index++] = (byte) (buffer & 0xff);
						buffer >>= 8;
					}
				}
				return result;
			}
			catch
			{}
			// An unknown character throws inside the try, so bad input returns null rather than an
			// exception.
			return null;
		}
		internal static void InvertBytes(byte[] data)
		{
			for (int i = 0; i < data.Length; i++)
				data[i] = (byte) (~data[i]);
		}
		/// <summary> Splits a string into substrings based on the strings 
		/// in the array
		/// </summary>
		/// <param name="text">String to split</param>
		/// <param name="separators">String that is at each split point</param>
		[System.Runtime.InteropServices.ComVisible(false)]
		internal static string[] SplitOnSeparators(string text, string[] separators)
		{
			// Use .Net version if there is no separator list
			if(null == separators || 0==separators.Length)
				return text.Split(null);

			// For empty text the arrays have length 0, nothing is found, and the text comes back
			// as the only element.
			int[] sepStart = new Int32[text.Length];
			int[] sepLength = new Int32[text.Length];
			int count = FindSeparatorIndexes(text, separators, ref sepStart, ref sepLength);
			if(count == 0)
				return new string[]{text};
			else
				return SplitAtIndexes(text, sepStart, sepLength, count, int.MaxValue);
		}
		internal static int FindSeparatorIndexes(string text, string[] separators, ref int[] sepStart, ref int[] sepLength)
		{
			int count = 0;
			int capacity = sepStart.Length;

			for (int i = 0; i < text.Length; i++)
			{
				for (int j = 0; j < separators.Length; j++)
				{
					string separator = separators[j];

					if(IsNullOrEmpty(separator))
						continue;

					int sepLen = separator.Length;
					// The first separator in list order that matches at a position wins, so a
					// longer separator that shares a first character must come before the shorter
					// one.
					if (text[i] == separator[0] &&
						 sepLen <= text.Length - i && // check for enough room
						 ((1 == sepLen) || // If it is one character, don't bother with the string compares
						  0 == string.CompareOrdinal(text, i, separator, 0, sepLen))) // 0 means the strings are equal
					{
						sepStart[count] = i;
						sepLength[count] = sepLen;
						count++;

						// Skip past separator
						i += sepLen - 1;
						break;
					}
				}
				// The arrays are sized to text.Length, and at most one separator can start at each
				// position. The loop also stops when they are full.
				if (count >= capacity)
					break;
			}
			return count;
		}
		


		/// <summary>
		/// Given a count of separators, the starting position and the length of each
		/// of the separators, construct an array of strings that are seperated by the
		/// separator strings.
		/// </summary>
		/// <param name="text">string to separate</param>
		/// <param name="sepStart">Array of the index of where each separator starts</param>
		/// <param name="sepLength">Array of length for each separator</param>
		/// <param name="sepCount">Number of separators (size of the arrays)</param>
		/// <param name="maxCount">Maximum number of tokens to parse</param>
		/// <returns>A string array with the split strings</returns>
		internal static string[] SplitAtIndexes(string text, int[] sepStart, int[] sepLength, int sepCount, int maxCount)
		{
			int start = 0;
			int tokenIndex = 0;

			// The limit becomes min(sepCount, maxCount-1), and one extra slot holds the remainder.
			// For "a,b," with separators at 1 and 3, the result is "a", "b" and "".
			maxCount--;
			int limit = (sepCount < maxCount) ? sepCount : maxCount;
			
			string[] tokens =new string[limit+1];

			
			for(int i=0; i<limit && start<text.Length; i++)
			{
				// Add the token
				tokens[tokenIndex++]=text.Substring(start, sepStart[i]-start);

				// Skip to the end of the separator
				start=sepStart[i]+((null == sepLength) ? 1 : sepLength[i]);
			}

			// Otherwise, the next token is the rest of the string
			if (start < text.Length && (limit >= 0))
				tokens[tokenIndex]=text.Substring(start);
			else
			{
				// A separator at the very end still gives a trailing empty token.
				if (tokenIndex == limit)
					tokens[tokenIndex] = string.Empty;

			}
			return tokens;
		}
		/// <summary>
		/// Encodes the contents of a byte array
		/// </summary>
		internal static string EncodeBase32(byte[] data)
		{
			if (null == data || 0 == data.Length)
				return string.Empty;

			string result = string.Empty;

			uint current = 0;
			uint next = 0;
			uint value = 0;
			int shift = 0;
			int index = 0;
			while (index < data.Length)
			{
				current = data[index];
				// Takes the 5 bits that start at bit 'shift' of the current byte, lowest bits
				// first, which is the order DecodeBase32 reads them back in.
				current >>= shift;
				current &= 0x1FU;
 
				next = 0;
				// When shift is above 3 the current byte has fewer than 5 bits left, so the low
				// (shift-3) bits of the next byte are placed above them. For example, at shift 5
				// there are 3 bits from this byte and 2 from the next. The last byte borrows
				// zeros.
				if ((shift-3) > 0)
				{
					if (index != (data.Length-1))
						next = data[index+1];
					else
						next = 0;
					next &= ((((uint) 0x1)<<(shift-3))-1);
					next <<= (8-shift);
				}

				value = current + next;
				result += Base32Alphabet[(int) value];

				shift += 5;
				// The output has ceil(bits/5) characters, so 1 byte gives 2 characters and 5 bytes
				// give 8.
				if (shift >= 8)
				{
 					index++;
					shift -= 8;
				}
			}
			return result;
		}
		/// <summary> Creates an encoded string for the input.
		/// 
		/// Passing in the same string multiple times will always result in the
		/// same value being returned.  
		/// 
		/// Note: Do not change the logic in this method without at least
		/// creating a new version of this function. It could break existing data.
		/// </summary>
		/// <param name="text"> string to create an encoded string for</param>
		internal static string UrlEncode(string text)
		{
			if (null == text)
				return null;

			return UrlEncode(text, System.Text.Encoding.UTF8);
		}
		internal static string UrlEncode(string text, System.Text.Encoding encoding)
		{
			if (null == text)
				return null;

			byte[] bytes = UrlEncodeBytes(text, encoding);

			return System.Text.Encoding.ASCII.GetString(bytes, 0, bytes.Length);
		}

		internal static byte[] UrlEncodeBytes(string text, System.Text.Encoding encoding)
		{
			if (null == text)
				return null;

			byte[] bytes = encoding.GetBytes(text);
			return EncodeBytes(bytes, 0, bytes.Length, false);
		}
		private static byte[] EncodeBytes(byte[] bytes, int offset, int count, bool alwaysCreateNewArray)
		{
			int spaces = 0;
			int unsafeChars = 0;
			for (int i = 0; i < count; i++)
			{
				// Bytes at 0x80 and above are not unreserved, so every byte of a multi-byte UTF-8
				// character is percent-encoded.
				char ch = (char) bytes[offset+i];
				if (((char) 0x20) == ch)
					spaces++;
				else if (!IsUnreservedChar(ch))
					unsafeChars++;
			}

			// When nothing needs encoding, the input array itself is returned, not a copy.
			if (!alwaysCreateNewArray && 0 == spaces && 0 == unsafeChars)
				return bytes;

			// A space becomes a single '+', so it needs no extra room. Every other byte that is
			// not unreserved becomes three bytes, so it adds 2.
			byte[] result = new byte[count+(unsafeChars*2)];
			int pos = 0;
			for (int i = 0; i < count; i++)
			{
				byte b = (byte) bytes[offset+i];
				char c = (char) b;
				if (IsUnreservedChar(c))
					result[pos++] = b;
				else if (((char) 0x20) == c)
					result[pos++] = 0x2b; // '+'
				else
				{
					result[pos++] = 0x25; // '%'
					result[pos++] = (byte) ToHexDigit((b >> 4) & 0x0F);// high 4 bits
					result[pos++] = (byte) ToHexDigit(b & 0x0F); // low 4 bits
				}
			}	
			return result;
		}
		internal static char ToHexDigit(int value)
		{
			// Lowercase digits. Callers pass only 4-bit values, and anything above 15 would not be
			// a hex digit.
			if (value <= 9)
				return (char) (value + 48);
			else
				return (char) (value - 10 + 97);
		}
		internal static bool IsUnreservedChar(char ch)
		{
			if (ch >= 97 && ch <= 122) // a-z
				return true;
			if (ch >= 65 && ch <= 90) // A-Z
				return true;
			if (ch >= 48 && ch <= 57) // 0-9
				return true;
			switch (ch)
			{
				case (char) 0x0027:
				case (char) 0x002e:
				case (char) 0x002d:
				case (char) 0x002a:
				case (char) 0x0029:
				case (char) 0x0028:
				case (char) 0x0021:
				{
					break;
				}
				default:
				{
					if (ch != (char) 0x005F)
						return false;
					break;
				}
			}
			return true;
		}

		internal static string BytesToHexString(byte[] data)
		{
			if (null != data)
			{
				StringBuilder builder = new StringBuilder();
				for (int i = 0; i < data.Length; i++)
					builder.Append(data[i].ToString(StringTable.Get(0x17173)));
				return builder.ToString();
			}
			return string.Empty;
		}
		internal static byte[] HexToBytes(string hex)
		{
			// An odd length drops the last character. A character that is not hex throws
			// FormatException.
			byte[] result = new byte[hex.Length/2];
			for (int i = 0; i < result.Length; i++)
				result[i] = byte.Parse(hex.Substring(i*2, 2), System.Globalization.NumberStyles.HexNumber);
			return result;
		}
		internal static bool SegmentsEqual(byte[] first, int firstOffset, byte[] second, int secondOffset, int length)
		{
			try
			{
				// A null array or an out-of-range index returns false instead of throwing. A
				// length of 0 returns true.
				for (int i = 0; i < length; i++)
				{
					if (first[firstOffset+i] != second[secondOffset+i])
						return false;
				}
				return true;
			}
			catch
			{}
			return false;
		}
		internal static byte[] ConcatArrays(byte[][] arrays)
		{
			int length = 0;
			// A null element throws.
			foreach(byte[] array in arrays)
				length+=array.Length;
			byte[] result = new byte[length];
			int pos = 0;
			foreach(byte[] array in arrays)
			{
				array.CopyTo(result, pos);
				pos+=array.Length;
			}
			return result;
		}
		internal static byte[] EvenIndexedBytes(byte[] data)
		{
			// An odd length drops the last byte. For example, {1,2,3,4,5} gives {1,3}.
			byte[] result = new byte[data.Length/2];
			for (int i = 0; i < result.Length; i++)
				result[i] = data[i*2];
			return result;
		}
		internal static string ChunkWithSeparator(string text, string separator, int chunkSize)
		{
			int pos = 0;
			string result = string.Empty;
			while (pos < text.Length)
			{
				// chunkSize must be above zero for pos to move forward. "abcdefg" with "-" and 3
				// gives "abc-def-g".
				result += text.Substring(pos, System.Math.Min(chunkSize, text.Length-pos))+separator;
				pos += chunkSize;
			}
			if (result.EndsWith(separator))
				result = result.Substring(0, result.Length - separator.Length);
			return result;
		}
		internal static void SplitBytesAt(byte[] data, out byte[] first, out byte[] second, int offset)
		{
			// offset must be from 0 to data.Length. Otherwise Array.Copy or the array size throws.
			first = new byte[offset];
			Array.Copy(data, 0, first, 0, offset);

			// Get the data
			second = new byte[data.Length-offset];
			Array.Copy(data, offset, second, 0, second.Length);

		}
		#endregion
		#endregion
	}
}
