using System;

namespace GUISDK
{
    /// <summary>
    /// An error of an SDK control, wrapping the exception that caused it.
    /// </summary>
    public class GUISDKException : Exception
    {
        public GUISDKException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
