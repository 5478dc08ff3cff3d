/*
 * Returns the text inside the first pair of parentheses in an exception message, so "Failed (bad
 * value)" gives "bad value". A message with no parenthesis is returned whole, and a null exception
 * gives an empty string.
 */
using System;

namespace SharedHelpers.ExtensionMethods
{
    public static class ExceptionExtension
    {
        public static string GetEnteredMsg(this Exception exception)
        {
            if (exception == null)
            {
                return string.Empty;
            }

            var errors = exception.Message.Split('(', ')');

            if (errors.Length >= 2)
            {
                return errors[1];
            }
            else
            {
                return exception.Message;
            }
        }
    }
}
