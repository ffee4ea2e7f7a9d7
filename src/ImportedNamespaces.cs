// Namespaces that files of the game import (using Config; using GameLib.Utils; ...) while none of
// the types they use from them is in this copy.
namespace Config { }
namespace GameLib.Base { }
namespace GameLib.Config { }
namespace GameLib.LevelModule { }
namespace GameLib.Utils { }
namespace Utils { }
