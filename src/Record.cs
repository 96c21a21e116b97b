/*
 * Empty record type whose only role is to be an IRecord.
 */
using GameKernel;
public class Record : IRecord
{
}
