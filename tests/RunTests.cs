/*
 * These tests drive the game's run scene through the Play helper and the simulated Engine clock,
 * then check the run's shared singletons: MainGame.current, AllGame.current, the pools and the
 * PlayerPrefs file. Each test seeds stored progress, waits for the menu, clicks Play and advances
 * time with Engine.Run or single Engine.Frame steps. Objects are spawned straight from the pools
 * and placed beside the leading hero to force each encounter. Tests share this static state, so
 * they rely on the assembly's disabled parallelization.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
    /// <summary>
    /// Waits out the menu, clicks Play, then gives the run 0.6 seconds more to start, so heroes
    /// exist before any assertion.
    /// </summary>
    static void StartRun(params string[] stored)
    {
        Play.Menu(stored);
        Play.Click("Play");
        Engine.Run(0.6f);
    }

    [Fact]
    public void ARunSpawnsTheHeroesThatAdvanceCollectCoinsAndJumpTogether()
    {
        // One stored start hero with the double-heroes flag set yields the two heroes asserted
        // next.
        StartRun(Play.Progress(1, 0, x2Coin: 1, x2Heroes: 1));
        Assert.Equal(2, PoolMC.current.GetCountMC());
        // The stored flag reads 0 once the run is under way.
        Assert.Equal(0, AllGame.current._X2ZBAvalable.Get());
        Assert.All(Play.Heroes(), h => Assert.True(h.IsGrounded()));
        float camera = Camera.main.transform.position.x, leader = Play.Heroes()[0].transform.position.x;
        Engine.Run(3.4f);
        // Over 3.4 seconds the camera must advance between 11.5 and 12.5 units.
        Assert.InRange(Camera.main.transform.position.x - camera, 11.5f, 12.5f);
        Assert.True(Play.Heroes()[0].transform.position.x - leader > 10);
        // Five coins, two gold each with double coins.
        Assert.Equal(10, AllGame.current._Allgold.Get());
        Assert.Equal(" 10", MainGame.current._Coin.text);

        float pressedAt = Play.Heroes()[0].transform.position.x;
        // Holding the mouse for 25 frames records the x at which each hero first reports _isJump;
        // 0 marks one that has not yet taken off.
        Engine.Mouse(new Vector3(400, 400, 0), true);
        float[] tookOff = new float[2];
        for (int frame = 0; frame < 25; frame++)
        {
            Engine.Frame();
            MC[] heroes = Play.Heroes();
            for (int i = 0; i < 2; i++)
                if (tookOff[i] == 0 && heroes[i]._isJump) tookOff[i] = heroes[i].transform.position.x;
        }
        Engine.Mouse(new Vector3(400, 400, 0), false);
        // Both take-offs within 0.3 units of the press point show the heroes jump together rather
        // than one after another.
        Assert.All(tookOff, x => Assert.InRange(x, pressedAt, pressedAt + 0.3f));
        Assert.All(Play.Heroes(), h => Assert.True(h.transform.position.y > -1.5f));
        Engine.Run(2);
        Assert.All(Play.Heroes(), h => Assert.False(h._isJump));
    }

    [Fact]
    public void ACivilianCountsItsHitsAndThenJoinsAsHeroes()
    {
        // Two start heroes doubled give four, which hit the civilian placed 1.5 units ahead.
        StartRun(Play.Progress(1, 0, start: 2, x2Heroes: 1));
        Assert.Equal(4, Play.Heroes().Length);
        GameObject civilian = PoolPlayer.current.GetPoolObject(2);
        civilian.transform.position = new Vector3(Play.Heroes()[0].transform.position.x + 1.5f, -2.4f, 0);
        civilian.SetActive(true);
        DanThuong danThuong = civilian.GetComponent<DanThuong>();
        // The counter starts at "0/4"; after 0.3 seconds it shows one hit, and after another 0.3
        // seconds all four.
        danThuong.SetHealthy(4);
        Assert.Equal("0/4", danThuong._textHealthy.text);
        Engine.Run(0.3f);
        Assert.Equal("1/4", danThuong._textHealthy.text);
        Engine.Run(0.3f);
        Assert.Equal(4, danThuong.Currenthealthy);
        Assert.False(danThuong._Dialog.activeSelf);
        Engine.Run(1.5f);
        // The civilian converts: four heroes become six, the game maximum follows, and the
        // civilian is hidden.
        Assert.Equal(6, Play.Heroes().Length);
        Assert.Equal(6, AllGame.current._MaxZombieCurrentGame.Get());
        Assert.False(civilian.activeSelf);
    }

    [Fact]
    public void AnEnemyKnocksOneHeroOutAndBombsOnlyExplode()
    {
        // Without the double flag, two start heroes give two.
        StartRun(Play.Progress(1, 0, start: 2));
        MC leader = Play.Heroes()[0];
        GameObject bomb = PoolBom.current.GetPoolObject();
        bomb.transform.position = leader.transform.position + new Vector3(0.8f, 0, 0);
        bomb.SetActive(true);
        Engine.Run(0.4f);
        Assert.False(bomb.activeSelf);
        Assert.Contains(Effect.current.PoolBomNo, e => e.activeSelf);
        // A bomb 0.8 units ahead explodes and vanishes, yet both heroes remain.
        Assert.Equal(2, Play.Heroes().Length);

        GameObject enemy = PoolEnemyTay.current.GetPoolObject();
        enemy.transform.position = leader.transform.position + new Vector3(1.5f, 0.2f, 0);
        enemy.SetActive(true);
        Engine.Run(0.5f);
        Assert.False(enemy.activeSelf);
        // The enemy removes one hero from the pool at once, but the knocked-out leader stays
        // visible for another 0.8 seconds.
        Assert.Single(Play.Heroes());
        Assert.True(leader.gameObject.activeSelf);
        Engine.Run(0.8f);
        Assert.False(leader.gameObject.activeSelf);
        Assert.Equal("1", MainGame.current._numberCurrentHeroes.text);

        // The last hero knocked out: the run, and a rocket, go on without a leader until the menu returns.
        PoolTenLua.current.GetPoolObject().SetActive(true);
        enemy = PoolEnemyTay.current.GetPoolObject();
        enemy.transform.position = Play.Heroes()[0].transform.position + new Vector3(1.5f, 0.2f, 0);
        enemy.SetActive(true);
        Engine.Run(0.5f);
        Assert.Empty(Play.Heroes());
        Engine.Run(0.8f);
        // Unity's implicit bool conversion is true only while a menu object exists.
        Assert.True(MainMennu.current);
        // Console output goes to Play.Log, so an exception logged during the leaderless run would
        // show up here.
        Assert.DoesNotContain("Exception", Play.Log.ToString());
    }

    [Fact]
    public void RecyclingTheGroundRaisesTheSpeedUpToSeven()
    {
        StartRun();
        Ground ground = Object.FindObjectsOfType(typeof(Ground)).Cast<Ground>().Single();
        Transform first = ground.Grounds[0];
        // Each pass puts the camera 2 units past the second ground piece and the heroes 2 units
        // behind it, then steps one frame so the first piece recycles.
        for (int i = 1; i <= 2; i++)
        {
            float x = ground.Grounds[1].position.x + 2;
            Camera.main.transform.position = new Vector3(x, 0, 0);
            foreach (MC hero in Play.Heroes()) hero.transform.position = new Vector3(x - 2, -2.6f, 0);
            Engine.Frame();
            if (i == 1)
            {
                Assert.Equal(4f, MainGame.current._SpeedGame);
                Assert.Same(first, ground.Grounds[2]);
                // The recycled piece moves to the end at x 318, hidden, and the speed has stepped
                // to 4.
                Assert.Equal(318f, first.position.x);
                Assert.False(first.gameObject.activeSelf);
                Assert.True(ground.Grounds[1].gameObject.activeSelf);
                // From 6.8, the second recycle must stop at 7, showing the cap.
                MainGame.current._SpeedGame = 6.8f;
            }
        }
        Assert.Equal(7f, MainGame.current._SpeedGame);
    }

    [Fact]
    public void PauseStopsTheRunAndResumeGoesOn()
    {
        StartRun();
        GameObject pauseButton = Play.Object("PauseGame");
        // The button's screen point is kept to compare after the camera moves.
        Vector3 corner = Camera.main.WorldToScreenPoint(pauseButton.transform.position);
        Play.Click("PauseGame");
        Assert.True(AllGame.current.Pausegame);
        // Pause slows time to 0.001 instead of 0, so camera and hero may drift only within two
        // decimal places.
        Assert.Equal(0.001f, Time.timeScale);
        Assert.True(MainGame.current.PauseInGame.activeSelf);
        float camera = Camera.main.transform.position.x, hero = Play.Heroes()[0].transform.position.x;
        Engine.Run(2);
        Assert.Equal(camera, Camera.main.transform.position.x, 2);
        Assert.Equal(hero, Play.Heroes()[0].transform.position.x, 2);
        Play.Click("PauseInGame");
        Assert.False(AllGame.current.Pausegame);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(MainGame.current.PauseInGame.activeSelf);
        Engine.Run(1);
        Assert.True(Camera.main.transform.position.x - camera > 3);
        // The aligned button keeps its corner of the view while the camera moves.
        Vector3 now = Camera.main.WorldToScreenPoint(pauseButton.transform.position);
        // The pause button must sit at screen point (24, 456).
        Assert.Equal(24, now.x, 1);
        Assert.Equal(456, now.y, 1);
        Assert.Equal(now.x, corner.x, 1);
    }

    [Fact]
    public void WhenTheLastHeroIsGoneTheScoreIsPostedAndTheMenuReturns()
    {
        // With no input the heroes are eventually lost; 14 seconds is enough for the menu to
        // return.
        StartRun(Play.Progress(1, 0, best: 0));
        Engine.Run(14);
        Assert.True(MainMennu.current);
        Assert.Equal(0, AllGame.current._State);
        int best = AllGame.current._HighScoreZombie.Get();
        Assert.True(best >= 1);
        Assert.Contains("score posted " + best + System.Environment.NewLine, Play.Log.ToString());
        Assert.Equal(best, PlayerPrefs.GetInt("B1"));
        // The stored best matches the posted score, and the run count goes from 1 to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("T1"));
        Assert.True(MainMennu.current.NewScore.activeSelf);
        Assert.Equal("Best Heroes : " + best, MainMennu.current._textBestZombie.text);
        // After returning to the menu exactly one DontDestroyAgain object remains.
        Assert.Single(Engine.Objects, g => g.GetComponent<DontDestroyAgain>() != null);
    }

    [Fact]
    public void EffectsHideSixSecondsAfterTheyAreShown()
    {
        StartRun();
        GameObject hit = PoolPlayer.current.GetPoolObject(0), explosion = Effect.current.GetPoolObjectBomNo();
        hit.SetActive(true);
        explosion.SetActive(true);
        // Re-showing the hit at 3 seconds restarts its timer: at 6.1 seconds the explosion is
        // hidden but the hit, shown only 3.1 seconds ago, stays until 9.1.
        Engine.Run(3);
        hit.SetActive(false);
        hit.SetActive(true);
        Engine.Run(3.1f);
        Assert.False(explosion.activeSelf);
        Assert.True(hit.activeSelf);
        Engine.Run(3);
        Assert.False(hit.activeSelf);
    }

    [Fact]
    public void PooledCiviliansKeepTheirOwnParts()
    {
        StartRun();
        // Index 3 is compared as a pooled copy against the pool's prefab entry.
        DanThuong copy = PoolPlayer.current.GetPoolObject(3).GetComponent<DanThuong>();
        DanThuong prefab = PoolPlayer.current.Pool[3].GetComponent<DanThuong>();
        Assert.Same(copy.transform, copy._Dialog.transform.parent);
        Assert.Same(copy._Dialog.transform, copy._textHealthy.transform.parent);
        Assert.Same(copy.transform, copy.groundHead.transform.parent);
        // The parts hang under the copy, so setting its health changes only the copy's text, not
        // the prefab's.
        copy.SetHealthy(8);
        Assert.Equal("0/8", copy._textHealthy.text);
        Assert.NotEqual("0/8", prefab._textHealthy.text);
    }

    [Fact]
    public void ThePlaneComesEveryMinuteAndFiresRockets()
    {
        StartRun();
        // Setting the timer to 59.9 crosses the minute mark within 0.2 seconds, calling the plane.
        MainGame.current._timeSoundBG = 59.9f;
        Engine.Run(0.2f);
        Assert.True(MainGame.current.maybay.activeSelf);
        Engine.Run(7);
        Assert.Contains(PoolTenLua.current.PoolGameObject, r => r.activeSelf && r.name == "TenLua");
        // The rocket's sound plays once as it is fired, not again while it falls.
        Engine.Run(1.5f);
        Assert.False(Play.Playing("SoundFX4"));
    }

    [Fact]
    public void APlaneThatComesAgainFiresOnlyOnceItHasReachedTheView()
    {
        StartRun();
        GameObject plane = MainGame.current.maybay;
        // The plane is hidden after 1.5 seconds and called again; 5.5 seconds later it is back
        // without a rocket, which appears only in the following second.
        MainGame.current._timeSoundBG = 59.9f;
        Engine.Run(1.5f);
        plane.SetActive(false);
        MainGame.current._timeSoundBG = 59.9f;
        Engine.Run(5.5f);
        Assert.True(plane.activeSelf);
        Assert.DoesNotContain(PoolTenLua.current.PoolGameObject, r => r.activeSelf);
        Engine.Run(1);
        Assert.Contains(PoolTenLua.current.PoolGameObject, r => r.activeSelf);
    }
}
