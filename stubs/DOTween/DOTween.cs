// Stand-in for DOTween (tween library): its two callers only import DG.Tweening and call nothing in it.
namespace DG.Tweening
{
	public static class DOTween
	{
	}
}
