/*
 * Checks that hurting an enemy or a player lays blood decals, by comparing the MeshRenderers alive
 * before and after each hurt.
 */
#:package xunit.v3@3.2.2
#:project ../src
#:property PublishAot=false
using UnityEngine;
using Xunit;

public class BloodTests
{
    /// <summary>
    /// Adds the plug-in once for the whole class, and the stub's AddComponent runs its Awake.
    /// </summary>
    static BloodTests() => new GameObject().AddComponent<EmpressBlood>();

    /// <summary>
    /// Except keeps only the renderers made during the call, so decals left by earlier calls or
    /// tests are not counted.
    /// </summary>
    static MeshRenderer[] DecalsLaidBy(Action hurt)
    {
        var decals = UnityEngine.Object.FindObjectsOfType<MeshRenderer>;
        var before = decals();
        hurt();
        return [.. decals().Except(before)];
    }

    [Fact]
    public void EnemyHurtLaysBlotsOnTheFloorWithinFiveUnits()
    {
        var decals = DecalsLaidBy(() => new GameObject().AddComponent<EnemyHealth>().HurtRPC(10, default));
        Assert.InRange(decals.Length, 1, 3);
        Assert.All(decals, d => Assert.True(d.transform.position.Y == 0.02f && d.material.mainTexture.pixels[32, 32].r == 0.6f));
        Assert.Empty(DecalsLaidBy(() => EmpressBlood.Splatter(new(0, 6, 0), default)));
    }

    [Fact]
    public void PlayerBleedsWhenHurtOrHealthFalls()
    {
        var player = new GameObject().AddComponent<PlayerHealth>();
        Assert.NotEmpty(DecalsLaidBy(() => player.Hurt(10)));
        Assert.NotEmpty(DecalsLaidBy(() => player.UpdateHealthRPC(50)));
        Assert.Empty(DecalsLaidBy(() => player.UpdateHealthRPC(80)));
    }
}
