/*
 * Static helpers that write long, int and bool arrays element by element and read them back into
 * an array the caller supplies, and that store strings as fixed-length, zero-padded UTF-8 fields.
 * No lengths are written, so a reader must know each array's size and each field's byte length.
 * The private constructor keeps the class from being instantiated.
 */
using UnityEngine;
using System.IO;
using System.Text;

public class DataIOUtil {
	
	// オブジェクト生成しない
	private DataIOUtil() {
	}
	
	
	#region Save

	public static void WriteLongArray( BinaryWriter writer, long[] array ) {
		foreach( long value in array ) writer.Write( value );
	} // end WriteLongArray
	
	public static void ReadLongArray( BinaryReader reader, long[] array ) {
		for( int i = 0; i < array.Length; i++ ) array[i] = reader.ReadInt64();
	} // end ReadLongArray

	public static void WriteIntArray( BinaryWriter writer, int[] array ) {
		foreach( int value in array ) writer.Write( value );
	} // end WriteIntArray

	public static void ReadIntArray( BinaryReader reader, int[] array ) {
		for( int i = 0; i < array.Length; i++ ) array[i] = reader.ReadInt32();
	} // end ReadIntArray

	public static void WriteBoolArray( BinaryWriter writer, bool[] array ) {
		foreach( bool value in array ) writer.Write( value );
	} // end WriteBoolArray

	public static void ReadBoolArray( BinaryReader reader, bool[] array ) {
		for( int i = 0; i < array.Length; i++ ) array[i] = reader.ReadBoolean();
	} // end ReadBoolArray
	
	#endregion Save
	
	
	#region Write・8文字以下のとき埋める

	public static void WriteByteString( BinaryWriter writer, string str, int length ) {
		byte[] bytes = Encoding.UTF8.GetBytes( str ?? "" );
		byte[] field = new byte[length];
		// Longer text is cut at length bytes, which can split a multi-byte UTF-8 character.
		// Shorter text is followed by zero bytes, e.g. "ab" with length 4 gives 61 62 00 00.
		System.Array.Copy( bytes, field, System.Math.Min( bytes.Length, length ) );
		writer.Write( field );
	} // end WriteByteString

	/// <summary>
	/// Reads a field written by WriteByteString and drops the zero padding.
	/// </summary>
	public static string ReadByteString( BinaryReader reader, int length ) {
		byte[] field = reader.ReadBytes( length );
		// ReadBytes returns a shorter array at the end of the stream instead of throwing, so the
		// short read is reported here.
		if( field.Length < length ) throw new EndOfStreamException();
		return Encoding.UTF8.GetString( field ).TrimEnd( '\0' );
	} // end ReadByteString

	#endregion Write・8文字以下のとき埋める	
}
