// Stand-in for DOTween, which is not served: GiftManager.cs uses nothing of it.
namespace DG.Tweening
{
}
