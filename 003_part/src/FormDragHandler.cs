using System.Windows.Forms;
using System.Drawing;

internal sealed partial class FormDragHandler 
{
    private Form form;
    private Control[] controls;
    private bool isDragging;
    private Point dragOffset;

    public FormDragHandler(Form f, Control[] c)
    {
        form = f;
        controls = c;
        isDragging = false;

        // Every control gets all three mouse handlers, so any of them can drag the form; a null
        // array throws.
        for (int i = 0; i < c.Length; i++)
        {
            Control ctl = c[i];
            ctl.MouseDown += new MouseEventHandler(OnMouseDown);
            ctl.MouseUp += new MouseEventHandler(OnMouseUp);
            ctl.MouseMove += new MouseEventHandler(OnMouseMove);
        }
    }
}
