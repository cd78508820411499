using System;
using System.IO;
using Gardalor.Util;
using JetBrains.Annotations;

namespace Gardalor.Analysis
{
    /// <summary>
    /// Class describing an object used by the Brirarel Search tool. 
    /// </summary>
    /// <remarks>
    /// If you use Brirarel Search, the VideoAnalyst can store and send additional information about the detected object to the server, which will be used to search for similar objects.
    /// The Brirarel video surveillance management system can simultaneously store and support several types of routines for searching for similar objects: general color search, face search, car search, etc.
    /// Each search class is implemented by an external developer, who implements the required collective image recognition algorithms in a separate Analytical Plug-In for VideoAnalyst.
    /// Each search class requires its own unique identifier, which the developer must provide.
    /// </remarks>
    [Serializable]
    [GardalorSerializable]
    [PublicAPI]
    public abstract class MotionObjectIndex
    {
		/// <summary>
		/// Gets the class format identifier.
		/// </summary>
		/// <value>
		/// The format identifier.
		/// </value>
		[PublicAPI]
        public abstract Guid FormatId { get; }

		/// <summary>
		/// Deserialization method - data unpacking procedure.
		/// </summary>
		/// <param name="indexData">Serialized data of this class inherited.</param>
		/// <returns>
		/// Success of data deserialization.
		/// </returns>
		protected abstract bool DeserializeRoutine(Byte[] indexData);

		/// <summary>
		/// Serialization method - data packing procedure.
		/// </summary>
		/// <returns>Serialized data of inherited class.</returns>
		protected abstract Byte[] SerializeRoutine();

		/// <summary>
		/// Returns the number of matches and outputs the average distance; how searchParams is
		/// interpreted depends on the implementation.
		/// </summary>
		[PublicAPI]
        public abstract int CountPatternMatches(object searchParams, out float avgDist);

		/// <summary>
		/// Gets the class of the object.
		/// </summary>
		/// <returns>
		/// Class of the object.
		/// </returns>
		[PublicAPI]
        public abstract PossibleClasses GetObjectClass();

		/// <summary>
		/// Gets the subclass of the object. The meaning of a subclass depends on the realization of a specific MotionObjectIndex class.
		/// </summary>
		/// <returns>
		/// Subclass of the object.
		/// </returns>
		[PublicAPI]
        public abstract int GetObjectSubClass();

		/// <summary>
		/// Object deserialization method.
		/// </summary>
		/// <param name="serializedData">Serialized object data. It is checked that the size of the data is sufficient, then the first 16 bytes of the data are used to identify the format (GUID). After checking the format, the remaining buffer data is passed to the inherited object deserialization procedure.</param>
		/// <returns>
		/// Success of data deserialization.
		/// </returns>
		[PublicAPI]
        public bool Deserialize(Byte[] serializedData)
        {
            // Every failure, including one thrown by DeserializeRoutine, is turned into a false
            // result.
            try
            {
                // Requires more than 16 bytes, so a header with an empty payload is rejected.
                if (serializedData != null && serializedData.Length > 16)
                {
                    using (var stream = new MemoryStream(serializedData))
                    {
                        using (var binaryReader = new BinaryReader(stream))
                        {
                            // The first 16 bytes are the format GUID in Guid.ToByteArray order,
                            // matching what Serialize writes.
                            var format = new Guid(binaryReader.ReadBytes(16));

                            // Data written by a different index class is rejected with false.
                            if (FormatId == format)
                            {
                                return DeserializeRoutine(binaryReader.ReadBytes(serializedData.Length - 16));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }

		/// <summary>
		/// Object serialization method.
		/// </summary>
		/// <returns>
		/// Serialized object data. The first 16 bytes (GUID) are the class format identifier, then the inherited object's own data.
		/// If serialization fails, null is returned.
		/// </returns>
		[PublicAPI]
        public Byte[] Serialize()
        {
            // Any exception, including one from SerializeRoutine, produces null.
            try
            {
                // An empty FormatId cannot tag the data, so nothing is serialized.
                if (FormatId != Guid.Empty)
                {
                    Byte[] indexData =  SerializeRoutine();

                    // A null or empty payload gives null, which keeps round trips consistent with
                    // Deserialize requiring more than 16 bytes.
                    if (indexData != null && indexData.Length > 0)
                    {
                        using (var data = new MemoryStream(16 + indexData.Length))
                        {
                            using (var binaryWriter = new BinaryWriter(data))
                            {
                                binaryWriter.Write(FormatId.ToByteArray());
                                binaryWriter.Write(indexData, 0, indexData.Length);
                            }
                            // ToArray returns the whole buffer even after the writer has disposed
                            // the stream, so reading it here is valid.
                            data.Flush();

                            return data.ToArray();
                        }
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
            // Reached when the payload is null or empty.
            return null;
        }
    }
}
