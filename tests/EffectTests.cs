using UnityEngine;
using Xunit;

public class EffectTests
{
    [Fact]
    public void ANonLoopEffectGoesBackToThePoolAfterItsPlayTimeAndScalesBack()
    {
        const string path = "Prefabs/Effects/spark";
        // Resources.Load returns one placeholder per path, so this ParticleSystem, with a 1 s
        // duration and size 2, is on the prefab the spawned effect is expected to carry.
        ParticleSystem art = Resources.Load<GameObject>(path).AddComponent<ParticleSystem>();
        art.duration = 1;
        art.startSize = 2;
        GameObject parent = new GameObject("Parent");

        // The box is null, which PlayEffect allows because a parent is given.
        MiscUIAnimationManager.Instance.PlayEffect(parent.transform, path, new Vector3(1, 1, 1), null, false, true);
        EffectItem item = parent.transform.GetComponentInChildren<EffectItem>();
        ParticleSystem particles = item.GetComponent<ParticleSystem>();
        Assert.True(particles.isPlaying);
        Assert.Equal(path, item.GetEffectId());

        item.ScaleParticleSystem(2);
        Assert.Equal(4, particles.startSize);
        item.RecoverBigger();
        Assert.Equal(2, particles.startSize);
        item.ScaleParticleSystem(2);
        Assert.Equal(4, particles.startSize);

        // Two 0.375 s frames make 0.75 s, short of the 1 s duration. Two more make 1.5 s, past it.
        Play.Frames(2, 0.375f);
        Assert.True(item.gameObject.activeSelf);
        Play.Frames(2, 0.375f);
        Assert.False(item.gameObject.activeSelf);
        // The next spawn for this path hands back the same despawned transform.
        Assert.Same(item.transform, SpawnManager.Instance.SpawnEffect(path));
    }

    [Fact]
    public void AnEffectTimerHidesAtItsSenderAfterItsTime()
    {
        GameObject sender = new GameObject("Sender");
        sender.transform.position = new Vector3(3, 4, 5);
        EffectTimer timer = new GameObject("Effect").AddComponent<EffectTimer>();
        timer.SetRecoverTime(sender.transform, 0.5f, false);
        timer.gameObject.SetActive(true);
        timer.CallRecoverEffect();

        // 0.25 s of the 0.5 s recover time has passed, so the effect still shows.
        Engine.Frame(0.25f);
        Assert.True(timer.gameObject.activeSelf);
        Engine.Frame(0.25f);
        Assert.False(timer.gameObject.activeSelf);
        Assert.Equal(sender.transform.position, timer.transform.position);
    }

    [Fact]
    public void GiftEffectsPlayUnderTheirTransformsAndGoBackToThePool()
    {
        UIBoxBase box = new GameObject("GiftBox").AddComponent<UIBoxBase>();
        GiftControlObject gift = new GiftControlObject();
        gift.Init(box);
        gift.EffectTf = new GameObject("EffectTf").transform;
        gift.EffectTf_Bg = new GameObject("EffectTf_Bg").transform;

        gift.StartEffect();
        Engine.Frame(0.125f);

        // IDs from MiscUIAnimationManager start at 1, so positive IDs mean all three effects were
        // played.
        Assert.True(gift.EffectTfID > 0 && gift.EffectTfID_Btn > 0 && gift.EffectTfID_Bg > 0);
        Assert.Equal("Prefabs/Effects/libao_01", gift.EffectTf.GetComponentInChildren<EffectItem>().GetEffectId());
        Assert.Equal("Prefabs/Effects/40092", gift.EffectTf_Bg.GetComponentInChildren<EffectItem>().GetEffectId());
        Assert.Equal("Prefabs/Effects/libao_04", box.GetComponentInChildren<EffectItem>().GetEffectId());

        gift.StopEffect();
        Assert.Null(gift.EffectTf.GetComponentInChildren<EffectItem>());
        Assert.Null(box.GetComponentInChildren<EffectItem>());
        // The effect-ID counter only grows, so this new ID is larger than every earlier one.
        int getEffect = gift.PlayGetEffect();
        Assert.True(getEffect > gift.EffectTfID_Bg && getEffect > gift.EffectTfID_Btn);

        bool timeUp = false;
        gift.ShowTime = new Timer(gift.showTime, delegate { timeUp = true; });
        // One 4 s frame does not reach showTime. A further 2 s frame does.
        Play.Frames(1, 4);
        gift.TimeControl();
        Assert.False(timeUp);
        Play.Frames(1, 2);
        gift.TimeControl();
        Assert.True(timeUp);
    }
}
