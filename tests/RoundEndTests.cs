// How a round ends, and the final score.
using UnityEngine;
using Xunit;

public class RoundEndTests
{
    static void KillTheLastHitTurret(int n)
    {
        // An armed nuke makes one direct hit enough to destroy turret n.
        GameManager.nukeEnabled = true;
        Round.Shoot(Round.Cpu(n).collider);
    }

    static void KillThePlayer(TurretGameLogic player)
    {
        // With 5 armour, the 10-point blast of a rock hit 3 units away kills the player.
        player.howMuchArmour = 5;
        Round.Shoot(Round.Target("rock", player.transform.position + new Vector3(0, 0, 3)));
    }

    [Fact]
    public void AllCpuTurretsGone_GameYouWon_ThenLastTowerStandingGoesOnToGameScore()
    {
        Round.Start(1);
        KillTheLastHitTurret(1);
        Assert.Equal(0, GameManager.cpuTurrets);
        // About 2 s after the last turret is destroyed the game shows GameYouWon with youWon set.
        // A frame later the LastTowerStanding text shows no turrets left, and within 11 s more the
        // game moves to GameScore.
        Engine.Run(2.1f);
        Assert.Equal("GameYouWon", Application.loadedLevelName);
        Assert.True(GameManager.youWon);
        Engine.Step(Round.F);
        Assert.Equal("CPU Truuets Left: 0", GameObject.Find("LastTowerStanding").guiText.text);
        Engine.Run(11f);
        Assert.Equal("GameScore", Application.loadedLevelName);
    }

    [Fact]
    public void PlayerDeadWithTurretsLeft_GameOverAtTripleSpeed_EscapeGoesToGameScore()
    {
        TurretGameLogic player = Round.Start(2);
        // The player's shell is fired first and kept, so it is still in flight when the player
        // dies.
        GameObject shot = Round.Fire();
        player.howMuchArmour = 5;
        Round.Hit(Round.CpuShot(), player.collider);
        Assert.True(GameManager.playerDead);
        Engine.Step(Round.F);
        Assert.False(GameManager.gameOver); // not while its last shot is in flight
        // Once that shell lands, the next frame shows GameOver, sets gameOver and runs time three
        // times as fast. Escape then goes straight to GameScore.
        Round.Hit(shot, Levels.Terrain.collider);
        Engine.Step(Round.F);
        Assert.True(GameObject.Find("GUI/GameOver").guiElement.enabled);
        Assert.True(GameManager.gameOver);
        Assert.Equal(3f, Time.timeScale);
        Input.Press("escape");
        Engine.Step(Round.F);
        Assert.Equal("GameScore", Application.loadedLevelName);
    }

    [Fact]
    public void PlayerDeadWithOneTurretLeft_SpeedUpWaitGoesToGameScore()
    {
        KillThePlayer(Round.Start(1));
        // The move to GameScore comes between 2.9 and 3.1 s after the death, and youWon stays
        // false.
        Engine.Run(2.9f);
        Assert.Equal("CanyonLevel", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("GameScore", Application.loadedLevelName);
        Assert.False(GameManager.youWon);
    }

    [Fact]
    public void EscapeMidRound_BackToGameStartWithTheMenuMusic()
    {
        Round.Start(1);
        Input.Press("escape");
        Engine.Step(Round.F);
        Assert.Equal("GameStart", Application.loadedLevelName);
        // Escape during a round adds to howManyEscapes and swaps the game music for the menu
        // music.
        Assert.Equal(1, GameManager.howManyEscapes);
        Assert.False(GameManager.instance.GameAudio.audio.isPlaying);
        Assert.True(GameManager.instance.MenuAudio.audio.isPlaying);
    }

    [Fact]
    public void ClockRunsOut_TimeOutScreenGoesOnToGameScore()
    {
        Round.Start(1);
        // With 0.1 s left, the clock runs out within 1.2 s. OutOfTime then stays up past 10.7 s,
        // and GameScore follows by 12.2 s.
        GameManager.timeLeft = 0.1f;
        Engine.Run(1.2f);
        Assert.Equal("OutOfTime", Application.loadedLevelName);
        Engine.Run(9.5f);
        Assert.Equal("OutOfTime", Application.loadedLevelName);
        Engine.Run(1.5f);
        Assert.Equal("GameScore", Application.loadedLevelName);
    }

    [Fact]
    public void CalculateGameScore_AfterAWonRound()
    {
        Round.Start(1);
        GameManager.sel_diff = 2;
        KillTheLastHitTurret(1);
        Engine.Run(2.1f);
        // realTime 123.4 becomes a time bonus of 123. The final score adds gameScore, the
        // last-standing bonus of 7500 at difficulty 2, the time bonus, the 100 for turrets killed
        // and the bomber and dropship scores. scoreGameScore, 1600, equals 1500 + 100.
        GameManager.realTime = 123.4f;
        GameManager.scoreBombers = 4000;
        GameManager.scoreDropships = 2000;
        GameManager.instance.CalculateGameScore();
        Assert.Equal(1500, GameManager.gameScore); // the direct hit and the kill
        Assert.Equal(7500, GameManager.scoreLastStanding);
        Assert.Equal(123, GameManager.scorePlusTimeTaken);
        Assert.Equal(100, GameManager.scoreTurretsKilled);
        Assert.Equal(1600, GameManager.scoreGameScore);
        Assert.Equal(1, GameManager.scoreTurretsFought);
        Assert.Equal(1500 + 7500 + 123 + 100 + 4000 + 2000, GameManager.scoreFinalScore);
    }

    [Fact]
    public void LastStandingBonus_ByDifficulty_OnlyWhenWonAndAlive()
    {
        Engine.Reset();
        Engine.Build(() => Levels.BuildGameManager());
        // All score inputs are set to zero so that the final score shows the last-standing bonus
        // alone.
        GameManager.realTime = 0f; GameManager.gameScore = 0; GameManager.playerScore = 0;
        GameManager.scoreBombers = 0; GameManager.scoreDropships = 0;
        GameManager.youWon = true; GameManager.playerDead = true; GameManager.sel_diff = 4;
        // Won but dead gives no bonus, and won and alive at difficulty 4 gives 15000. Not won
        // clears scoreLastStanding even while the player is alive.
        GameManager.instance.CalculateGameScore();
        Assert.Equal(0, GameManager.lastStanding);
        Assert.Equal(0, GameManager.scoreFinalScore);
        GameManager.playerDead = false;
        GameManager.instance.CalculateGameScore();
        Assert.Equal(1, GameManager.lastStanding);
        Assert.Equal(15000, GameManager.scoreFinalScore);
        GameManager.youWon = false;
        GameManager.instance.CalculateGameScore();
        Assert.Equal(0, GameManager.scoreLastStanding);
    }
}
