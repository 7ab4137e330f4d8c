/*
 * Message-only exception thrown by note protection and decryption failures.
 */
using System;

namespace Notatnik
{
    public class NotatnikException : Exception
    {
        public NotatnikException(string s) : base(s) { }
    }
}
