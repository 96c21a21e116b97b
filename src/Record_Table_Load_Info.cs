/*
 * Record row pairing a table name with a table file name.
 */
using GameKernel;
public class Record_Table_Load_Info : IRecord
{
    public readonly string TableName;
    public readonly string TableFileName;
}
