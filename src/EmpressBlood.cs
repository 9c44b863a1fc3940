/*
 * Draws a ragged red blot texture once when the plugin loads, puts it in one static material, and
 * hooks game damage methods with Harmony. Each hooked hit calls Splatter, which casts one to three
 * jittered rays from the damaged object and lays a quad decal wherever a ray hits within five
 * units. Awake must run before any splatter, because every decal shares its material.
 */
using BepInEx;
using HarmonyLib;
using UnityEngine;

[BepInPlugin("com.empress.blood", "EmpressBlood", "1.0.0")]
public class EmpressBlood : BaseUnityPlugin
{
    static Texture2D bloodTexture;
    static Material bloodMaterial;

    void Awake()
    {
        bloodTexture = new Texture2D(64, 64);
        for(int i=0;i<64;i++)
        for(int j=0;j<64;j++)
        {
            float dist = Vector2.Distance(new Vector2(i,j), new Vector2(32,32));
            // The radius, jittered between 16 and 32 pixels at each texel, gives the blot a ragged edge.
            if(dist < 24+ Random.Range(-8f,8f))
                bloodTexture.SetPixel(i,j,new Color(0.6f,0,0,Random.Range(0.8f,1)));
            else bloodTexture.SetPixel(i,j,Color.clear);
        }
        bloodTexture.Apply();
        bloodMaterial = new Material(Shader.Find("Sprites/Default"));
        bloodMaterial.mainTexture = bloodTexture;
        bloodMaterial.color = Color.white;

        Harmony.CreateAndPatchAll(typeof(BloodPatches));
    }

    public static void Splatter(Vector3 position, Vector3 direction)
    {
        // Without this, a zero hurt direction would leave the rays pointing in wholly random
        // directions.
        if(direction == Vector3.zero) direction = Vector3.down;
        for(int i=0;i<Random.Range(1,4);i++)
        {
            // Adding a random point inside the unit sphere spreads the rays around the direction,
            // and normalizing keeps the full 5-unit reach.
            Vector3 rayDir = (direction + Random.insideUnitSphere).normalized;
            if(Physics.Raycast(position, rayDir, out RaycastHit hit, 5f, -1, QueryTriggerInteraction.Ignore))
            {
                CreateDecal(hit);
            }
        }
    }

    static void CreateDecal(RaycastHit hit)
    {
        GameObject decal = GameObject.CreatePrimitive(PrimitiveType.Quad);
        // Removing the collider keeps decals out of the way of later splatter rays.
        Destroy(decal.GetComponent<Collider>());
        // Lifting the quad 0.02 units along the surface normal stops it flickering against the
        // surface.
        decal.transform.position = hit.point + hit.normal*0.02f;
        decal.transform.rotation = Quaternion.LookRotation(-hit.normal);
        decal.transform.Rotate(0,0,Random.Range(0,360));
        decal.transform.localScale = Vector3.one*Random.Range(0.3f,1.2f);
        decal.GetComponent<MeshRenderer>().material = bloodMaterial;
    }

    public static class BloodPatches
    {
        [HarmonyPatch(typeof(EnemyHealth),"HurtRPC")]
        [HarmonyPostfix]
        public static void EnemyHurtRPC(EnemyHealth __instance,int _damage,Vector3 _hurtDirection)
        {
            EmpressBlood.Splatter(__instance.transform.position,_hurtDirection);
        }

        [HarmonyPatch(typeof(PlayerHealth),"Hurt")]
        [HarmonyPostfix]
        public static void PlayerHurt(PlayerHealth __instance,int damage)
        {
            EmpressBlood.Splatter(__instance.transform.position,Vector3.down);
        }

        /// <summary>
        /// The prefix runs before the health field is overwritten, so ___health still holds the old
        /// value to compare against.
        /// </summary>
        [HarmonyPatch(typeof(PlayerHealth),"UpdateHealthRPC")]
        [HarmonyPrefix]
        public static void PlayerUpdateHealthRPC(PlayerHealth __instance,int healthNew,int ___health)
        {
            if(healthNew < ___health)
            {
                EmpressBlood.Splatter(__instance.transform.position,Vector3.down);
            }
        }
    }
}
