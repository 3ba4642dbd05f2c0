using System;
using System.Drawing;
using System.Windows.Forms;

namespace JcControl
{
    /// <summary>
    /// A button drawn from images: Image, HoverImage under the mouse, DisableImage when disabled,
    /// CheckedImage when checked. A state without its image shows Image.
    /// </summary>
    public class JcButton : Control
    {
        private Image _image;
        private Image _hoverImage;
        private Image _disableImage;
        private Image _checkedImage;
        private bool _checked;
        private bool _hover;

        public JcButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }

        public Image HoverImage
        {
            get { return _hoverImage; }
            set { _hoverImage = value; Invalidate(); }
        }

        public Image DisableImage
        {
            get { return _disableImage; }
            set { _disableImage = value; Invalidate(); }
        }

        public Image CheckedImage
        {
            get { return _checkedImage; }
            set { _checkedImage = value; Invalidate(); }
        }

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; Invalidate(); }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Image image = _image;
            if (!Enabled && _disableImage != null)
            {
                image = _disableImage;
            }
            else if (_checked && _checkedImage != null)
            {
                image = _checkedImage;
            }
            else if (_hover && _hoverImage != null)
            {
                image = _hoverImage;
            }
            if (image != null)
            {
                e.Graphics.DrawImage(image, ClientRectangle);
            }
            base.OnPaint(e);
        }
    }
}
