/*
 * Stateless helpers used by MenuClicksHandler. One sets a GameObject's active state only when it
 * would change, and the others turn the enabled flag of every UIPlaySound in an array on or off.
 */
using UnityEngine;

public class Helper 
{

    /// <summary>
    /// Changes go's active state only when it differs from active.
    /// </summary>
    public void EnableDisable(GameObject go,bool active)
    {
        if (active)
        {
            if(!go.activeSelf)
            {
                go.SetActive(true);
            }
        }

        else
        {
            if(go.activeSelf)
            {
                go.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Every element must be non-null, and an empty array changes nothing.
    /// </summary>
    public void EnableSounds(UIPlaySound[] sounds)
    {
        for(int i=0;i<sounds.Length;i++)
        {
            sounds[i].enabled = true;
        }
    }

    public void DisableSounds(UIPlaySound[] sounds)
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            sounds[i].enabled = false;
        }
    }
}
