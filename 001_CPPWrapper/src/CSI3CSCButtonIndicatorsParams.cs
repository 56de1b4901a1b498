namespace CPPWrapper
{
    /// <summary>
    /// State of one camera, sensor or control button of a server's control centre, exchanged
    /// between the tree of the interface and the engine.
    /// </summary>
    public class CSI3CSCButtonIndicatorsParams
    {
        public sbyte[] server_name;
        public int id;
        public CS_CSC_ACTION action;

        public void Init()
        {
            server_name = new sbyte[64];
            id = -1;
            action = CS_CSC_ACTION.CONTROL_BTN;
        }
    }
}
