// Namespaces that files name in `using` lines and take nothing from: one internal class each
// makes the namespace exist. Types a file does use from one are written in it beside this file.

namespace GameDB { internal class NamespaceMarker { } }
namespace GameEnum { internal class NamespaceMarker { } }
namespace Define { internal class NamespaceMarker { } }
namespace GameTable { internal class NamespaceMarker { } }
namespace GameTable.ItemData { internal class NamespaceMarker { } }
namespace GameDataDesc { internal class NamespaceMarker { } }
namespace GameDataInfo { internal class NamespaceMarker { } }
namespace GameDataEditor { internal class NamespaceMarker { } }
namespace GameDataEnum { internal class NamespaceMarker { } }
namespace GameMessage { internal class NamespaceMarker { } }
namespace GameMessage.Private { internal class NamespaceMarker { } }
namespace GameMessage.Services { internal class NamespaceMarker { } }
namespace GameStructs { internal class NamespaceMarker { } }
namespace GameVariable { internal class NamespaceMarker { } }
namespace GenDatas { internal class NamespaceMarker { } }
namespace DataStructureTable { internal class NamespaceMarker { } }
namespace DefaultTable { internal class NamespaceMarker { } }
namespace WebCommon { internal class NamespaceMarker { } }
namespace ShareData { internal class NamespaceMarker { } }
namespace Server.Web { internal class NamespaceMarker { } }
namespace Protocols { internal class NamespaceMarker { } }
namespace TABLE { internal class NamespaceMarker { } }
namespace UI { internal class NamespaceMarker { } }
namespace ClientCommon { internal class NamespaceMarker { } }
namespace Teldetec.GameCore { internal class NamespaceMarker { } }
namespace Teldetec.Framework.Stage { internal class NamespaceMarker { } }
namespace LibDarkFantasy { internal class NamespaceMarker { } }
namespace WebServiceLitJson { internal class NamespaceMarker { } }
namespace bm.util { internal class NamespaceMarker { } }
namespace sw.protocol { internal class NamespaceMarker { } }
namespace Protocol { internal class NamespaceMarker { } }
namespace PQSAction { internal class NamespaceMarker { } }
namespace BuildingLobby { internal class NamespaceMarker { } }
