/*
 * Exception whose message is shown to the user as it stands; the report base sends
 * LocalizedMessage straight to its error event.
 */
using System;
using System.Runtime.Serialization;

namespace GUISDK.Reports
{
    [Serializable]
    [GardalorSerializable]
    public class ReportBuildingException : Exception
    {
        /// <summary>
        /// Only the Message passed to the constructors, so callers must pass text that is already
        /// localized.
        /// </summary>
        public string LocalizedMessage { get { return Message; } }

        public ReportBuildingException() : base()
        {
        }

        public ReportBuildingException(string localizedMessage) : base(localizedMessage)
        {
        }

        public ReportBuildingException(
            string localizedMessage,
            Exception inner)
            : base(localizedMessage, inner)
        {
        }

        protected ReportBuildingException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
