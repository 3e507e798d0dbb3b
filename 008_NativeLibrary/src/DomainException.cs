/*
 * Exception carrying a step number, an info string and an error code. The one-argument constructor
 * leaves Info null and Error zero.
 */
using System;

namespace NativeLibrary
{
    public partial class DomainException : Exception
    {
        public string Info;
        public int Step;
        public int Error;

        public DomainException(int step, string info, int error)
        {
            Info = info;
            Step = step;
            Error = error;
        }
        
        public DomainException(int step) : this(step, null, 0)
        {
        }
    }
}
