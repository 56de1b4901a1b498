/*
 * Reads a 336-byte native login record into managed buffers that Init allocates; there is no
 * Export. The four strings sit back to back at 0, 64, 128 and 192, ending at 224. Port, compatible
 * version and video mode are read from 320, 324 and 328.
 */
using System;

namespace CPPWrapper
{
    public class CSLoginStruct
    {
        public SByte[] username;                                    // max length 64
        public SByte[] password;                                    // max length 64
        public SByte[] server;                                      // max length 64
        public SByte[] serverID;                                    // max length 32
        public Int32 port;
        public Int32 nCompatibleVersion;
        public Int32 nVideoMode;

        public void Init()
        {
            username = new SByte[64];
            password = new SByte[64];
            server = new SByte[64];
            serverID = new SByte[32];
            // These defaults last only until Import, which overwrites port, version and mode from
            // the native record.
            port = 17221;
            nCompatibleVersion = 12;
            nVideoMode = 0;
        }

        public unsafe void Import(LoginStruct* _pLoginStruct)
        {
            byte* pLogin = (byte*)_pLoginStruct;
            Module1.CopyFromNative((SByte*)pLogin, username);
            Module1.CopyFromNative((SByte*)(pLogin + 64), password);
            Module1.CopyFromNative((SByte*)(pLogin + 128), server);
            Module1.CopyFromNative((SByte*)(pLogin + 192), serverID);
            // Bytes 224 to 319, between serverID and port, are not read into any field.
            port = *(Int32*)(pLogin + 320);
            nCompatibleVersion = *(Int32*)(pLogin + 324);
            nVideoMode = *(Int32*)(pLogin + 328);
        }
        public UInt32 SizeOfUnmanagedStruct() //unmanage size
        {
            UInt32 nSize = 0;
            nSize = 336;
            return nSize;
        }
    };
}
