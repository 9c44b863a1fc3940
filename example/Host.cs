// Does the host's part: loads the plug-in, hurts an enemy at each height, prints the decals.
#:project ../src
#:property PublishAot=false
using UnityEngine;

new GameObject().AddComponent<EmpressBlood>();
foreach (var height in args)
    new GameObject { transform = { position = new(0, float.Parse(height), 0) } }.AddComponent<EnemyHealth>().HurtRPC(10, default);
foreach (var decal in UnityEngine.Object.FindObjectsOfType<MeshRenderer>())
    Console.WriteLine(decal.transform.position);
