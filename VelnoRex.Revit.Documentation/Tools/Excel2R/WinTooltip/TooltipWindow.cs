using System.Drawing;
using System.Windows.Forms;

namespace VelnoRex.Revit.Excel2R.WinTooltip;

/// <summary>
/// A small borderless window beside the cursor showing text; it does not take the focus.
/// </summary>
public class TooltipWindow : Form
{
    private readonly Label _label = new Label { AutoSize = true, Padding = new Padding(4) };

    public TooltipWindow()
    {
        FormBorderStyle = FormBorderStyle.None;
        StartPosition = FormStartPosition.Manual;
        ShowInTaskbar = false;
        TopMost = true;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        BackColor = SystemColors.Info;
        Controls.Add(_label);
    }

    protected override bool ShowWithoutActivation => true;

    public void ShowText(string text)
    {
        _label.Text = text;
        Location = Cursor.Position + new Size(16, 16);
        if (!Visible)
        {
            Show();
        }
    }
}
