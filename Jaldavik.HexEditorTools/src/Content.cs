/*
 * Holds the edited file as a byte array with spare room: length counts the valid bytes and size
 * the allocated ones. A write that reaches past size resizes the array to the needed position plus
 * bufferReserve. Reads past length return 0 or dot placeholders, and writes past length extend it.
 * Editing methods set changeFlag and raise lengthChanged and/or contentChanged with the inclusive
 * range touched, so listeners can refresh; SaveToFile writes only the first length bytes.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Jaldavik.HexEditorTools
{
	internal class Content 
	{
		/// <summary>
		/// Set to true by the editing methods; nothing in this class clears it after construction,
		/// and SaveToFile leaves it as it is.
		/// </summary>
		public bool changeFlag;
		
		public ulong length {get; private set;}

		/// <summary>
		/// Spare bytes allocated past the needed end, so small growth does not resize the array on
		/// every write.
		/// </summary>
		private const ulong bufferReserve = 100000;
		private byte[] bytes;
		/// <summary>
		/// Allocated length of bytes; never less than length.
		/// </summary>
		private ulong size;
		
		public delegate void ContentEventHandler(object sender, ContentEventArgs e);
		public event ContentEventHandler contentChanged;
		public event EventHandler lengthChanged;
		

		/// <summary>
		/// A null file starts an empty document with only the reserve allocated. The events raised
		/// at the end find no handler, since none can be attached before the constructor returns.
		/// </summary>
		public Content(string file)
		{
			length = 0;
			bytes = null;
			changeFlag = false;
			
			if(file == null) { // leere Datei
				size = bufferReserve;
				bytes = new byte[size];
				length = 0;
			}
			
			if(file != null) {
				// vorhandene Datei
				using FileStream fs = File.Open(file, FileMode.Open, FileAccess.Read, FileShare.None);
				// The buffer gets room for the whole file plus the reserve; FileShare.None makes
				// the open fail while another process holds the file.
				length = (ulong)fs.Length;
				size = length + bufferReserve;
				bytes = new byte[size];
				// Convert.ToInt32 throws for files of 2 GB or more, before any reading starts; the
				// file is closed either way.
				fs.Read(bytes, 0, Convert.ToInt32(length));
				fs.Close();
			}
			changeFlag = false;
			RaiseEventLengthChanged();
			RaiseEventContentChanged(0, bufferReserve-1);
		}
		
		public void SaveToFile(string file)
		{
			// Writes to file.tmp first, removing any leftover copy, and replaces the target only
			// after the write; if writing throws, the original file stays untouched.
			string tempFile = file + ".tmp";
	  		File.Delete(tempFile);
			using FileStream fs = File.Open(tempFile, FileMode.Create, FileAccess.Write, FileShare.None);
			fs.Write(bytes, 0, Convert.ToInt32(length));
			fs.Close();
			File.Delete(file);
			File.Move(tempFile, file);
		}
				
		#region single byte content
		public byte GetByte(ulong pos)
		{
			// Past the end reads as 0, matching the cleared gap in the buffer.
			if(pos < length) {
				return bytes[ pos ];
			} else {
				return 0;
			}
		}
		
		public void SetByte(ulong pos, byte value)
		{
			// Grows to pos plus the reserve, for example pos 150000 with size 100000 gives a size
			// of 250000; the existing bytes are kept.
			if(pos >= size) {
				ulong newBufferSize = pos + bufferReserve;  
				Array.Resize(ref bytes, (int)newBufferSize);
				size = newBufferSize;
			}
			// Writing past the end extends the data; the gap is zero, as Delete and Truncate clear
			// what they remove.
			if(pos >= length) {
				length = pos+1;
				RaiseEventLengthChanged();
			}
			bytes[ pos ] = value;
			changeFlag = true;
			RaiseEventContentChanged(pos, pos);
		}
		#endregion
		
		#region bulk content methods
		/// <summary>
		/// Clamps count to what remains: with length 10, pos 8 and count 5 it returns 2 bytes, and
		/// a pos at or past length returns an empty array.
		/// </summary>
		public byte[] GetBytes(ulong pos, uint count)
		{
			if(pos >= length) {
				return new byte[0];
			}
			if(pos + count >= length) {
				count = (uint)(length-pos);
			}
			byte[] temp = new byte[count];
			Buffer.BlockCopy(bytes, (int)pos, temp, 0, (int)count);
			return temp;
		}
		
		public void SetBytes(ulong pos, byte[] pattern)
		{
			uint patternLength = (uint)pattern.Length;
			// Grows when the pattern would end at or past size, keeping room after the new end.
			if(pos + patternLength >= size) {
				ulong newBufferSize = pos + patternLength + bufferReserve;
				Array.Resize(ref bytes, (int)newBufferSize);
				size = newBufferSize;
			}
			if(pos + patternLength > length) {
				length = pos + patternLength;
				RaiseEventLengthChanged();  // dies muss nach dem neuen setzen von length erfolgen!
			}
			Buffer.BlockCopy(pattern, 0, bytes, (int)pos, (int)patternLength);
			changeFlag = true;
			RaiseEventContentChanged(pos, pos+patternLength-1);
		}
		
		/// <summary>
		/// Fills the inclusive range between from and to, given in either order, with the pattern
		/// repeated and the last copy cut short; the range may extend the data.
		/// </summary>
		public void Fill(ulong from, ulong to, byte[] pattern)
		{
			if(from > to) {
				ulong temp = to;
				to = from;
				from = temp;
			}
			// The loop below advances from, so the event gets the start of the range kept here.
			ulong start = from;
			
			if(to >= size) {  
				ulong newBufferSize = to + bufferReserve;
				Array.Resize(ref bytes, (int)newBufferSize);
				size = newBufferSize;
			}
			if(to >= length) {
				length = to + 1;
				RaiseEventLengthChanged();  // dies muss nach dem neuen setzen von length erfolgen!
			}
			// Whole copies while they still fit, then a partial one: from 0 to 4 with pattern AB
			// copies AB at 0, AB at 2, then A at 4, giving ABABA.
			while((ulong)pattern.Length <= (to-from+1)) {
				Buffer.BlockCopy(pattern, 0, bytes, (int)from, pattern.Length);
				from = from + (uint)pattern.Length;
			}
			if(from <= to) {
				uint count = (uint)(to - from + 1);
				Buffer.BlockCopy(pattern, 0, bytes, (int)from, (int)count);
			}
			
			changeFlag = true;
			RaiseEventContentChanged(start, to);
		}
		
		
		/// <summary>
		/// Opens count zero bytes at pos by shifting the tail up; only lengthChanged fires, not
		/// contentChanged, and count 0 changes nothing.
		/// </summary>
		public void Insert(ulong pos, ulong count)
		{
			// A position past the end first extends the data to it with the zero gap.
			ulong newLen = Math.Max(length, pos) + count;
			if(count == 0) {
				return;
			}

			if(newLen >= size) {
				ulong newBufferSize = newLen + bufferReserve;
				Array.Resize(ref bytes, (int)newBufferSize);
				size = newBufferSize;
			}
			if(pos < length) {
				// BlockCopy works when source and destination overlap: with length 10, pos 3 and
				// count 2, bytes 3 to 9 move to 5 to 11, 3 and 4 become zero, and length becomes
				// 12.
				Buffer.BlockCopy(bytes, (int)pos, bytes, (int)(pos+count), (int)(length-pos));
			}
			for(ulong i=0; i<count; i++) {
				bytes[pos+i] = 0;
			}
			length = newLen;
			changeFlag = true;
			RaiseEventLengthChanged();
		}
		
		public void Delete(ulong pos, ulong count)
		{
			if(count == 0) {
				return;
			}
			if(pos >= length) {
				return;
			}
			// Clamps count to the bytes after pos: with length 10, pos 8 and count 5, two bytes
			// go.
			if(pos+count > length) {
				count = length - pos;
			}
			ulong tailLength = length - (pos + count);
			// Shifts the tail down over the removed bytes; only lengthChanged fires.
			Buffer.BlockCopy(bytes, (int)(pos+count), bytes, (int)pos, (int)tailLength);
			length -= count;
			// The gap past the end must stay zero for SetByte, SetBytes and Fill.
			Array.Clear(bytes, (int)length, (int)count);
			changeFlag = true;
			RaiseEventLengthChanged();
		}
		#endregion
		
		/// <summary>
		/// A valid byte gives two hex digits and a trailing space; past the end it gives two dots
		/// without a space.
		/// </summary>
		public string GetByteHexFormatted(ulong pos)
		{
			if(pos < length) {
				return String.Format("{0:X02} ", bytes[ pos ]);
			} else {
				return "··";
			}
		}
		
		public string GetByteAnsiFormatted(ulong pos)
		{
			if(pos >= length) {
				return "·";
			}
			byte ch = bytes[pos];
			// Bytes below 32 show as a dot; from 128 up a byte maps to the Unicode character with
			// the same code.
			return (ch >= 32) ? ((char)ch).ToString() : "·";
		}

		private void RaiseEventLengthChanged()
		{
			if(lengthChanged != null) {
				lengthChanged(this, new EventArgs());
			}
		}

		private void RaiseEventContentChanged(ulong from, ulong to)
		{
			if(contentChanged != null) {
				contentChanged(this, new ContentEventArgs(from, to));
			}
		}
		
		/// <summary>
		/// Drops everything from pos on, zeroing it first so the gap stays clear; a pos equal to
		/// length removes nothing but still sets changeFlag and fires the event.
		/// </summary>
		public void TruncateAtPosition(ulong pos)
		{
			if(pos > length) {
				return;
			}
			Array.Clear(bytes, (int)pos, (int)(length-pos));
			length = pos;
			changeFlag = true;
			RaiseEventLengthChanged();
		}
		
		public long FindPattern(ulong pos, byte[] pattern, bool backward = false)
		{
			// Naive scan from pos, toward the file start when backward; returns -1 when no full
			// match fits before length.
			if(backward) {
				// Checks pos itself first, then earlier offsets, skipping any start where the
				// pattern would run past length.
				for(long start = (long)pos; start >= 0; start--) {
					if((ulong)start + (ulong)pattern.Length <= length && DoesPatternMatch((ulong)start, pattern)) {
						return start;
					}
				}
				return -1;
			}
			// Tries each start from pos while a full match still fits before length.
			while(pos + (ulong)pattern.Length <= length) {
				if(DoesPatternMatch(pos, pattern)) {
					return (long)pos;
				}
				pos ++;
			}
			return -1;
		}

		private bool DoesPatternMatch(ulong pos, byte[] pattern)
		{
			for(uint i=0; i<pattern.Length; i++) {
				if(bytes[pos+i] != pattern[i]) {
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Insert opens zeroed room, and the pattern is then copied into it; only lengthChanged
		/// fires, not contentChanged.
		/// </summary>
		public void InsertPattern(ulong pos, byte[] pattern)
		{
			Insert(pos, (uint)pattern.Length);
			Buffer.BlockCopy(pattern, 0, bytes, (int)pos, pattern.Length);
		}
	
	}
}
