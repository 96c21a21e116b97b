namespace GameKernel
{
    /// <summary>
    /// Marks one row of a table. Rows are plain classes whose public fields are filled from the
    /// attributes of their XML element.
    /// </summary>
    public interface IRecord
    {
    }
}
