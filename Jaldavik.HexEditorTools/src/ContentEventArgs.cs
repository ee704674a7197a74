/*
 * Inclusive byte range, from through to, that a Content edit reports through contentChanged.
 */
using System;

namespace Jaldavik.HexEditorTools
{
	public class ContentEventArgs : EventArgs
	{
		public readonly ulong from;
		public readonly ulong to;
		
		public ContentEventArgs (ulong from, ulong to)
		{
			this.from = from;
			this.to   = to;
		}
	}

}
