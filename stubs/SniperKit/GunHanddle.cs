// Replaces the shooter kit's gun handler: three guns, each with its own time between shots; a
// shot along the player's facing kills the enemy it hits.
using UnityEngine;

public class GunHanddle : MonoBehaviour
{
    /// <summary>The store's guns: 0 M57A, 1 Airsoft, 2 Dragunov; the better gun fires faster.</summary>
    public string[] GunNames = { "M57A", "Airsoft", "Dragunov" };
    public float[] TimeBetweenShots = { 1.2f, 0.8f, 0.5f };
    public float Range = 300f;
    public int CurrentGun;
    public bool Zoomed;

    float nextShot;

    void Start()
    {
        // The gun saved by the menu's or the pause store's equip.
        SwitchGun(PlayerPrefs.GetInt("GUN", 0));
    }

    public void SwitchGun(int gun)
    {
        CurrentGun = System.Math.Clamp(gun, 0, GunNames.Length - 1);
    }

    public void Shoot()
    {
        if (Time.time < nextShot)
            return;
        nextShot = Time.time + TimeBetweenShots[CurrentGun];

        // Layer 2 is Unity's Ignore Raycast layer, where the scene's waypoints lie.
        RaycastHit hit;
        if (!Physics.Raycast(transform.position, transform.forward, out hit, Range, ~(1 << 2)))
            return;
        GameObject enemy = hit.collider.gameObject;
        if (enemy.GetComponent<EnemyAISoldiers>() == null && enemy.GetComponent<Enemy_AI_Wildlife>() == null)
            return;

        Status.targetsKilled++;
        GameManager.MyTotalScore += 10;
        // A hit in the top quarter of the collider is a headshot.
        Bounds bounds = hit.collider.bounds;
        if (hit.point.y >= bounds.max.y - bounds.size.y / 4)
            GameManager.headShots++;
        // The level script respawns a destroyed enemy.
        Destroy(enemy);
    }

    public void Zoom()
    {
        Zoomed = !Zoomed;
    }
}
