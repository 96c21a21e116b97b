using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_user_metadata_u {
    private long i_user_noField;
    private int i_platform_typeField;
    private string i_platform_user_idField;
    private string i_img_link_urlField;
    private int i_user_levelField;
    private string i_public_dataField;
    private byte i_img_visibleField;
    
    public i_user_metadata_u() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_platform_type { get { return this.i_platform_typeField; } set { this.i_platform_typeField = value; } }
    public string i_platform_user_id { get { return this.i_platform_user_idField; } set { this.i_platform_user_idField = value; } }
    public string i_img_link_url { get { return this.i_img_link_urlField; } set { this.i_img_link_urlField = value; } }
    public int i_user_level { get { return this.i_user_levelField; } set { this.i_user_levelField = value; } }
    public string i_public_data { get { return this.i_public_dataField; } set { this.i_public_dataField = value; } }
    public byte i_img_visible { get { return this.i_img_visibleField; } set { this.i_img_visibleField = value; } }
}
