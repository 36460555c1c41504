// Stand-in for the maker's shared library (SST.Exceptions).
using System;

namespace SST.Exceptions
{
    public class CustomException : Exception
    {
        public CustomException(string message) : base(message)
        {
        }
    }
}
