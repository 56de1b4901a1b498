/*
 * Holds SQL query strings exchanged with a native block made of an int count followed by 512-byte
 * text slots. Init sizes the array, and Import and Export copy slot i at byte offset i*512.
 */
using System.Windows.Forms;

namespace CPPWrapper
{
    public class CSObjectDetectionDBQueryResult
    {
        public int size;
        public CSString[] sqlQuery;

        public void Init(int _size)
        {
            this.size = _size;
            sqlQuery = new CSString[_size];
            for (int i = 0; i < _size; ++i)
            {
                sqlQuery[i] = new CSString(512);
            }
        }

        unsafe public void Import(DLLIMPORT.ObjectDetectionDBQueryResult* podDBQueryResult)
        {
            size = podDBQueryResult->size;
            // The count comes from native memory, so it must not exceed the size given to Init, or
            // sqlQuery[i] goes out of range.
            for (int i = 0; i < size; ++i)
            {
                Module1.CopyFromNative(podDBQueryResult->sqlQuery + i * 512, sqlQuery[i].text);
            }
        }

        unsafe public void Export(DLLIMPORT.ObjectDetectionDBQueryResult* podDBQueryResult)
        {
            podDBQueryResult->size = size;
            for (int i = 0; i < size; ++i)
            {
                Module1.CopyToNative(sqlQuery[i].text, podDBQueryResult->sqlQuery + i * 512);
            }
        }

        public uint SizeOfUnmanagedStruct()
        {
            // The base is the 4-byte count plus ten slots, and each query past the first adds 512
            // bytes: 3 queries give 1024+4+5120 = 6148.
            uint len = (uint)(sqlQuery.Length == 0 ? 0 : sqlQuery.Length - 1);
            return (len * 512 + 4 + (512 * 10));
        }


    }
}
