// Stand-ins for the UFPS first-person kit (vp_*): only the members the game's scripts call. They
// keep what they are told; the start and the tests read it.
using UnityEngine;

/// <summary>
/// Something the player does for a while, such as zooming; Active while it lasts.
/// </summary>
public class vp_Activity
{
    public bool Active;
}

public class vp_FPPlayerEventHandler : MonoBehaviour
{
    public vp_Activity Zoom = new vp_Activity();
}

public class vp_FPCamera : MonoBehaviour
{
    public float RenderingFieldOfView;
}

public class vp_FPWeaponShooter : MonoBehaviour
{
    public float ProjectileSpread;
}

public class vp_UICrosshair : MonoBehaviour
{
    public bool ZoomStopped;
    public float RecoilStoppedWith;

    public void OnStop_Zoom()
    {
        ZoomStopped = true;
    }

    public void StopCrossHair(float shake)
    {
        RecoilStoppedWith = shake;
    }
}

public class vp_Touch
{
}

public class vp_UIControl : MonoBehaviour
{
}
