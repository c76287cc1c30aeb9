// Placeholders for namespaces that the game's scripts name only in a `using`: DOTween
// (DG.Tweening), the ConsoliAds DLL (ConsoliDLL) and Unity Ads (UnityEngine.Advertisements).
namespace DG.Tweening { internal class Placeholder { } }
namespace ConsoliDLL { internal class Placeholder { } }
namespace UnityEngine.Advertisements { internal class Placeholder { } }
