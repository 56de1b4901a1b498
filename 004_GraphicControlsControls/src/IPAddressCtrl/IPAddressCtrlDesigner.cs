/*
 * A control designer whose selection rules let a selected control be moved and shown in the
 * designer, but give it no resize handles.
 */
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace GraphicControls.Controls.IPAddressCtrl
{
    public class IpAddressCtrlDesigner : ControlDesigner
    {
        public override SelectionRules SelectionRules
        {

            get
            {
                return (SelectionRules.Moveable | SelectionRules.Visible);
            }
        }
    }
}
