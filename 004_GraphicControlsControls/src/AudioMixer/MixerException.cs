/*
 * An exception that carries an MMErrors code alongside its message, so handlers can branch on the
 * code instead of parsing text.
 */
using System;

namespace GraphicControls.Controls.AudioMixer
{
    public class MixerException : Exception
    {
        private readonly MMErrors mErrorCode;

        public MixerException(MMErrors errorCode, string errorMessage) : base(errorMessage)
        {
            mErrorCode = errorCode;
        }

        public MMErrors ErrorCode
        {
            get { return mErrorCode; }
        }
    }
}
