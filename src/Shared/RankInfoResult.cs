using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

/// <summary>
/// Period a ranking is kept over, sent to the Ranking service as its name.
/// </summary>
[System.Serializable()]
[XmlType(Namespace = "http://dev.rankservice.example:7069")]
public enum RankPeriod
{
    WEEK,
    MONTH,
    TOTAL,
}

/// <summary>
/// Answer of the Ranking service: Code 0 on success, and the rank entries asked for.
/// </summary>
[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.rankservice.example:7069")]
public class RankInfoResult
{
    private int codeField;
    private RankInfo[] dataField;

    public int Code
    {
        get { return this.codeField; }
        set { this.codeField = value; }
    }

    public RankInfo[] Data
    {
        get { return this.dataField; }
        set { this.dataField = value; }
    }
}
