namespace CPPWrapper
{
    public partial class CSUserManagement
    {
        /// <summary>
        /// Size of one node record in the native permission tree.
        /// </summary>
        private const int PERMISSION_NODE_SIZE = 212;

        /// <summary>
        /// Builds the permission tree from the native block: the 64-byte server name at 0, the
        /// node count at 64, then one 212-byte record per node from 68 (text, description and
        /// password [64] at 0, 64 and 128; type at 192, privilege at 196, privilege mask at 200,
        /// index of the parent record at 204, -1 for a top-level node; checked byte at 208).
        /// A parent comes before its children. The nodes hang under a ROOT node. The checked
        /// bytes are kept only when _withChecked is set; otherwise every node comes in unchecked.
        /// </summary>
        public unsafe CSTreeNodeUM ImportPermissions(AllPermission* _pAllPermission, bool _withChecked)
        {
            CSTreeNodeUM root = new CSTreeNodeUM();
            root.NodeType = CS_UM_NODE_TYPE.ROOT;
            Module1.CopyFromNative((sbyte*)_pAllPermission, server);

            int count = *(int*)((byte*)_pAllPermission + 64);
            CSTreeNodeUM[] nodes = new CSTreeNodeUM[count];
            for (int i = 0; i < count; i++)
            {
                byte* pNode = (byte*)_pAllPermission + 68 + i * PERMISSION_NODE_SIZE;
                nodes[i] = new CSTreeNodeUM((sbyte*)pNode, (sbyte*)(pNode + 64), (sbyte*)(pNode + 128),
                    (CS_UM_NODE_TYPE)(*(int*)(pNode + 192)), *(int*)(pNode + 196), *(int*)(pNode + 200),
                    _withChecked && *(pNode + 208) != 0);

                int parent = *(int*)(pNode + 204);
                if (parent < 0)
                    root.Nodes.Add(nodes[i]);
                else
                    nodes[parent].Nodes.Add(nodes[i]);
            }
            return root;
        }
    }
}
