/*
 * Picks a GUIText font for GameManager.screenWidth once, at Start. The four flags select a family
 * and are checked in the order MainFont, Heading, GameFont, HighScoreFont, so the first true one
 * wins; by the initializer's defaults MainFont is chosen unless changed. The Main, Heading and
 * Game families use width bands with upper bounds 512, 1024, 1280 and 1680. Widths from 1681 to
 * 4000 reuse the 1680 font, and anything larger gets the 1024 font. The HighScore family matches
 * exact widths instead. When every flag is false, the Main bands apply.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable()]
public class SetFontSize : UnityEngine.MonoBehaviour {

    public UnityEngine.Font MainStandard1024;

    public UnityEngine.Font MainStandard1280;

    public UnityEngine.Font MainStandard1680;

    public UnityEngine.Font Heading512;

    public UnityEngine.Font Heading1024;

    public UnityEngine.Font Heading1280;

    public UnityEngine.Font Heading1680;

    public UnityEngine.Font GameStandard512;

    public UnityEngine.Font GameStandard1024;

    public UnityEngine.Font GameStandard1280;

    public UnityEngine.Font GameStandard1680;

    public UnityEngine.Font HighScoreStandard640;

    public UnityEngine.Font HighScoreStandard720;

    public UnityEngine.Font HighScoreStandard800;

    public UnityEngine.Font HighScoreStandard1024;

    public UnityEngine.Font HighScoreStandard1152;

    public UnityEngine.Font HighScoreStandard1280;

    public UnityEngine.Font HighScoreStandard1440;

    public UnityEngine.Font HighScoreStandard1680;

    /// <summary>
    /// Family flags; only the first true one in the order MainFont, Heading, GameFont,
    /// HighScoreFont is used.
    /// </summary>
    public bool MainFont;

    public bool GameFont;

    public bool HighScoreFont;

    public bool Heading;

    public SetFontSize() {
        ___initializer();
    }

    public virtual void Start() {
        if (MainFont) {
            // Bands include their top value: 1024 takes the 1024 font and 1025 the 1280 font.
            // Every width of 1024 or less, including zero or negative, gets the 1024 font.
            if (!(global::GameManager.screenWidth > 1024)) {
                transform.guiText.font = MainStandard1024;
            }
            else {
                // The lower bound repeats what the previous test already ruled out, so each band
                // covers (previous bound, bound].
                if (global::GameManager.screenWidth > 1024 && !(global::GameManager.screenWidth > 1280)) {
                    transform.guiText.font = MainStandard1280;
                }
                else {
                    if (global::GameManager.screenWidth > 1280 && !(global::GameManager.screenWidth > 1680)) {
                        transform.guiText.font = MainStandard1680;
                    }
                    else {
                        // 1681 to 4000 reuse the 1680 font, the largest in the Main family.
                        if (global::GameManager.screenWidth > 1680 && !(global::GameManager.screenWidth > 4000)) {
                            transform.guiText.font = MainStandard1680;
                        }
                        else {
                            // Widths above 4000 fall back to the 1024 font.
                            transform.guiText.font = MainStandard1024;
                        }
                    }
                }
            }
        }
        else {
            if (Heading) {
                // Heading adds a 512 band below the others. Widths up to 512 get Heading512, and
                // 513 to 1024 get Heading1024.
                if (!(global::GameManager.screenWidth > 512)) {
                    transform.guiText.font = Heading512;
                }
                else {
                    if (global::GameManager.screenWidth > 512 && !(global::GameManager.screenWidth > 1024)) {
                        transform.guiText.font = Heading1024;
                    }
                    else {
                        if (global::GameManager.screenWidth > 1024 && !(global::GameManager.screenWidth > 1280)) {
                            transform.guiText.font = Heading1280;
                        }
                        else {
                            if (global::GameManager.screenWidth > 1280 && !(global::GameManager.screenWidth > 1680)) {
                                transform.guiText.font = Heading1680;
                            }
                            else {
                                if (global::GameManager.screenWidth > 1680 && !(global::GameManager.screenWidth > 4000)) {
                                    transform.guiText.font = Heading1680;
                                }
                                else {
                                    // Widths above 4000 get Heading1024.
                                    transform.guiText.font = Heading1024;
                                }
                            }
                        }
                    }
                }
            }
            else {
                if (GameFont) {
                    // Same banding as Heading, using the GameStandard fonts.
                    if (!(global::GameManager.screenWidth > 512)) {
                        transform.guiText.font = GameStandard512;
                    }
                    else {
                        if (global::GameManager.screenWidth > 512 && !(global::GameManager.screenWidth > 1024)) {
                            transform.guiText.font = GameStandard1024;
                        }
                        else {
                            if (global::GameManager.screenWidth > 1024 && !(global::GameManager.screenWidth > 1280)) {
                                transform.guiText.font = GameStandard1280;
                            }
                            else {
                                if (global::GameManager.screenWidth > 1280 && !(global::GameManager.screenWidth > 1680)) {
                                    transform.guiText.font = GameStandard1680;
                                }
                                else {
                                    if (global::GameManager.screenWidth > 1680 && !(global::GameManager.screenWidth > 4000)) {
                                        transform.guiText.font = GameStandard1680;
                                    }
                                    else {
                                        // Widths above 4000 fall back to GameStandard1024.
                                        transform.guiText.font = GameStandard1024;
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    if (HighScoreFont) {
                        // High score fonts match the exact widths 640, 720, 800, 1024, 1152, 1280
                        // and 1440, and any width over 1440 uses the 1680 font. Widths such as 600
                        // or 1100 match nothing and keep the font the GUIText already has.
                        if (global::GameManager.screenWidth == 640) {
                            transform.guiText.font = HighScoreStandard640;
                        }
                        else {
                            if (global::GameManager.screenWidth == 720) {
                                transform.guiText.font = HighScoreStandard720;
                            }
                            else {
                                // This test is not joined to the next one by else. Width 800 sets
                                // the 800 font, then runs the remaining checks, and none of them
                                // match 800, so that font stays.
                                if (global::GameManager.screenWidth == 800) {
                                    transform.guiText.font = HighScoreStandard800;
                                }
                                if (global::GameManager.screenWidth == 1024) {
                                    transform.guiText.font = HighScoreStandard1024;
                                }
                                else {
                                    if (global::GameManager.screenWidth == 1152) {
                                        transform.guiText.font = HighScoreStandard1152;
                                    }
                                    else {
                                        if (global::GameManager.screenWidth == 1280) {
                                            transform.guiText.font = HighScoreStandard1280;
                                        }
                                        else {
                                            if (global::GameManager.screenWidth == 1440) {
                                                transform.guiText.font = HighScoreStandard1440;
                                            }
                                            else {
                                                // 1441 and above, with no upper limit, use the 1680
                                                // font.
                                                if (global::GameManager.screenWidth > 1440) {
                                                    transform.guiText.font = HighScoreStandard1680;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else {
                        // No flag set: the same bands and fallbacks as MainFont.
                        if (!(global::GameManager.screenWidth > 1024)) {
                            transform.guiText.font = MainStandard1024;
                        }
                        else {
                            if (global::GameManager.screenWidth > 1024 && !(global::GameManager.screenWidth > 1280)) {
                                transform.guiText.font = MainStandard1280;
                            }
                            else {
                                if (global::GameManager.screenWidth > 1280 && !(global::GameManager.screenWidth > 1680)) {
                                    transform.guiText.font = MainStandard1680;
                                }
                                else {
                                    if (global::GameManager.screenWidth > 1680 && !(global::GameManager.screenWidth > 4000)) {
                                        transform.guiText.font = MainStandard1680;
                                    }
                                    else {
                                        transform.guiText.font = MainStandard1024;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual void Main() {
    }

    /// <summary>
    /// Defaults are MainFont on and the rest off. Values set in the Inspector replace these when
    /// the component is deserialized.
    /// </summary>
    internal void ___initializer() {
        MainFont = true;
        GameFont = false;
        HighScoreFont = false;
        Heading = false;
    }
}
#pragma warning restore 109
