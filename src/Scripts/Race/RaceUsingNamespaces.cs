// Namespaces the race, car and campaign files import (using) but that hold no types in this project.
namespace Revolt3.Track { }
namespace Revolt3.UI.RaceButton { }
namespace Revolt3.Race.AI { }
namespace Revolt3.Game { }
namespace Revolt3.Audio { }
namespace LorretiaUtils { }
namespace IngameData { }
namespace UISystem.Data { }
namespace UISystem.Mode.Garage { }
namespace UISystem.Mode.Character { }
namespace UISystem.Mode.UITIP { }
