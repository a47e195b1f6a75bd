using UnityEngine;

/// <summary>
/// Bonus spawner.
/// </summary>
public class BonusSpawner : MonoBehaviour
{
    public GameObject[] bonuses;

    [Range(0, 100)]
    public int dropChance;

    /// <summary>
    /// Spawn probabilistic bonus. The probability is from dropChance.
    /// </summary>
    public void Spawn()
    {
        var r = Random.Range(0, 100);
        
        // Spawns when r is below dropChance, so dropChance 30 gives a 30% drop. 0 never drops
        // and 100 always does.
        if (r<dropChance)
        {
            // With an empty array this is 0, and indexing throws.
            var i = Random.Range(0, bonuses.Length);

            // Placed half a unit above the spawner.
            Instantiate(bonuses[i], transform.position + Vector3.up * 0.5f, transform.rotation);
        }
    }
}
