// Stand-in for namespaces the game only imports (DG.DeAudio, KWS, DecalSystem, Coffee.UIEffects): each holds one internal marker so its `using` binds; none of their types is used.
namespace DG.DeAudio { internal static class NamespaceMarker { } }

namespace KWS { internal static class NamespaceMarker { } }

namespace DecalSystem { internal static class NamespaceMarker { } }

namespace Coffee.UIEffects { internal static class NamespaceMarker { } }
