/*
 * Exceptions that carry a code and a message chosen from that code. The two subclasses fill the
 * {0} placeholder with a file name or directory path. Message is overridden to return this text
 * instead of the base one.
 */
using System;

namespace WddFileConverter
{
    class WddException : Exception
    {
        internal EWddExceptionCode m_WddExceptionCode;
        internal String m_WddExceptionMessage; 

        public WddException(EWddExceptionCode wddExceptionCode)
        {
            m_WddExceptionCode = wddExceptionCode;
            // The base Exception gets no message, and the Message override supplies this text
            // instead.
            m_WddExceptionMessage = GetExceptionMessage(wddExceptionCode); 
        }

        internal String GetExceptionMessage(EWddExceptionCode wddExceptionCode)
        {
            String msg = String.Empty;

            // A code not listed here leaves the message empty.
            switch(wddExceptionCode)
            {
                case EWddExceptionCode.WddFileNotFound:
                    msg = "The WDD file, {0}, could not be found.";
                    break; 
                case EWddExceptionCode.WddDirectoryNotFound:
                    msg = "The directory, {0}, could not be found.";
                    break;
                case EWddExceptionCode.WddRangeTooLarge:
                    msg = "The range exceeds the number of samples in the file.";
                    break;
                case EWddExceptionCode.WddStartGreaterThanEnd:
                    msg = "The start sample number is greater than the end sample number.";
                    break;
                case EWddExceptionCode.WddEndLessThanStart:
                    msg = "The end sample number is less than the start sample number.";
                    break; 
            }

            return msg; 
        }

        public override String Message
        {
            get { return m_WddExceptionMessage; } 
        }

        public EWddExceptionCode Code
        {
            get { return m_WddExceptionCode; } 
        }
    }

    class WddFileNotFoundException : WddException
    {
        public WddFileNotFoundException(EWddExceptionCode wddExceptionCode, String filename)
            : base(wddExceptionCode)
        {
            // Replaces the unformatted text set by the base constructor: "a.wdd" gives "The WDD
            // file, a.wdd, could not be found."
            m_WddExceptionMessage = String.Format(GetExceptionMessage(wddExceptionCode), filename); 
        }
    }

    class WddDirectoryNotFoundException : WddException
    {
        public WddDirectoryNotFoundException(EWddExceptionCode wddExceptionCode, String path)
            : base(wddExceptionCode)
        {
            // Works the same way, filling the directory path into the placeholder.
            m_WddExceptionMessage = String.Format(GetExceptionMessage(wddExceptionCode), path);
        }
    }
}
