/*
 * Defines the CS_CSC_ACTION byte codes and a static constructor that clears I3Wrapper's callbacks,
 * thread flags, hProceede and exitType, then creates the native critical section kept in
 * dataThreadCS.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace CPPWrapper
{
    public enum CS_CSC_ACTION : byte
    {
        CAMERA_BTN = 0,
        SENSOR_BTN = 1,
        CONTROL_BTN = 2,
        BTN = CONTROL_BTN,
        CONTROL_OUT_FROM_OTHERTHREAD = 3,
        ALL_BTN = 4
    };

    public partial class I3Wrapper
    {
        static unsafe I3Wrapper()
        {
            DisplayFunc = null;
            ParameterFunc = null;
            dataThreadWorking = false;
            I3CriticalSection* i3cs1 = (I3CriticalSection*)Module1.@new(24u);
            I3CriticalSection* i3cs2;
            try
            {
                i3cs2 = (i3cs1 != null) ? Module1.ConstructCriticalSection(i3cs1, 4000u) : null;
            }
            catch
            {
                // If the critical-section constructor throws, the 24 bytes from Module1.@new are
                // released before the exception is rethrown; a null allocation leaves dataThreadCS
                // null.
                Module1.delete((void*)i3cs1);
                throw;
            }
            dataThreadCS = i3cs2;
            settingsThreadWorking = false;
            hProceede = null;
            exitType = 0;
        }
    }
}
