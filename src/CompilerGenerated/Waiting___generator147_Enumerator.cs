/*
 * Ends a round. It resets the time scale and waits two seconds. Then it shows the cursor, stops
 * the reset timer, and swaps game audio for menu audio through GameManager.instance. Finally it
 * loads a results level chosen by GameManager.playerDead, setting youWon to match before the load.
 */
using System;
using System.Collections;
using UnityEngine;

namespace CompilerGenerated
{
    [Serializable]
    internal class Waiting___generator147_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, IEnumerator
    {
        public Waiting___generator147_Enumerator()
        {
        }

        public override bool MoveNext()
        {
            switch (this._state)
            {
                case 1:
                    Screen.showCursor = true;
                    GameManager.instance.StopResetTimer();
                    GameManager.instance.StopGameAudio();
                    GameManager.instance.PlayMenuAudio();
                    // A living player leads to GameYouWon with youWon true; a dead player leads to
                    // GameScore with youWon false.
                    if (!GameManager.playerDead)
                    {
                        GameManager.youWon = true;
                        Application.LoadLevel("GameYouWon");
                    }
                    else
                    {
                        GameManager.youWon = false;
                        Application.LoadLevel("GameScore");
                    }
                    this.Yield(2, null);
                    return false;

                case 2:
                    return false;
            }
            // WaitForSeconds uses scaled time, so timeScale is reset first to make the two-second
            // wait last two real seconds.
            Time.timeScale = 1f;
            return this.Yield(1, new WaitForSeconds(2f));
        }
    }
}
