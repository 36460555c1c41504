// Stand-in for the maker's shared library (SST.Exceptions).
using System;

namespace SST.Exceptions
{
    public class NotExistException : Exception
    {
        public NotExistException(string message) : base(message)
        {
        }
    }
}
