// Stand-in for the maker's shared library (SST.Exceptions).
using System;

namespace SST.Exceptions
{
    public class ConflictException : Exception
    {
        public ConflictException(string message) : base(message)
        {
        }
    }
}
