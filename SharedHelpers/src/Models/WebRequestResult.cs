/*
 * Result objects for HTTP calls. The generic one deserializes a JSON body into Data with
 * Newtonsoft.Json when given one; the other carries only the error flag, message and status code.
 */
using Newtonsoft.Json;

namespace SharedHelpers.Models
{
    public class WebRequestResult<T>
    {
        public bool IsError { get; }

        public string ErrorMessage { get; }

        public T Data { get; set; }

        public int StatusCode { get; set; }

        /// <summary>
        /// A null serializedData leaves Data at default(T). Non-null text is deserialized here, so
        /// a body that does not fit T throws from this constructor.
        /// </summary>
        public WebRequestResult(bool isError, string errorMessage, string serializedData, int statusCode)
        {
            IsError = isError;
            ErrorMessage = errorMessage;
            if (serializedData != null)
            {
                Data = JsonConvert.DeserializeObject<T>(serializedData);
            }

            StatusCode = statusCode;
        }

        /// <summary>
        /// For replies whose body is not read; Data keeps default(T).
        /// </summary>
        public WebRequestResult(bool isError, string errorMessage, int statusCode) : this(isError, errorMessage, null, statusCode)
        {
        }
    }

    /// <summary>
    /// Immutable: all three values are set once in the constructor.
    /// </summary>
    public class WebRequestResultNotGen
    {
        public bool IsError { get; }

        public string ErrorMessage { get; }

        public int StatusCode { get; }

        public WebRequestResultNotGen(bool isError, string errorMessage, int statusCode)
        {
            IsError = isError;
            ErrorMessage = errorMessage;
            StatusCode = statusCode;
        }
    }
}
