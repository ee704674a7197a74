/*
 * Tracks the editing position in a HexEditorControl: a byte offset, which hex digit of that byte
 * is active, and whether the hex or the character column has focus. HandleCommandKey maps arrow,
 * page and Tab keys to the move methods. Each move updates this state, raises the control's
 * position-changed event and invalidates the control so it redraws; SetPosition and SetArea only
 * redraw. Row and page steps come from the control's viewOptions bytesPerRow and rowsPerBlock.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Jaldavik.HexEditorTools
{
	/// <summary>Steuerung des HexEditors.</summary>
	public class Caret
	{
		/// <summary>
		/// Owner control, used for redraws, events and the row layout.
		/// </summary>
		HexEditorControl hexEditorControl;

		#region API
		[DllImport("User32.dll")]
		static extern bool CreateCaret(IntPtr hWnd, IntPtr hBitmap, int nWidth, int nHeight);
		[DllImport("User32.dll")]
		static extern bool SetCaretPos(int x, int y);
		[DllImport("User32.dll")]
		static extern bool DestroyCaret();
		[DllImport("User32.dll")]
		static extern bool ShowCaret(IntPtr hWnd);
		[DllImport("User32.dll")]
		static extern bool HideCaret(IntPtr hWnd);
		[DllImport("user32.dll")]
		static extern bool SetCaretBlinkTime(uint uMSeconds);
		#endregion

		public enum Area {hex=1, ansi=2};
		public ulong filePos {get; private set;}
		/// <summary>
		/// 0 is the high hex digit of the byte at filePos and 1 the low one; every area switch and
		/// SetPosition reset it to 0.
		/// </summary>
		public int nibble {get; private set;}
		public Area area {get; private set;}


		public Caret(HexEditorControl hexEditorControl)
		{
			this.hexEditorControl = hexEditorControl;
			filePos = 0;
			nibble = 0;
			area = Area.hex;
		}

		public void SetPosition(ulong pos)
		{
			filePos = pos;
			nibble = 0;
			hexEditorControl.Invalidate();
		}

		public void SetArea(Area area)
		{
			this.area = area;
			hexEditorControl.Invalidate();
		}
		
		/// <summary>
		/// Returns true only for the seven navigation keys; any other key returns false.
		/// </summary>
		public bool HandleCommandKey(Keys keyData, Message msg)
		{
			// Masking drops Shift and Ctrl, so Shift+Right moves exactly like Right.
			keyData &= Keys.KeyCode; // remove modifier (CTRL, SHIFT)
			switch(keyData) {
				case Keys.Right:
					MoveRight();
					return true;
				case Keys.Left:
					MoveLeft();
					return true;
				case Keys.Up:
					MoveUp();
					return true;
				case Keys.Down:
					MoveDown();
					return true;
				case Keys.PageUp:
					PageUp();
					return true;
				case Keys.PageDown:
					PageDown();
					return true;
				case Keys.Tab:  // Wechsel zwischen Hex und ANSI
					SwapHexAsc();
					return true;
			}
			return false;
		}
		
		public void SwapHexAsc()
		{
			switch(area) {
      			case Area.hex:
      				area = Area.ansi;
      				nibble = 0;
      				break;
				case Area.ansi:
					area = Area.hex;
					nibble = 0;
					break;
			}
			hexEditorControl.RaiseEventPositionChanged();
			hexEditorControl.Invalidate();
		}
		
		/// <summary>
		/// In hex, Left steps one digit: from the low digit to the high digit of the same byte, or
		/// from the high digit to the low digit of the previous byte; at offset 0 on the high digit
		/// nothing moves.
		/// </summary>
		public void MoveLeft()
		{
			if(area == Area.ansi  &&  filePos > 0) {
				filePos --;
			}
			if(area == Area.hex) {
				if(nibble == 1) {
					nibble = 0;
				} else {
					if(filePos > 0) {
						nibble = 1;
						filePos--;
					}
				}
			}
			hexEditorControl.RaiseEventPositionChanged();
			hexEditorControl.Invalidate();
		}
		
		/// <summary>
		/// There is no upper bound here, so filePos may pass the content length; in hex, byte 5 low
		/// digit goes to byte 6 high digit.
		/// </summary>
		public void MoveRight()
		{
			if(area == Area.ansi) {
				filePos ++;
			}
			if(area == Area.hex) {
				if(nibble == 0) {
					nibble = 1;
				} else {
					nibble = 0;
					filePos ++;
				}
			}
			hexEditorControl.RaiseEventPositionChanged();
			hexEditorControl.Invalidate();
		}
		
		public void MoveUp()
		{
			// Moves up only when a full row exists above; with 16 bytes per row, offset 20 becomes
			// 4 while offset 10 stays.
			if(filePos >= (ulong)hexEditorControl.viewOptions.bytesPerRow) {
				filePos -= (ulong)hexEditorControl.viewOptions.bytesPerRow;
			}
			hexEditorControl.RaiseEventPositionChanged();
			hexEditorControl.Invalidate();
		}
		
		public void MoveDown()
		{
			filePos += (ulong)hexEditorControl.viewOptions.bytesPerRow;
			hexEditorControl.RaiseEventPositionChanged();
			hexEditorControl.Invalidate();
		}
		
		public void PageUp()
		{
			ulong jump = (ulong)hexEditorControl.viewOptions.bytesPerRow;
			// Steps back row by row, at most rowsPerBlock rows, stopping once less than a row
			// remains; with 16 per row and 8 rows, offset 40 goes to 24, then 8, then stops.
			for(int i=0;  i<hexEditorControl.viewOptions.rowsPerBlock  &&  filePos >= jump;  i++) {
				filePos -= jump;
			}
			hexEditorControl.RaiseEventPositionChanged();
			hexEditorControl.Invalidate();
		}
		
		public void PageDown()
		{
			// With 16 bytes per row and 8 rows this moves 128 bytes forward, with no limit at the
			// end of the content.
			ulong jump = (ulong)(hexEditorControl.viewOptions.bytesPerRow * hexEditorControl.viewOptions.rowsPerBlock);
			filePos += jump;
			hexEditorControl.RaiseEventPositionChanged();
			hexEditorControl.Invalidate();
		}
		
	}
}
