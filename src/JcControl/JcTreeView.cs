using System.Drawing;
using System.Windows.Forms;

namespace JcControl
{
    /// <summary>
    /// A tree view that draws its own nodes (DrawMode OwnerDrawAll): the node's image from the
    /// ImageList, its text, and the selection across the whole row.
    /// </summary>
    public class JcTreeView : TreeView
    {
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            Rectangle r = e.Bounds;
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            using (Brush back = new SolidBrush(selected ? SystemColors.Highlight : BackColor))
            {
                e.Graphics.FillRectangle(back, 0, r.Y, Width, r.Height);
            }
            int x = e.Node.Level * Indent + 4;
            if (ImageList != null)
            {
                int index = e.Node.ImageIndex >= 0 ? e.Node.ImageIndex : ImageIndex;
                if (index >= 0 && index < ImageList.Images.Count)
                {
                    e.Graphics.DrawImage(ImageList.Images[index], x, r.Y + (r.Height - ImageList.ImageSize.Height) / 2);
                }
                x += ImageList.ImageSize.Width + 4;
            }
            Rectangle text = new Rectangle(x, r.Y, Width - x, r.Height);
            TextRenderer.DrawText(e.Graphics, e.Node.Text, Font, text, selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            base.OnDrawNode(e);
        }
    }
}
