/*
 * Carries control-selection events as plain EventArgs subclasses whose public fields are set by
 * constructors and read by handlers. Each constructor sets only some fields, and the rest keep
 * their type defaults: zero, false, or the enum's zero value. ThreadCSCEventArgs and
 * CSCOperationChangedEventArgs each have several constructors for different kinds of message. A
 * handler therefore has to know which constructor built the object before it trusts a field.
 */
using System;

namespace GraphicControls.Controls.Misc
{
    // Most Common Selection Control, UserDefined Class Listed as follow
    /**************************************************************************
     *  UserDefined Message Class defined * 
    ***************************************************************************/

    // Common Event Class used for CSC

    public class SensorControlToggledArgs : EventArgs
    {
        public CSC_ACTION iButtonType;
        public int iButtonId;
        public bool bToggled;
        public SensorControlToggledArgs(CSC_ACTION _type, int _id, bool _toggled)
        {
            iButtonType = _type;
            iButtonId = _id;
            bToggled = _toggled;
        }
    };
    public class ThreadCSCEventArgs : EventArgs
    {
        public bool visible;
        public CSC_OPERATION operation;
        public CSC_ACTION action;
        public int buttonID;
        public bool relatedwithOtherCSC;
        public int relatedCSCID;
        public int rtype;
        public int controlStatusOnOffMask;
        public UInt64 cameraEnableMask;
        public Int32 sensorEnableMask;
        public Int32 controlEnableMask;

        /// <summary>
        /// Full action form. It leaves operation at the enum's zero value and visible false. The
        /// camera mask is 64-bit unsigned, while the sensor and control masks are 32-bit signed, so
        /// a set bit 31 reads as negative.
        /// </summary>
        public ThreadCSCEventArgs(
            CSC_ACTION _action,
            int _buttonID,
            bool _relatedwithOtherCSC,
            int _relatedCSCID,
            int _rtype,
            int _controlStatusOnOffMask,
            UInt64 _cameraEnableMask,
            Int32 _sensorEnableMask,
            Int32 _controlEnableMask)
        {
            action = _action;
            buttonID = _buttonID;
            relatedwithOtherCSC = _relatedwithOtherCSC;
            relatedCSCID = _relatedCSCID;
            rtype = _rtype;
            controlStatusOnOffMask = _controlStatusOnOffMask;
            cameraEnableMask = _cameraEnableMask;
            sensorEnableMask = _sensorEnableMask;
            controlEnableMask = _controlEnableMask;
        }

        /// <summary>
        /// Visibility form: only operation and visible are set, and action, the ids and every mask
        /// stay zero.
        /// </summary>
        public ThreadCSCEventArgs(CSC_OPERATION _operation, bool _visible)
        {
            operation = _operation;
            visible = _visible;
        }
    };

    public class CSCOperationChangedEventArgs : EventArgs
    {
        public CSC_ACTION action;
        public int buttonID;
        public int controlStatusOnOff;
        public bool statusOnOff;
        public int channelAssociated;
        /// <summary>
        /// Integer status form; statusOnOff stays false.
        /// </summary>
        public CSCOperationChangedEventArgs(CSC_ACTION _action, int _buttonID, int _controlStatusOnOff)
        {
            action = _action;
            buttonID = _buttonID;
            controlStatusOnOff = _controlStatusOnOff;

            // -1 marks that no channel is linked; only the four-argument constructor stores a real
            // channel.
            channelAssociated = -1;
        }
        /// <summary>
        /// Boolean status form; controlStatusOnOff stays 0.
        /// </summary>
        public CSCOperationChangedEventArgs(CSC_ACTION _action, int _buttonID, bool _StatusOnOff)
        {
            action = _action;
            buttonID = _buttonID;
            statusOnOff = _StatusOnOff;

            channelAssociated = -1;
        }
        public CSCOperationChangedEventArgs(CSC_ACTION _action, int _buttonID, int _controlStatusOnOff, int channel)
        {
            action = _action;
            buttonID = _buttonID;
            controlStatusOnOff = _controlStatusOnOff;
            channelAssociated = channel;

        }
    };

    public class ThreadCSCControlSetupEventArgs : EventArgs
    {
        public Int32 con_id;
        public bool con_enable;
        public Int64 begin_time;
        public Int64 end_time;
        public UInt64 sensor_mask;
        public Int32 work_seconds;

        /// <summary>
        /// begin_time and end_time are 64-bit. sensor_mask here is 64-bit unsigned, unlike the
        /// 32-bit sensorEnableMask of ThreadCSCEventArgs.
        /// </summary>
        public ThreadCSCControlSetupEventArgs(Int32 _con_id, bool _con_enable, Int64 _begin_time, Int64 _end_time, UInt64 _sensor_mask, Int32 _work_seconds)
        {
            con_id = _con_id;
            con_enable = _con_enable;
            begin_time = _begin_time;
            end_time = _end_time;
            sensor_mask = _sensor_mask;
            work_seconds = _work_seconds;
        }
        /// <summary>
        /// Leaves every field at zero or false so a caller can fill them one by one.
        /// </summary>
        public ThreadCSCControlSetupEventArgs()
        {

        }
    };
}
