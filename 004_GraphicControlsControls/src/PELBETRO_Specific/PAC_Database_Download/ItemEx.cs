/*
 * Pairs a display string with a path, for list-type controls that render items through ToString.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.PAC_Database_Download
{
    internal class ItemEx
    {
        public string Text;
        public string BeginPath;
        public ItemEx(string _text, string _beginPath)
        {
            Text = _text;
            BeginPath = _beginPath;
        }
        /// <summary>
        /// Returns only Text, so BeginPath never appears in the display.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
