namespace CPPWrapper
{
    /// <summary>
    /// The door from the interface to the client engine (ClientEngine): requests go to the engine's
    /// thread, which talks to the recorders and answers through the callbacks set here.
    /// </summary>
    public partial class I3Wrapper
    {
        /// <summary>
        /// Callback holders of the engine: null while no display or parameter callback is set.
        /// </summary>
        public static DisplayFunction DisplayFunc;
        public static ParameterFunction ParameterFunc;

        /// <summary>
        /// Registers the interface's callbacks and starts the engine (its request and video threads
        /// and the remote-command port).
        /// </summary>
        public static bool SetCallbackFunctions(DisplayFunction _dispFunc, ParameterFunction _paramFunc)
        {
            DisplayFunc = _dispFunc;
            ParameterFunc = _paramFunc;
            ClientEngine.Start();
            return true;
        }

        public static void ParameterFromCSharp(CS_MSG _message)
        {
            ParameterFromCSharp(_message, null, 0, false);
        }

        public static void ParameterFromCSharp(CS_MSG _message, object _param)
        {
            ParameterFromCSharp(_message, _param, 0, false);
        }

        /// <summary>
        /// Sends a request with its parameter object and extra value to the engine; with _wait the
        /// call returns once the engine has handled it.
        /// </summary>
        public static void ParameterFromCSharp(CS_MSG _message, object _param, int _extra, bool _wait)
        {
            ClientEngine.Post(_message, _param, _extra, _wait);
        }

        /// <summary>
        /// Stops the engine's worker threads and the remote-command port.
        /// </summary>
        public static void Stop()
        {
            ClientEngine.Stop();
        }
    }
}
