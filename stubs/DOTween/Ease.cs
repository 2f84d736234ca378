// Stand-in for DOTween's Ease: the curves src names; any other value plays as Linear.
namespace DG.Tweening
{
	public enum Ease
	{
		Unset,
		Linear,
		InSine,
		OutSine
	}
}
