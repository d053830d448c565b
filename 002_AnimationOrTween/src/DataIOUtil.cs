using UnityEngine;
using System.IO;

/// <summary>
/// Static binary save helpers. The private constructor blocks instances.
/// </summary>
public class DataIOUtil {
	
	// オブジェクト生成しない
	private DataIOUtil() {
	}
	
	
	#region Save

	public static void WriteLongArray( BinaryWriter writer, long[] array ) {
	} // end WriteLongArray
	
	/// <summary>
	/// Read methods take the destination array instead of returning one, so the caller sizes it to
	/// match what the paired Write stored.
	/// </summary>
	public static void ReadLongArray( BinaryReader reader, long[] array ) { } // end ReadLongArray

	public static void WriteIntArray( BinaryWriter writer, int[] array ) { } // end WriteIntArray

	public static void ReadIntArray( BinaryReader reader, int[] array ) { } // end ReadIntArray

	public static void WriteBoolArray( BinaryWriter writer, bool[] array ) { } // end WriteBoolArray

	public static void ReadBoolArray( BinaryReader reader, bool[] array ) { } // end ReadBoolArray
	
	#endregion Save
	
	
	#region Write・8文字以下のとき埋める

	/// <summary>
	/// length is a fixed field width, so every record has the same size whatever the string length.
	/// </summary>
	public static void WriteByteString( BinaryWriter writer, string str, int length ) {
	} // end WriteByteString

	#endregion Write・8文字以下のとき埋める	
}
