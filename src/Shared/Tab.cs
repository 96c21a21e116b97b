/// <summary>
/// One tab of the Shop service's whole shop table (ReadShopTableWhole); nothing reads its entries.
/// </summary>
[System.Serializable()]
[System.Xml.Serialization.XmlType(Namespace = "http://dev.gamestudio.example:7069")]
public class Tab
{
}
