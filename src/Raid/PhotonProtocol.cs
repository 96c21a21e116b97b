// Namespaces of the Photon-side protocol that the raid and service-status files name in `using`
// lines (NetPlay_BossRaidGame, CheckServiceStatusObject, UIPanel_ShortcutEvents) and take nothing
// from; the Photon client itself is the stand-in in stubs/Plugins/Photon. One internal class each
// makes the namespace exist.

namespace ProtocolPhoton { internal class PhotonNamespaceMarker { } }
namespace GamePacket { internal class PhotonNamespaceMarker { } }
namespace GameClient { internal class PhotonNamespaceMarker { } }
namespace ProtocolHelper { internal class PhotonNamespaceMarker { } }
