namespace VelnoRex.Wpf.Controls.CustomControls.ToolTips
{
    /// <summary>
    /// A menu entry's tooltip: a title and a text, and for some entries a longer text with a picture.
    /// </summary>
    public class CustomTooltip
    {
        public CustomTooltip(string title, string text)
        {
            Title = title;
            Text = text;
        }

        public CustomTooltip(string title, string text, string longText, string imageSource) : this(title, text)
        {
            LongText = longText;
            ImageSource = imageSource;
        }

        public string Title { get; }

        public string Text { get; }

        public string LongText { get; }

        public string ImageSource { get; }
    }
}
