/*
 * A button that flips its NO flag on each click and shows one of two captions, strNO or strNC,
 * loaded from the hardware setup string resources for the culture in CurrentUICulture. SetText
 * picks the caption from the flag. ApplyCurrentUICulture reloads both captions but does not call
 * SetText, so the displayed text changes only when NO is next set. Both captions start as empty
 * strings, and the constructor does not load them.
 */
using System;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Utils;
using System.Reflection;
using System.Globalization;

namespace GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup
{
	internal class SensorTypeButton : ParentButton
	{
        private bool no;
        public SensorTypeButton() : this(false)
		{
		}
        /// <summary>
        /// Starts as the invariant culture; the setter reloads captions only when the culture name
        /// changes.
        /// </summary>
        System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
        readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
        readonly string graphicResourceSharedFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
        readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.Hardware_Setup.HardwareSetup";
        string strNC = String.Empty;
        string strNO = String.Empty;
        public SensorTypeButton(bool _no)
        {
            no = _no;
            SetText();
        }

        public CultureInfo CurrentUICulture
        {
            get { return cultureInfo; }
            set
            {
                // Names are compared exactly, so assigning a culture with the same name again does
                // not reload anything.
                if (String.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) != 0)
                {
                    cultureInfo = value;
                    ApplyCurrentUICulture();
                }
            }
        }

        internal bool NO
        {
            get { return no; }
            // Setting through the property always refreshes the caption from the current strings.
            set { no = value; SetText(); }
        }

        public void ApplyCurrentUICulture()
        {
            strNC = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonSensorNC", CurrentUICulture);
            strNO = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonSensorNO", CurrentUICulture);
        }

        private void SetText()
        {
            if (no)
            {
                Text = strNO;
            }
            else
            {
                Text = strNC;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The flag flips after base.OnClick, so Click handlers still see the value from before
            // the click.
            NO = !NO;
        }
    }
}
