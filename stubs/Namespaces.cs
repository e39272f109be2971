// Stand-in for the PlayStation Mobile SDK: namespaces that the game imports and takes nothing from.
namespace Sce.PlayStation.HighLevel.UI { internal static class Namespace { } }
namespace Sce.PlayStation.HighLevel.GameEngine2D.Scenes { internal static class Namespace { } }
namespace Sce.PlayStation.HighLevel.GameEngine2D.Collision { internal static class Namespace { } }
