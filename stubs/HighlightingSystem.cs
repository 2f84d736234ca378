// Stand-in for the HighlightingSystem package: src imports the namespace and uses nothing from it.
namespace HighlightingSystem
{
	internal class HighlightingMarker
	{
	}
}
