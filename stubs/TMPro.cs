// Stand-in for TextMesh Pro: the game only names the namespace.
namespace TMPro
{
}
