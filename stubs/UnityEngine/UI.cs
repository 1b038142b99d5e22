// Stand-in for Unity's UI namespace (the host, not rebuilt): the game uses nothing of it.
namespace UnityEngine.UI
{
}
