using UnityEngine;
using System;

[Serializable]
public class PanoCamAdjust : MonoBehaviour
{
    public PanoCamAdjust()
    {
    }

    public virtual void Start()
    {
        //used to adjust the scene camera elevation and position to a appropriate
        //gaming level since the pano level atmosphere was already exported with the
        //cinema scene version therefore the camera supported height is higher up and upwards.
        if (GameManager.whichLevel == "RingLevel")
        {
            // RingLevel puts the camera at local y 5 and pitches it 30 degrees about local x.
            // Other levels use y 1.6, and rotating by zero leaves the rotation unchanged.
            int ringHeight = 5;
            Vector3 position = (base.transform).localPosition;
            position.y = ringHeight;
            (base.transform).localPosition = position;
            (base.transform).Rotate(30, 0, 0);
        }
        else
        {
            float defaultHeight = 1.6f;
            Vector3 defaultPosition = (base.transform).localPosition;
            defaultPosition.y = defaultHeight;
            (base.transform).localPosition = defaultPosition;
            (base.transform).Rotate(0, 0, 0);
        }
    }

    public virtual void Main()
    {
    }
}
