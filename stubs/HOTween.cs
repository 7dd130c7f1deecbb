// stand-in for the tween library that no registry serves: its two namespaces, which the hotel
// scripts name but call nothing from; each holds one empty internal class so that it exists
namespace Holoville.HOTween
{
	internal class Placeholder
	{
	}
}

namespace Holoville.HOTween.Core
{
	internal class Placeholder
	{
	}
}
