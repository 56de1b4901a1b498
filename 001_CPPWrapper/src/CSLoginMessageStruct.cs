/*
 * Reads a 68-byte native login message: a 32-bit model value at offset 0 and a 64-byte server name
 * from offset 4. Only Import exists, and it writes into the server buffer that Init allocates.
 */
using System;

namespace CPPWrapper
{
    public class CSLoginMessageStruct
    {
        /// <summary>
        /// Outcome of a login or the reason of a disconnect, carried in model.
        /// </summary>
        public enum LOGIN_RESULT
        {
            /// <summary>
            /// Numbering starts at 1, so a model of 0, as Init sets it, matches no member.
            /// </summary>
            FAIL_TO_CONNECT = 1,
            WRONG_PASSWORD,
            DISCONNECT_SERVER_BY_ADMIN,
            SERVER_IN_SETUP_MODE,
            DISCONNECT_SERVER_BY_REMOTE,
            NO_AVAILABLE_CONNECTION,
            CONNECTION_DISABLED,
            CONNECTED_SERVER_NOT_READY,
            CLIENT_VERSION_LOWER_THAN_SERVER_VERSION
        };

        public Int32 model;
        public SByte[] server;                                  // Max length 64

        public void Init()
        {
            model = 0;
            server = new SByte[64];
        }

        public unsafe void Import(LoginMessageStruct* _pLoginMsgStruct)
        {
            model = *(Int32*)_pLoginMsgStruct;
            // The server name fills offsets 4 to 67, the rest of the 68 bytes.
            Module1.CopyFromNative((SByte*)((byte*)_pLoginMsgStruct + 4), server);
        }

        public UInt32 SizeOfUnmanagedStruct() //unmanage size
        {
            UInt32 nSize = 0;
            nSize = 68;
            return nSize;
        }
    };
}
