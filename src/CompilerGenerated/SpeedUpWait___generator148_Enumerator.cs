/*
 * Restores normal game speed, waits three seconds, then clears GameManager.youWon and loads the
 * GameScore level. The next step ends iteration.
 */
using System;
using System.Collections;
using UnityEngine;

namespace CompilerGenerated
{
    [Serializable]
    internal class SpeedUpWait___generator148_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, IEnumerator
    {
        public SpeedUpWait___generator148_Enumerator()
        {
        }

        public override bool MoveNext()
        {
            switch (this._state)
            {
                case 1:
                    GameManager.youWon = false;
                    Application.LoadLevel("GameScore");
                    this.Yield(2, null);
                    return false;

                case 2:
                    return false;
            }
            // WaitForSeconds runs on scaled time, so setting timeScale to 1 first makes the
            // three-second wait last three real seconds.
            Time.timeScale = 1f;
            return this.Yield(1, new WaitForSeconds(3f));
        }
    }
}
