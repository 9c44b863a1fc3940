// Stands in for what the game brings beside Unity: the BepInEx loader, HarmonyX's CreateAndPatchAll
// on Lib.Harmony, and the health components that the plug-in patches.
using HarmonyLib;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin(string GUID, string Name, string Version) : System.Attribute;
    public class BaseUnityPlugin : MonoBehaviour;
}

public static class HarmonyX
{
    extension(Harmony)
    {
        public static void CreateAndPatchAll(System.Type type) => new Harmony(type.FullName).CreateClassProcessor(type).Patch();
    }
}

public class EnemyHealth : MonoBehaviour { public void HurtRPC(int _damage, Vector3 _hurtDirection) { } }

public class PlayerHealth : MonoBehaviour
{
    int health = 100;
    public void Hurt(int damage) => health -= damage;
    public void UpdateHealthRPC(int healthNew) => health = healthNew;
}
