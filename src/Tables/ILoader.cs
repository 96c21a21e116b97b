using System;

namespace GameKernel
{
    /// <summary>
    /// Parses one table file into the table it was built for. LoadBuffer returns false on
    /// failure and keeps the error in LastException.
    /// </summary>
    public interface ILoader
    {
        bool LoadBuffer(byte[] buffer);

        Exception LastException { get; }
    }
}
