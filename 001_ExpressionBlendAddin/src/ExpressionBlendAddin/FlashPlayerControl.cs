/*
 * Flash ActiveX control that swallows right-button-down messages so they never reach the player;
 * all other messages pass to the control.
 */
using System.Windows;
using System.Windows.Interop;
using System.Windows.Forms;
using AxShockwaveFlashObjects;

namespace ExpressionBlendAddin
{
  class FlashPlayerControl : AxShockwaveFlash
  {
    private const int WM_RBUTTONDOWN = 0x204;
    
    protected override void WndProc(ref Message m)
    {
      if (m.Msg == WM_RBUTTONDOWN)
      {
        m.Result = System.IntPtr.Zero;
      }
      else
      {
        base.WndProc(ref m);
      }
    }       
  }
}
