// Stand-in for the third-party CustomTabControl and its TabStyle, which no package registry
// serves. Only what MainForm uses: a TabControl with a DisplayStyle property and a close button
// on every tab. A click on the button raises TabClosing and removes the tab unless a handler
// cancels. Every style is drawn the same plain way.
using System.Drawing;

namespace System.Windows.Forms
{
    public enum TabStyle { IE8 }

    public class CustomTabControl : TabControl
    {
        public TabStyle DisplayStyle { get; set; }
        public event EventHandler<TabControlCancelEventArgs> TabClosing;

        public CustomTabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        private Rectangle GetCloseRect(int index)
        {
            Rectangle tab = GetTabRect(index);
            return new Rectangle(tab.Right - 12, tab.Top + (tab.Height - 8) / 2, 8, 8);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle tab = GetTabRect(e.Index);
            Rectangle close = GetCloseRect(e.Index);
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, new Rectangle(tab.Left, tab.Top, close.Left - tab.Left, tab.Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
            e.Graphics.DrawLine(Pens.Black, close.Left, close.Top, close.Right, close.Bottom);
            e.Graphics.DrawLine(Pens.Black, close.Left, close.Bottom, close.Right, close.Top);
            base.OnDrawItem(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            // Mono's TabControl reads the selected page here while a focused page is being
            // removed, before SelectedIndex follows, and throws for an index past the pages left.
            if (SelectedIndex < TabCount)
                base.OnEnter(e);
        }

        protected override Control.ControlCollection CreateControlsInstance()
        {
            return new PageCollection(this);
        }

        // Mono keeps SelectedIndex when the selected page is removed and is not the last one, and
        // leaves the page that now has that index hidden. The real control shows that page and
        // reports the change.
        class PageCollection : ControlCollection
        {
            public PageCollection(CustomTabControl owner) : base(owner)
            {
            }

            public override void Remove(Control value)
            {
                CustomTabControl owner = (CustomTabControl)Owner;
                bool handOver = value == owner.SelectedTab && owner.SelectedIndex < Count - 1;
                base.Remove(value);
                if (handOver)
                {
                    ((Control)owner.SelectedTab).Visible = true;
                    owner.OnSelectedIndexChanged(EventArgs.Empty);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            for (int index = 0; index < TabCount; index++)
            {
                if (e.Button == MouseButtons.Left && GetCloseRect(index).Contains(e.Location))
                {
                    TabControlCancelEventArgs args = new TabControlCancelEventArgs(TabPages[index], index, false, TabControlAction.Deselecting);
                    TabClosing?.Invoke(this, args);
                    if (!args.Cancel)
                        TabPages.RemoveAt(index);
                    return;
                }
            }
            base.OnMouseClick(e);
        }
    }
}
