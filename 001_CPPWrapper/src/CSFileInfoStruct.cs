/*
 * Holds an array of file records and fills them from a native CorruptedFileStruct. Init must run
 * first with a count at least the native numberOfFile, because Import indexes fileInfo by the
 * native count and relies on each 32-byte filename buffer already existing.
 */
namespace CPPWrapper
{
    public class CSFileInfoStruct
    {
        public CSFileInfo[] fileInfo;

        public void Init(int _numberOfFile)
        {
            fileInfo = new CSFileInfo[_numberOfFile];
            for (int index = 0; index < _numberOfFile; ++index)
            {
                fileInfo[index] = new CSFileInfo();
                fileInfo[index].filename = new sbyte[32];
            }
        }
        unsafe public void Import(CorruptedFileStruct* _pFileStruct)
        {
            for (int index = 0; index < _pFileStruct->numberOfFile; ++index)
            {
                Program.Char8ToC(_pFileStruct->fileInfo[index].filename, fileInfo[index].filename);
            }
        }
    }
}
