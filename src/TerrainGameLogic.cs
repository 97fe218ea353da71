/*
 * Finds the root-level object named feedbackText at Start. ApplyDamage then writes a fixed message
 * into that object's GUIText.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public class TerrainGameLogic : UnityEngine.MonoBehaviour {

    private object feedbackText;

    public TerrainGameLogic() {
    }

    public virtual void Start() {
        feedbackText = UnityEngine.GameObject.Find("/feedbackText");
    }

    public virtual void ApplyDamage() {
        string text = "burn baby burn!";
        // feedbackText is untyped, so guiText is read and text is written through RuntimeServices.
        // Start must run first, because the field starts null.
        object feedbackGuiText = RuntimeServices.GetProperty(feedbackText, "guiText");
        RuntimeServices.SetProperty(feedbackGuiText, "text", text);
        // Writes the guiText member back onto feedbackText, which matters only if that member is a
        // value type.
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] {new UnityRuntimeServices.MemberValueTypeChange(feedbackText, "guiText", feedbackGuiText)});
    }

    public virtual void Main() {
    }
}
#pragma warning restore 109
