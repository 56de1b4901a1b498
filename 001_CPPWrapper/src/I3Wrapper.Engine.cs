namespace CPPWrapper
{
    /// <summary>
    /// The door from the interface to the client engine. The engine itself (which turns each
    /// request into its native block, talks to the recorders and answers through the callbacks)
    /// is not written yet; until it is, a request has nowhere to go and is dropped, and no reply
    /// is ever made up here.
    /// </summary>
    public partial class I3Wrapper
    {
        /// <summary>
        /// Callback holders of the engine: 0 while no display or parameter callback is set.
        /// </summary>
        public static int DisplayFunc;
        public static int ParameterFunc;

        public static void ParameterFromCSharp(CS_MSG _message)
        {
            ParameterFromCSharp(_message, null, 0, false);
        }

        public static void ParameterFromCSharp(CS_MSG _message, object _param)
        {
            ParameterFromCSharp(_message, _param, 0, false);
        }

        /// <summary>
        /// Sends a request with its parameter object and extra value to the engine. There is no
        /// engine yet, so the request is dropped.
        /// </summary>
        public static void ParameterFromCSharp(CS_MSG _message, object _param, int _extra, bool _wait)
        {
        }

        /// <summary>
        /// Stops the engine's worker threads. There is no engine yet, so there is nothing to stop.
        /// </summary>
        public static void Stop()
        {
        }
    }
}
