using System;

namespace Jaldavik.HexEditorTools
{
    /// <summary>
    /// Access selected positions
    /// </summary>
    public class Selection
    {
        /// <summary>
        /// The HexEditorControl to refer to
        /// </summary>
        private HexEditorControl hexEditorControl;
        /// <summary>
        /// Indicates if the selection is currently being dragged with the mouse
        /// </summary>
        public enum State { None, Active, Dragging }
        /// <summary>
        /// Only None makes isPositionSelected report false; Active and Dragging both count as a
        /// live selection.
        /// </summary>
        public State state { get; private set; }
        /// <summary>
        /// The file offset of the start of the selection
        /// </summary>
        public UInt64 from { get; private set; }
        /// <summary>
        /// Inclusive end offset: from 4 to 7 covers four bytes, and from equal to to still selects
        /// one byte.
        /// </summary>
        public UInt64 to { get; private set; }
        /// <summary>
        /// Flags value, so options are tested with a bitwise AND rather than equality.
        /// </summary>
        public enum Options { None = 0x0, NoEvents = 0x1 }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="hexEditorControl">The hex editor control</param>
        public Selection(HexEditorControl hexEditorControl)
        {
            this.hexEditorControl = hexEditorControl;
            state = State.None;
            from = 0;
            to = 0;
        }

        /// <summary>
        /// Set the selection
        /// </summary>
        /// <param name="state">initial state after update</param>
        /// <param name="from">start of selection</param>
        /// <param name="to">end of selection</param>
        /// <param name="options">Options.NoEvents to suppress SelectionChanged event</param>
        public void Set(State state, UInt64 from, UInt64 to, Options options = Options.None)
        {
            this.state = state;
            // Keeps from <= to whatever order the caller gives; dragging backwards from 20 to 5
            // stores from 5 to 20.
            if (from <= to)
            {
                this.from = from;
                this.to = to;
            }
            else
            {
                this.from = to;
                this.to = from;
            }
            // Repaint comes before the event, so handlers run after a redraw has been requested
            // for the new range.
            hexEditorControl.Invalidate();
            if ((options & Options.NoEvents) == 0)
            {
                // Raised on every Set unless NoEvents is passed, even when the range has not
                // changed.
                hexEditorControl.RaiseEventSelectionChanged();
            }
        }

        /// <summary>
        /// Test if a file position is selected
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public bool isPositionSelected(ulong pos)
        {
            if (state == State.None)
            {
                return false;
            }

            // Both ends are inclusive, matching the to value stored by Set.
            if (pos < from || pos > to)
            {
                return false;
            }

            return true;
        }
    }
}
