/*
 * Exception subclass that only passes its message to Exception.
 */
using System;

namespace SharedProjectQuamemex.WebExeption
{
    public class MyWebException : Exception
    {
        public MyWebException(string message)
            : base(message)
        {

        }

    }
}
