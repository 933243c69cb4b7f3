// Stand-in for outside packages that the scripts only import (not available here): empty
// namespaces, so that their using lines compile.
namespace AssetPack { }
namespace GoogleMobileAds.Api { }
namespace Lanbevel.Core { }
namespace Lanbevel.Core.Editor { }
namespace Assets.Heli.Utils { }
namespace Assets.Hitter.Utils { }
namespace ARPG.Utils { }
namespace TMPro { }
namespace UnityEngine.AI { }
