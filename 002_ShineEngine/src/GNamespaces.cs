// Namespaces the scene and view files name in a using and nothing else declares; they use no
// type from them.
namespace shine
{
}

namespace shineFgui
{
}

namespace fui
{
}

namespace FairTable
{
}

namespace ExcelConfig
{
}

namespace main
{
}

namespace Data
{
}

namespace ShineUI
{
}

namespace ShineGUIClips
{
}

namespace shine_framework.a_Ctrl.a_Module
{
}

namespace shine_framework.a_Ctrl.b_Model
{
}

namespace a_Game.a_Ctrl
{
}

namespace a_Game.FactorySystem
{
}

namespace a_Game.ItemSystem
{
}

namespace a_Game.UserSystem
{
}
