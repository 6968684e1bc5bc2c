using UnityEngine;

/// <summary>
/// Swaps the crosshair, spread, field of view and gun model each GUI pass, depending on whether the
/// player's zoom is active.
/// </summary>
public class SniperScript : MonoBehaviour
{
    public Texture DefaultCrossHair;
	public Texture SniperCrossHair;
    public Material SniperScopeMaterial;
    public Material DefaultMaterial;
   
    public float FieldOfViewSetting; // camera fieldOfView when used with the sniper rifle
    public float CameraShake;
    public float BulletSpreadFactor; //The spread of the sniper rifle
    public GameObject UiCrossHairGameObject;
    public GameObject SniperGunRenderer;

    Vector3 _crossHairCachedValues;//value holds the cross hair default value

    public Vector3 CrossHairScale; // The scale of the cross hair when player is using sniper rifle
    #region referenced Vars
    protected vp_FPPlayerEventHandler Player;
    protected vp_FPCamera FpCamera;
    protected vp_UICrosshair CrossHair;
    #endregion
   
    #region private vars
    private float _defaultFieldOfView;
    #endregion

    #region initializing the script
    /// <summary>
    /// Initialization code for scripts that need to run before the
    /// Start() function of any other scripts. Used most often when
    /// setting up references between scripts at startup, or detecting
    /// if another script is present and reacting accordingly
    /// </summary>
    public void Awake()
    {
        Player = (vp_FPPlayerEventHandler)FindObjectOfType(typeof(vp_FPPlayerEventHandler));
        FpCamera = (vp_FPCamera)FindObjectOfType(typeof(vp_FPCamera));
        CrossHair = (vp_UICrosshair)FindObjectOfType(typeof(vp_UICrosshair));
        // Cached before any zoom so the crosshair scale can be restored when zoom ends.
        _crossHairCachedValues = UiCrossHairGameObject.transform.localScale;
        // Cached before any zoom changes it; this is the value restored on unzoom.
        _defaultFieldOfView = FpCamera.RenderingFieldOfView;
    }

    #endregion
	
	
    #region Start Function
    /// <summary>
    /// Use this for initialization
    /// This is called only once per instantiation
    /// </summary>
    public void Start()
    {
	
	}
    #endregion

    #region OnGui function
    /// <summary>
    /// OnGUI can run several times per frame, so every step here is written to give the same result
    /// when repeated.
    /// </summary>
    public void OnGUI()
    {
        if (this.Player.Zoom.Active)
        {
            UiCrossHairGameObject.renderer.material.mainTexture = SniperCrossHair;//change the Cross hair to the Sniper cross hair
            UiCrossHairGameObject.transform.localScale = this.CrossHairScale;// scale the cross hair to a smaller value

            //Stop the recoil to have a better aiming experience in using the sniper rifle

            UiCrossHairGameObject.GetComponent<vp_UICrosshair>().OnStop_Zoom();
            // CameraShake is passed through unchanged to StopCrossHair.
            UiCrossHairGameObject.GetComponent<vp_UICrosshair>().StopCrossHair(CameraShake);
            
            // The spread is only set while zoomed; leaving zoom does not restore any earlier
            // spread.
            GetComponent<vp_FPWeaponShooter>().ProjectileSpread = BulletSpreadFactor;
            // The gun model is looked up lazily the first time zoom is used if it was not
            // assigned.
            if (this.SniperGunRenderer == null)
            {
               FindGunRenderer();
            }
            
            // Hiding the gun keeps the weapon model out of the scope view.
            if (SniperGunRenderer.activeSelf)
            {
                SniperGunRenderer.SetActive(false);
            }
            FpCamera.RenderingFieldOfView = FieldOfViewSetting;
        }

        else
        {
            // Runs whenever zoom is off, so the default texture, scale and field of view are
            // reapplied every GUI pass.
            this.UiCrossHairGameObject.renderer.material.mainTexture = DefaultCrossHair;//change back to the default cross hair when player has stopped using the sniper rifle
            UiCrossHairGameObject.transform.localScale = this._crossHairCachedValues;// scale it back to its original value
            
            //show the gun again
            if (SniperGunRenderer != null && !SniperGunRenderer.activeSelf)
            {
                SniperGunRenderer.SetActive(true);
            }
            FpCamera.RenderingFieldOfView = _defaultFieldOfView;
        }
        
        
    }

    #endregion

    /// <summary>
    /// Takes the first object named "Dummy02" among this object and its children; if none matches,
    /// SniperGunRenderer stays null.
    /// </summary>
    void FindGunRenderer()
    {
        Transform[] children = GetComponentsInChildren<Transform>();
        foreach (Transform childrenTransform in children)
        {
            if (childrenTransform.gameObject.name == "Dummy02")
            {
                SniperGunRenderer = childrenTransform.gameObject;
                break;
            }
        }
    }
}
