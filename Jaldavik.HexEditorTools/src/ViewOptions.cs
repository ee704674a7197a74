using System;
using System.Drawing;
using Microsoft.Win32;
using Jaldavik.Net;

namespace Jaldavik.HexEditorTools
{
    /// <summary>
    /// Keeps the dialog-editable VIEW settings  
    /// </summary>
    public class ViewOptions
    {
        /// <summary>
        /// Event indicating change of ViewOptions
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// The background color
        /// </summary>
        public Color bgrColor;
        /// <summary>
        /// The drag selection color
        /// </summary>
        public Color dragColor;
        /// <summary>
        /// The caret color
        /// </summary>
        public Color caretColor;
        /// <summary>
        /// The caret color when in INSERT mode
        /// </summary>
        public Color caretColorInsert;
        /// <summary>
        /// The font color
        /// </summary>
        public Color fontColor;
        /// <summary>
        /// The font size in points
        /// </summary>
        public int fontSize;
        /// <summary>
        /// The the block size in rows
        /// </summary>
        public int rowsPerBlock;
        /// <summary>
        /// The number of bytes per row
        /// </summary>
        public int bytesPerRow;
        /// <summary>
        /// The padding at the top of the view
        /// </summary>
        public int pxTopPadding;
        /// <summary>
        /// The horizontal padding at the left and right of the client area
        /// </summary>
        public int  pxHoriPadding;
        /// <summary>
        /// The distance spec. between the position and hex part on each line
        /// </summary>
        public int pxPosHexDist;
        /// <summary>
        /// The distance spec. between the hex and ANSI part on each line
        /// </summary>
        public int pxHexAnsiDist;
        /// <summary>
        /// The radix of the currently displayed position on each line
        /// </summary>
        public int positionRadix;
        /// <summary>
        /// The containing application's registry entry
        /// </summary>
        private RegistryKey regKey;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="appRegKey">The containing application's registry entry</param>
        public ViewOptions(RegistryKey appRegKey)
        {
            // With no application key, nothing is loaded or saved and the defaults below stay in
            // use.
            regKey = appRegKey == null ? null : appRegKey.CreateSubKey("ViewOptions");

            // Initialize with default values
            bgrColor = Color.FromArgb(255, 255, 250);
            // caretColorInsert gets no default here, so it stays Color.Empty.
            dragColor = Color.FromArgb(192, 192, 255);
            caretColor = Color.FromArgb(0x00, 0x00, 0xFF);
            fontColor = Color.FromArgb(0x00, 0x00, 0x00);
            fontSize = 10;
            rowsPerBlock = 8;
            bytesPerRow = 16;
            pxTopPadding = 10;
            pxHoriPadding = 10;
            pxPosHexDist = 20;
            pxHexAnsiDist = 20;
            positionRadix = 16;
            // Then override from any registry-defined values
            LoadFromRegistry();
        }

        /// <summary>
        /// Loads ViewOption values from the registry
        /// </summary>
        private void LoadFromRegistry()
        {
            if (regKey == null)
            {
                return;
            }
            // Only these three values persist; colors, font size and paddings always start from
            // the defaults.
            rowsPerBlock = RegistryRoutines.ReadIntFromRegistry(regKey, "RowsPerBlock", rowsPerBlock);
            bytesPerRow = RegistryRoutines.ReadIntFromRegistry(regKey, "BytesPerRow", bytesPerRow);
            positionRadix = RegistryRoutines.ReadIntFromRegistry(regKey, "PositionRadix", positionRadix);
            // Fires inside the constructor, before any caller can have subscribed, so no handler
            // sees this first load.
            RaiseChangedEvent();
        }

        /// <summary>
        /// Saves ViewOption values to the registry
        /// </summary>
        public void SaveToRegistry()
        {
            if (regKey == null)
            {
                return;
            }
            // Writes only the three values that LoadFromRegistry reads back.
            RegistryRoutines.WriteIntToRegistry(regKey, "RowsPerBlock",  rowsPerBlock);
            RegistryRoutines.WriteIntToRegistry(regKey, "BytesPerRow", bytesPerRow);
            RegistryRoutines.WriteIntToRegistry(regKey, "PositionRadix", positionRadix);
        }

        /// <summary>
        /// Raises the Changed event
        /// </summary>
        public void RaiseChangedEvent()
        {
            // The null check avoids a NullReferenceException when nobody has subscribed.
            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Convert document row to a file position
        /// </summary>
        /// <param name="row"></param>
        /// <returns>The file position</returns>
        public int DocRowToFilePos(int row)
        {

            // Separator rows hold no data and map to position 0, which is the same result as the
            // first row.
            if (IsRowBlockSeparator(row))
            {
                return 0;
            }

            // Every block takes rowsPerBlock+1 rows, the last one being a separator. With 8 rows
            // per block and 16 bytes per row, row 10 gives (10-1)*16 = 144. Without separators
            // (rowsPerBlock 0) every row holds data.
            return (row - (rowsPerBlock == 0 ? 0 : row / (rowsPerBlock + 1))) * bytesPerRow;
        }
        /// <summary>
        /// Convert a file position to a document row
        /// </summary>
        /// <param name="filePos"></param>
        /// <returns>The row</returns>
        public int FilePosToDocRow(ulong filePos)
        {
            // Each block holds rowsPerBlock*bytesPerRow bytes, 128 with the defaults. A
            // rowsPerBlock of 0 has no blocks and no separators, so the row follows directly.
            if (rowsPerBlock == 0)
            {
                return (int)(filePos / (ulong)bytesPerRow);
            }
            ulong bytesPerBlock = (ulong)(rowsPerBlock * bytesPerRow);
            ulong blocknum = filePos / bytesPerBlock;
            ulong blockpos = filePos - blocknum * bytesPerBlock;
            ulong blockrow = blockpos / (ulong)bytesPerRow;
            // Adds one separator row per finished block. Position 144 lies in block 1 at row 1,
            // which gives 1*9+1 = 10, the reverse of DocRowToFilePos.
            return (int) (blocknum * (UInt64) (rowsPerBlock + 1) + blockrow);

        }

        /// <summary>
        /// Is this a hex block row separator?
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public bool IsRowBlockSeparator(int line)
        {

            // A rowsPerBlock of 0 means the view shows no block separators.
            if (rowsPerBlock == 0)
            {
                return false;
            }

            // The last row of each block of rowsPerBlock+1 rows is the separator; with 8 rows per
            // block, rows 8, 17 and 26 are separators.
            if ((line + 1) % (rowsPerBlock + 1) != 0)
            {
                return false;
            }
            return true;
        } 
        
        /// <summary>
        /// Toggle position radix between 10 and 16
        /// </summary>
        public void ToggleRadix()
        {
            // Any radix other than 16, not only 10, switches to 16.
            positionRadix = positionRadix == 16 ? 10 : 16;
            RaiseChangedEvent();
        }

        /// <summary>
        /// Edit the ViewOptions with a dialog
        /// </summary>
        /// <returns></returns>
        public int Edit()
        {
            using var dlg = new EditViewOptions(this);
            // Runs as a modal dialog. The result is thrown away and the method always returns 0.
            dlg.ShowDialog();
            return 0;
        }

    }
}
