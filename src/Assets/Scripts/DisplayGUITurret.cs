/*
 * Shows the texture for the chosen turret on this GUI element. Awake reads GameManager.sel_turret,
 * and LoadInTurretToDisplay lets other code switch it later. Values 1 to 4 map to spacemen, reds,
 * goodguys and tinmen in that order. Any other value leaves the current texture unchanged.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable()]
public class DisplayGUITurret : UnityEngine.MonoBehaviour {

    public UnityEngine.Texture2D spacemen;

    public UnityEngine.Texture2D reds;

    public UnityEngine.Texture2D goodguys;

    public UnityEngine.Texture2D tinmen;

    public DisplayGUITurret() {
    }

    public virtual void Awake() {
        int i = global::GameManager.sel_turret;
        if (i == 1) {
            RuntimeServices.SetProperty(guiElement, "texture", spacemen);
        }
        else {
            if (i == 2) {
                RuntimeServices.SetProperty(guiElement, "texture", reds);
            }
            else {
                if (i == 3) {
                    RuntimeServices.SetProperty(guiElement, "texture", goodguys);
                }
                else {
                    if (i == 4) {
                        RuntimeServices.SetProperty(guiElement, "texture", tinmen);
                    }
                }
            }
        }
    }

    /// <summary>
    /// turretNumber is untyped, so each comparison goes through RuntimeServices.EqualityOperator. A
    /// boxed int 2 selects reds, just as sel_turret 2 does in Awake.
    /// </summary>
    public virtual void LoadInTurretToDisplay(object turretNumber) {
        if (RuntimeServices.EqualityOperator(turretNumber, 1)) {
            RuntimeServices.SetProperty(guiElement, "texture", spacemen);
        }
        else {
            if (RuntimeServices.EqualityOperator(turretNumber, 2)) {
                RuntimeServices.SetProperty(guiElement, "texture", reds);
            }
            else {
                if (RuntimeServices.EqualityOperator(turretNumber, 3)) {
                    RuntimeServices.SetProperty(guiElement, "texture", goodguys);
                }
                else {
                    if (RuntimeServices.EqualityOperator(turretNumber, 4)) {
                        RuntimeServices.SetProperty(guiElement, "texture", tinmen);
                    }
                }
            }
        }
    }

    public virtual void Main() {
    }
}
#pragma warning restore 109
