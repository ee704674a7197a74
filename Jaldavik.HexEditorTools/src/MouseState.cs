namespace Jaldavik.HexEditorTools
{
    /// <summary>
    /// Mouse position and hit-testing
    /// </summary>
    public class MouseState
    {
        /// <summary>
        /// Enum indicating the area where the mouse is
        /// </summary>
        public enum Area { nowhere, position, hex, ansi }
        /// <summary>
        /// The area where the mouse is,
        /// </summary>
        public Area area;
        /// <summary>
        /// The file position of the mouse, if "inside" the position, hex or ansi area
        /// </summary>
        public ulong filePos;
        /// <summary>
        /// The X coordinate
        /// </summary>
        public int x;
        /// <summary>
        /// The Y coordinate
        /// </summary>
        public int y;

        /// <summary>
        /// Constructor. Initializes the state to "nowhere"
        /// </summary>
        public MouseState()
        {
            // x and y stay 0 here, so a default state compares equal to any other state at the
            // origin.
            area = Area.nowhere;
            filePos = 0;
        }

        /// <summary>
        /// Constructor. Initializes with given values
        /// </summary>
        /// <param name="area">The mouse area</param>
        /// <param name="filePos">The corresponding file position</param>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        public MouseState(Area area, ulong filePos, int x, int y)
        {
            this.area = area;
            this.filePos = filePos;
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Compares the X,Y to the given MouseState
        /// </summary>
        /// <param name="refstate">The reference MouseState</param>
        /// <returns></returns>
        public bool Compare(MouseState refstate)
        {
            // Only the coordinates count; area and filePos are ignored, so two states at the same
            // point but with different file positions compare equal.
            if (x != refstate.x || y != refstate.y)
            {
                return false;
            }

            // Same X and Y, for example (12,40) against (12,40), means the mouse has not moved.
            return true;
        }
    }
}
