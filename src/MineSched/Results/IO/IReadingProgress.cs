/*
 * StartReading receives a type and its item count, and DoneReading marks that type finished.
 */
using System;

namespace MineSched.Results.IO
{
    public interface IReadingProgress
    {
        void StartReading(Type type, int count);

        void DoneReading(Type type);
    }
}
