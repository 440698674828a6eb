/*
 * Lets the user move a form by dragging any of the given controls with the left mouse button.
 * Every control's mouse events go to the same three handlers, which share one drag flag and one
 * offset. MouseDown records the offset between the cursor in screen coordinates and the form's
 * top-left corner. MouseMove places the form so that this offset is kept, and MouseUp ends the
 * drag.
 */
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

        // A null array throws here.
        for (int i = 0; i < c.Length; i++)
        {
            Control ctl = c[i];
            ctl.MouseDown += new MouseEventHandler(OnMouseDown);
            ctl.MouseUp += new MouseEventHandler(OnMouseUp);
            ctl.MouseMove += new MouseEventHandler(OnMouseMove);
        }
    }

    private void OnMouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Left)
        {
            return;
        }
        Point screen = ((Control)sender).PointToScreen(e.Location);
        // For example, a press at screen point (500,300) with the form at (400,250) stores the
        // offset (100,50), and a later move to (520,310) puts the form at (420,260).
        dragOffset = new Point(screen.X - form.Left, screen.Y - form.Top);
        isDragging = true;
    }

    private void OnMouseUp(object sender, MouseEventArgs e)
    {
        // Releasing any mouse button ends the drag, not only the left one.
        isDragging = false;
    }

    /// <summary>
    /// While dragging, the form follows the mouse, keeping the spot where it was pressed under it.
    /// </summary>
    private void OnMouseMove(object sender, MouseEventArgs e)
    {
        if (isDragging)
        {
            Point screen = ((Control)sender).PointToScreen(e.Location);
            form.Location = new Point(screen.X - dragOffset.X, screen.Y - dragOffset.Y);
        }
    }
}
