// Replaces the shooter kit's player motor: the aim turns the player, Jump lifts it and gravity
// brings it back, and the aim sways slightly while the player breathes.
using UnityEngine;

public class FPSController : MonoBehaviour
{
    /// <summary>Degrees per pixel of drag; lower while the scope is zoomed.</summary>
    public float Sensitivity = 0.1f;
    public float ZoomSensitivity = 0.03f;
    public float JumpSpeed = 5f;
    public float Gravity = 20f;
    /// <summary>Largest pitch offset of the breathing sway, in degrees.</summary>
    public float SwayDegrees = 0.3f;

    float yaw, pitch, sway, ground, verticalSpeed;
    bool breathing = true;
    GunHanddle gun;

    void Start()
    {
        Vector3 angles = transform.eulerAngles;
        yaw = angles.y;
        pitch = angles.x > 180 ? 360 - angles.x : -angles.x;
        ground = transform.position.y;
        gun = GetComponent<GunHanddle>();
    }

    void Update()
    {
        sway = breathing ? SwayDegrees * Mathf.Sin(Time.time * 2f) : 0;
        Vector3 pos = transform.position;
        if (verticalSpeed != 0 || pos.y > ground)
        {
            verticalSpeed -= Gravity * Time.deltaTime;
            pos.y += verticalSpeed * Time.deltaTime;
            if (pos.y <= ground)
            {
                pos.y = ground;
                verticalSpeed = 0;
            }
            transform.position = pos;
        }
        transform.rotation = Quaternion.Euler(-(pitch + sway), yaw, 0);
    }

    /// <summary>Turns the player: yaw by x, pitch by y (up is positive).</summary>
    public void Aim(Vector2 direction)
    {
        if (!enabled)
            return;
        float s = gun != null && gun.Zoomed ? ZoomSensitivity : Sensitivity;
        yaw += direction.x * s;
        pitch = System.Math.Clamp(pitch + direction.y * s, -80f, 80f);
        transform.rotation = Quaternion.Euler(-(pitch + sway), yaw, 0);
    }

    public void Jump(bool jump)
    {
        if (enabled && jump && verticalSpeed == 0 && transform.position.y <= ground)
            verticalSpeed = JumpSpeed;
    }

    /// <summary>1 is breathing, with sway; 0 is breath held, and the sway stops.</summary>
    public void Holdbreath(int breath)
    {
        breathing = breath == 1;
    }
}
