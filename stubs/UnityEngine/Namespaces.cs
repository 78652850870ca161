// Stand-ins for namespaces that the scripts name in using lines only: Unity's UI and scene
// management, and the EasyTouch input plug-in. They hold nothing.
namespace UnityEngine.UI
{
}

namespace UnityEngine.SceneManagement
{
}

namespace HedgehogTeam.EasyTouch
{
}
