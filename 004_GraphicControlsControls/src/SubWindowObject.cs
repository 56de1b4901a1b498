/*
 * Holds an owner name, a title and a dialog type for a sub window, and its constructors set the
 * type to TYPE_OKCANCEL when the caller gives none.
 */
namespace GraphicControls.Controls
{
    public class SubWindowObject
    {
        public string strOwner;
        public string strTitle;
        public GraphicControls.Controls.Misc.DIALOG_TYPE nType;

        public SubWindowObject(string _strOwner, string _strTitle, GraphicControls.Controls.Misc.DIALOG_TYPE _nType)
        {
            strOwner = _strOwner;
            strTitle = _strTitle;
            nType = _nType;
        }

        public SubWindowObject(string _strOwner, string _strTitle)
        {
            strOwner = _strOwner;
            strTitle = _strTitle;
            nType = GraphicControls.Controls.Misc.DIALOG_TYPE.TYPE_OKCANCEL;
        }

        /// <summary>
        /// strOwner is not assigned here, so it stays null for objects built from a title alone.
        /// </summary>
        public SubWindowObject(string _strTitle)
        {
            strTitle = _strTitle;
            nType = GraphicControls.Controls.Misc.DIALOG_TYPE.TYPE_OKCANCEL;
        }
    }
}
