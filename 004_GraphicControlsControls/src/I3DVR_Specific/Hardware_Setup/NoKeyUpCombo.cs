namespace GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup
{
    /// <summary>
    /// Combo box that ignores key-up messages.
    /// </summary>
    public class NoKeyUpCombo : System.Windows.Forms.ComboBox
    {
        const int WM_KEYUP = 0x0101;
        /// <summary>Prevents passing KEYUP to parent</summary>
        protected override void WndProc(ref System.Windows.Forms.Message m) 
        {
            // Returning without calling base.WndProc drops key-up entirely, so KeyUp handlers on
            // this combo never fire.
            if (m.Msg == WM_KEYUP) return; //"eats" KEYUP msg
            base.WndProc (ref m);
        }
    }
}
