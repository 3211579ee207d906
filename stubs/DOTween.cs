// Stand-in for DOTween (namespace DG.Tweening). The scripts import it but call none of it, so it
// holds one empty class for the namespace to exist.
namespace DG.Tweening {
	public static class DOTween { }
}
