/*
 * Defines an exception type derived from ApplicationException, offering constructors with no
 * arguments, a message, a message plus inner exception, or serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace Com.Lanmevan.PosterBench.Exceptions
{
    public class PosterBenchBusinessException : ApplicationException
    {
        public PosterBenchBusinessException() { }
        public PosterBenchBusinessException(string message) : base(message) { }
        public PosterBenchBusinessException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Rebuilds the exception from SerializationInfo when it is deserialized, passing the
        /// stored state to the ApplicationException base.
        /// </summary>
        protected PosterBenchBusinessException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
