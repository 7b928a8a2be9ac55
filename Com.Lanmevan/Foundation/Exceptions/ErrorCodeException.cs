using System;

namespace Com.Lanmevan.Foundation.Exceptions
{
    /// <summary>
    /// The exception that is thrown when errors occurred, with an exclusive Error Code for front-end handling. (This exception should not be used for IIS, WCF or WebAPI errors;)
    /// </summary>
    [Serializable]
    public class ErrorCodeException : Exception
    {
        /// <summary>
        /// Settable only after construction; no constructor fills it.
        /// </summary>
        public string? Url { get; set; }
        /// <summary>
        /// Default value is HTTP 500 - Internal Server Error
        /// </summary>
        public int ErrorCode { get; set; } = (int)System.Net.HttpStatusCode.InternalServerError;
        /// <summary>
        /// The error code is stored as given, so it need not be an HTTP status.
        /// </summary>
        public ErrorCodeException(int errorCode, string message) : base(message) { this.ErrorCode = errorCode; }
        public ErrorCodeException(int errorCode, string message, Exception innerException) : base(message, innerException) { this.ErrorCode = errorCode; }
        /// <summary>
        /// Leaves Message at the base Exception default text.
        /// </summary>
        public ErrorCodeException(int errorCode) { this.ErrorCode = errorCode; }
        /// <summary>
        /// Every constructor that takes no code sets 500, the same as the property initializer.
        /// </summary>
        public ErrorCodeException() { ErrorCode = (int)System.Net.HttpStatusCode.InternalServerError; }
        public ErrorCodeException(string message) : base(message) { ErrorCode = (int)System.Net.HttpStatusCode.InternalServerError; }
        public ErrorCodeException(string message, Exception innerException) : base(message, innerException) { ErrorCode = (int)System.Net.HttpStatusCode.InternalServerError; }
    }
}
