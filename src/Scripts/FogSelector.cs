/*
 * Turns global fog off when GameManager.whichLevel is "RingLevel" and on otherwise. It applies the
 * setting both before and after this camera renders, because RenderSettings is global and shared
 * by every camera.
 */
using UnityEngine;
using System;

[Serializable]
public class FogSelector : MonoBehaviour
{
    public FogSelector()
    {
    }

    public virtual void OnPostRender()
    {
        if (GameManager.whichLevel == "RingLevel")
        {
            RenderSettings.fog = false;
        }
        else
        {
            RenderSettings.fog = true;
        }
    }

    public virtual void OnPreRender()
    {
        //pano level doesn't provide pretty fog
        if (GameManager.whichLevel == "RingLevel")
        {
            RenderSettings.fog = false;
        }
        else
        {
            RenderSettings.fog = true;
        }
    }

    public virtual void Main()
    {
    }
}
