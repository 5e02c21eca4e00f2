// Namespaces that the scripts name only in `using` lines; nothing is declared in them.
namespace Item { }
namespace Units { }
namespace Game { }
namespace Root { }
namespace Res { }
namespace Bonus { }
namespace Skill { }
namespace sd4 { }
namespace sd4.dialogs { }
namespace GameShared { }
namespace Com.Rank.Client.Base { }
namespace Assets.Scripts.UI { }
namespace Assets.Scripts.UI.Common { }
namespace Extensions { }
namespace ru.nsk.telralix { }
namespace ActionKit { }
namespace Utility { }
