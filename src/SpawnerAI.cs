/*
 * Spawns enemy waves for the current scene. Awake picks a table of per-wave enemy counts by scene
 * name. Update fires a wave whenever GameVars.waveDelayTimer has run out and fewer than ten waves
 * have passed, calling the matching LevelNWaves method. Each wave method loops waveAmount[cnt]
 * times and picks, from GameVars.waveNumber and the running mob index, which Enemies prefab to
 * place at which spawn point. Every mob goes through CreateMob, which parents it under the UI
 * root, lines it up behind its spawn point and can boost its speed. The static cnt indexes
 * waveAmount and is advanced by Update only after the wave method has run, together with
 * GameVars.waveNumber, while HardLevel instead spawns random counts of random types from a pool
 * that widens each wave.
 */
using UnityEngine;

/// <summary>
/// The Unity lifecycle drives it in order: Awake builds the tables, Start resets the static
/// counters, then each Update may fire a wave.
/// </summary>
public class SpawnerAI : MonoBehaviour
{

    /// <summary>
    /// Mob count per wave, indexed by cnt. Awake fills ten entries for each of the seven named
    /// levels, so cnt must stay below 10 when a level method reads it, which Update's waveNumber
    /// &lt; 10 gate holds while cnt keeps pace with waveNumber.
    /// </summary>
    public int[] waveAmount;

    /// <summary>
    /// Prefab pool indexed directly by the wave methods. Indices reach 13 in Levels 6 and 7, so
    /// those scenes need at least 14 entries, and each prefab must carry a UISprite and an EnemyAI
    /// for CreateMob.
    /// </summary>
    public GameObject[] Enemies;
    /// <summary>
    /// Parent of every spawned enemy; any Inspector value is replaced in Awake by the scene object
    /// named "UI Root".
    /// </summary>
    public GameObject Root;
    /// <summary>
    /// Scratch reference to the current prefab's UISprite, overwritten on each CreateMob call; only
    /// its width and height are read.
    /// </summary>
    private UISprite sprite = null;
    /// <summary>
    /// Exclusive upper bound of the prefab indices HardLevel draws from. Start sets it to 2 and
    /// Update raises it by one after each HardLevel wave until it equals Enemies.Length. With 5
    /// prefabs, waves draw from 0–1, then 0–2, then 0–3, then 0–4 from then on.
    /// </summary>
    public static int randomUnits;
    /// <summary>
    /// Set to the prefab count in Awake and static so other classes can read it; nothing in this
    /// class reads it back.
    /// </summary>
    public static int TypesCountsOnScene;
    /// <summary>
    /// Static wave counter: the index into waveAmount and, in Levels 1 and 3, an offset into
    /// Enemies. Start resets it to 0 and Update adds one after each wave; being static, it is
    /// shared by every SpawnerAI.
    /// </summary>
    public static int cnt = 0;

    /// <summary>
    /// Runs before Start, so the count table and spawn point list exist before the first Update.
    /// </summary>
    void Awake()
    {
        TypesCountsOnScene = Enemies.Length;
        // Whatever order FindGameObjectsWithTag returns decides which object is SpawnPoints[0] and
        // [1]. Levels 4 to 7 index [1], so those scenes need at least two tagged spawn points.
        GameVars.SpawnPoints = GameObject.FindGameObjectsWithTag("spawn"); // all spawn points in array
        Root = GameObject.Find("UI Root");

        // Each table has ten entries, one per wave. A scene matching no branch, such as HardLevel,
        // keeps the Inspector array; HardLevel never reads it.
        if (Application.loadedLevelName == "Level 1")
            waveAmount = new int[10] { 4, 10, 15, 10, 20, 26, 40, 30, 3, 63 };
        else if (Application.loadedLevelName == "Level 2")
            waveAmount = new int[10] { 20, 32, 4, 63, 36, 3, 35, 8, 10, 128 };
        else if (Application.loadedLevelName == "Level 3")
            waveAmount = new int[10] { 50, 50, 35, 57, 88, 15, 15, 82, 75, 1 };
        else if (Application.loadedLevelName == "Level 4")
            waveAmount = new int[10] { 40, 28, 10, 30, 45, 45, 1, 40, 40, 16 };
        else if (Application.loadedLevelName == "Level 5")
            waveAmount = new int[10] { 15, 9, 23, 25, 40, 20, 1, 49, 50, 81 };
        else if (Application.loadedLevelName == "Level 6")
            waveAmount = new int[10] { 40, 28, 2, 35, 35, 65, 21, 70, 2, 72 };
        else if (Application.loadedLevelName == "Level 7")
            waveAmount = new int[10] { 35, 40, 15, 30, 1, 20, 60, 1, 2, 4 };       
    }

    /// <summary>
    /// Statics keep their values across scene loads, so Start resets them each time a spawner
    /// starts.
    /// </summary>
    void Start()
    {
        cnt = 0;
        // HardLevel's first wave draws only Enemies[0] and Enemies[1].
        randomUnits = 2;
    }
    
    /// <summary>
    /// Fires at most one wave per frame, and only when the shared delay timer is at or below zero.
    /// </summary>
    void Update()
    {
        // The waveNumber < 10 gate ends the fixed levels after ten waves. HardLevel never advances
        // waveNumber, so this gate alone does not stop its waves.
        if (GameVars.waveDelayTimer <= 0 && GameVars.waveNumber < 10)
        {
            // Levels 1 to 3 spawn only from the first tagged point, while Levels 4 to 7 and
            // HardLevel get the whole array. Each branch also checks isOver, so nothing spawns
            // once the game is over.
            if (Application.loadedLevelName == "Level 1" && !GameVars.isOver)
                Level1Waves(GameVars.SpawnPoints[0]);
            else if (Application.loadedLevelName == "Level 2" && !GameVars.isOver)
                Level2Waves(GameVars.SpawnPoints[0]);
            else if (Application.loadedLevelName == "Level 3" && !GameVars.isOver)
                Level3Waves(GameVars.SpawnPoints[0]);

            else if (Application.loadedLevelName == "Level 4" && !GameVars.isOver)
                Level4Waves(GameVars.SpawnPoints);
            else if (Application.loadedLevelName == "Level 5" && !GameVars.isOver)
                Level5Waves(GameVars.SpawnPoints);
            else if (Application.loadedLevelName == "Level 6" && !GameVars.isOver)
                Level6Waves(GameVars.SpawnPoints);
            else if (Application.loadedLevelName == "Level 7" && !GameVars.isOver)
                Level7Waves(GameVars.SpawnPoints);
            else if (Application.loadedLevelName == "HardLevel" && !GameVars.isOver)
            {
                // The pool is widened after spawning, so the wave just made used the previous
                // randomUnits.
                HardLevel(GameVars.SpawnPoints);
                if (randomUnits < Enemies.Length)
                    randomUnits++;
            }

            // These steps run whether or not a branch above spawned anything. An over game or an
            // unmatched scene name still advances cnt and waveNumber and restarts the timer.
            cnt++;
            // Skipping this for HardLevel keeps its waves coming past ten; cnt still rises for it.
            if (Application.loadedLevelName != "HardLevel")
                GameVars.waveNumber++;
            // Restarting the delay means the next wave waits until waveDelayTimer is again at or
            // below zero.
            GameVars.waveDelayTimer = GameVars.waveCooldown;
        }

    }

    #region LevelWaveStuff

    /// <summary>
    /// Level 1 offsets Enemies by cnt, so the prefab depends on how many waves have fired. With cnt
    /// equal to waveNumber, wave 1 splits its 10 mobs into 5 of Enemies[0] and 5 of [1], and waves
    /// 2 to 4 use [0], [1] and [2].
    /// </summary>
    void Level1Waves(GameObject spawnPoint)
    {
        // mobCount starts at 0 and rises once per iteration alongside i, so it always equals i;
        // the thresholds below are positions within the wave.
        int mobCount = 0;
        int i = 0;
        // The loop length comes from this level's table; wave 0 reads waveAmount[0] = 4 and spawns
        // four mobs.
        for (i = 0; i < waveAmount[cnt]; i++)
        {
            if (GameVars.waveNumber == 0)
            {
                // At wave 0, with cnt 0, this is Enemies[0].
                CreateMob(Enemies[cnt], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 1)
            {
                if (mobCount < 5)
                    CreateMob(Enemies[cnt - 1], spawnPoint, i);
                else if (mobCount >= 5)
                    CreateMob(Enemies[cnt], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 2 || GameVars.waveNumber == 3 || GameVars.waveNumber == 4)
            {
                CreateMob(Enemies[cnt - 2], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 5)
            {
                // With cnt 5 and 26 mobs, the first two bands both give Enemies[1] (17 mobs), then
                // 4 of [2], then the last 5 of [3].
                if (mobCount < 10)
                    CreateMob(Enemies[cnt - 4], spawnPoint, i);
                else if (mobCount >= 10 && mobCount < 17)
                    CreateMob(Enemies[cnt - 4], spawnPoint, i);
                else if (mobCount >= 17 && mobCount < 21)
                    CreateMob(Enemies[cnt - 3], spawnPoint, i);
                else if (mobCount >= 21)
                    CreateMob(Enemies[cnt - 2], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 6 || GameVars.waveNumber == 7)
            {
                // cnt - 4 gives Enemies[2] in wave 6 and [3] in wave 7, and the true flag makes
                // CreateMob raise each mob's speed to 2.5 times.
                CreateMob(Enemies[cnt - 4], spawnPoint, i, true);
            }
            else if (GameVars.waveNumber == 8)
            {
                // The wave 8 entry is 3, so this spawns three Enemies[3].
                CreateMob(Enemies[3], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 9)
            {
                // Wave 9 has 63 mobs: 3 of Enemies[0], 20 of [1], 20 of [2], 10 of [3], then the
                // last 10 of [2].
                if (mobCount < 3)
                    CreateMob(Enemies[0], spawnPoint, i);
                else if (mobCount >= 3 && mobCount < 23)
                    CreateMob(Enemies[1], spawnPoint, i);
                else if (mobCount >= 23 && mobCount < 43)
                    CreateMob(Enemies[2], spawnPoint, i);
                else if (mobCount >= 43 && mobCount < 53)
                    CreateMob(Enemies[3], spawnPoint, i);
                else if (mobCount >= 53)
                    CreateMob(Enemies[2], spawnPoint, i);
            }
            mobCount++;
        }
    }

    /// <summary>
    /// Level 2 uses fixed prefab indices, so cnt affects only the mob count read from waveAmount.
    /// </summary>
    void Level2Waves(GameObject spawnPoint)
    {
        int mobCount = 0;
        int i = 0;
        for (i = 0; i < waveAmount[cnt]; i++)
        {
            if (GameVars.waveNumber == 0)
            {
                // The wave 0 entry is 20, so only the first branch runs and all twenty are
                // Enemies[0]; the later ranges are never reached.
                if (mobCount < 20)
                    CreateMob(Enemies[0], spawnPoint, i);
                else if (mobCount >= 20 && mobCount < 35)
                    CreateMob(Enemies[1], spawnPoint, i);
                else if (mobCount >= 35 && mobCount < 45)
                    CreateMob(Enemies[2], spawnPoint, i);

            }
            else if (GameVars.waveNumber == 1)
            {
                // Wave 1 spawns 32: two Enemies[3] first, then thirty Enemies[2].
                if (mobCount < 2)
                    CreateMob(Enemies[3], spawnPoint, i);
                else if (mobCount >= 2)
                    CreateMob(Enemies[2], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 2)
            {
                // The wave 2 entry is 4: one Enemies[3], then three Enemies[2].
                if (mobCount < 1)
                    CreateMob(Enemies[3], spawnPoint, i);
                else if (mobCount >= 1)
                    CreateMob(Enemies[2], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 3)
            {
                // Wave 3 spawns 63: 10 of Enemies[1], 20 of [2], 3 of [3], then 30 of [2].
                if (mobCount < 10)
                    CreateMob(Enemies[1], spawnPoint, i);
                else if (mobCount >= 10 && mobCount < 30)
                    CreateMob(Enemies[2], spawnPoint, i);
                else if (mobCount >= 30 && mobCount < 33)
                    CreateMob(Enemies[3], spawnPoint, i);
                else if (mobCount >= 33)
                    CreateMob(Enemies[2], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 4)
            {
                // Wave 4 spawns 36: 2 of Enemies[2], 4 of [0], then 30 of [3].
                if (mobCount < 2)
                    CreateMob(Enemies[2], spawnPoint, i);
                else if (mobCount >= 2 && mobCount < 6)
                    CreateMob(Enemies[0], spawnPoint, i);
                else if (mobCount >= 6)
                    CreateMob(Enemies[3], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 5)
            {
                CreateMob(Enemies[1], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 6)
            {
                // Wave 6 spawns 35 sped-up mobs: 30 of Enemies[0], 2 of [1] and 3 of [2].
                if (mobCount < 30)
                    CreateMob(Enemies[0], spawnPoint, i, true);
                else if (mobCount >= 30 && mobCount < 32)
                    CreateMob(Enemies[1], spawnPoint, i, true);
                else if (mobCount >= 32)
                    CreateMob(Enemies[2], spawnPoint, i, true);
            }
            else if (GameVars.waveNumber == 7)
            {
                if (mobCount < 4)
                    CreateMob(Enemies[2], spawnPoint, i);
                else if (mobCount >= 4)
                    CreateMob(Enemies[1], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 8)
            {
                CreateMob(Enemies[2], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 9)
            {
                // Wave 9 spawns 128 in six bands: 7 of Enemies[3], 40 of [2], 4 of [1], 7 of [3],
                // 30 of [0] and the final 40 of [1].
                if (mobCount < 7)
                    CreateMob(Enemies[3], spawnPoint, i);
                else if (mobCount >= 7 && mobCount < 47)
                    CreateMob(Enemies[2], spawnPoint, i);
                else if (mobCount >= 47 && mobCount < 51)
                    CreateMob(Enemies[1], spawnPoint, i);
                else if (mobCount >= 51 && mobCount < 58)
                    CreateMob(Enemies[3], spawnPoint, i);
                else if (mobCount >= 58 && mobCount < 88)
                    CreateMob(Enemies[0], spawnPoint, i);
                else if (mobCount >= 88)
                    CreateMob(Enemies[1], spawnPoint, i);
            }
            mobCount++;
        }
    }
    
    /// <summary>
    /// In waves 0 to 4, Level 3 adds cnt to most indices, so the prefab shifts with the wave
    /// counter. With cnt equal to waveNumber, wave 0 spawns 10 of Enemies[2], 5 of [5], 20 of [0]
    /// and 15 of [1].
    /// </summary>
    void Level3Waves(GameObject spawnPoint)
    {
        int mobCount = 0;
        int i = 0;
        for (i = 0; i < waveAmount[cnt]; i++)
        {
            if (GameVars.waveNumber == 0)
            {
                if (mobCount < 10)
                    CreateMob(Enemies[cnt + 2], spawnPoint, i);
                else if (mobCount >= 10 && mobCount < 15)
                    CreateMob(Enemies[cnt + 5], spawnPoint, i);
                else if (mobCount >= 15 && mobCount < 35)
                    CreateMob(Enemies[cnt], spawnPoint, i);
                else if (mobCount >= 35)
                    CreateMob(Enemies[cnt + 1], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 1)
            {
                // With cnt 1 this gives 3 of Enemies[7], 7 of [6], then 40 of [0].
                if (mobCount < 3)
                    CreateMob(Enemies[cnt + 6], spawnPoint, i);
                else if (mobCount >= 3 && mobCount < 10)
                    CreateMob(Enemies[cnt + 5], spawnPoint, i);
                else if (mobCount >= 10)
                    CreateMob(Enemies[cnt - 1], spawnPoint, i);

            }
            else if (GameVars.waveNumber == 2)
            {
                // With cnt 2 and 35 mobs: 7 of Enemies[6], 10 of [5], 15 of [2], then 3 of [5].
                if (mobCount < 7)
                    CreateMob(Enemies[cnt + 4], spawnPoint, i);
                else if (mobCount >= 7 && mobCount < 17)
                    CreateMob(Enemies[cnt + 3], spawnPoint, i);
                else if (mobCount >= 17 && mobCount < 32)
                    CreateMob(Enemies[cnt], spawnPoint, i);
                else if (mobCount >= 32)
                    CreateMob(Enemies[cnt + 3], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 3)
            {
                // With cnt 3 and 57 mobs: 5 each of Enemies[4], [5] and [6], then 42 of [2].
                if (mobCount < 5)
                    CreateMob(Enemies[cnt + 1], spawnPoint, i);
                else if (mobCount >= 5 && mobCount < 10)
                    CreateMob(Enemies[cnt + 2], spawnPoint, i);
                else if (mobCount >= 10 && mobCount < 15)
                    CreateMob(Enemies[cnt + 3], spawnPoint, i);
                else if (mobCount >= 15)
                    CreateMob(Enemies[cnt - 1], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 4)
            {
                // With cnt 4 and 88 mobs: 20 of Enemies[2], 8 of [5], 30 of [0] and 30 of [1].
                if (mobCount < 20)
                    CreateMob(Enemies[cnt - 2], spawnPoint, i);
                else if (mobCount >= 20 && mobCount < 28)
                    CreateMob(Enemies[cnt + 1], spawnPoint, i);
                else if (mobCount >= 28 && mobCount < 58)
                    CreateMob(Enemies[0], spawnPoint, i);
                else if (mobCount >= 58)
                    CreateMob(Enemies[1], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 5)
            {
                // From wave 5 on, the indices are fixed and no longer depend on cnt.
                CreateMob(Enemies[8], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 6)
            {
                CreateMob(Enemies[6], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 7)
            {
                // Wave 7 spawns 82: 20 of Enemies[1], 30 of [0], 20 of [3], 5 of [5] and 7 of [8].
                if (mobCount < 20)
                    CreateMob(Enemies[1], spawnPoint, i);
                else if (mobCount >= 20 && mobCount < 50)
                    CreateMob(Enemies[0], spawnPoint, i);
                else if (mobCount >= 50 && mobCount < 70)
                    CreateMob(Enemies[3], spawnPoint, i);
                else if (mobCount >= 70 && mobCount < 75)
                    CreateMob(Enemies[5], spawnPoint, i);
                else if (mobCount >= 75)
                    CreateMob(Enemies[8], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 8)
            {
                // Wave 8 spawns 75: 15 of Enemies[4], 30 of [0], 20 of [3] and 10 of [5].
                if (mobCount < 15)
                    CreateMob(Enemies[4], spawnPoint, i);
                else if (mobCount >= 15 && mobCount < 45)
                    CreateMob(Enemies[0], spawnPoint, i);
                else if (mobCount >= 45 && mobCount < 65)
                    CreateMob(Enemies[3], spawnPoint, i);
                else if (mobCount >= 65)
                    CreateMob(Enemies[5], spawnPoint, i);
            }
            else if (GameVars.waveNumber == 9)
            {
                // The wave 9 entry is 1, so a single Enemies[9] ends the level.
                CreateMob(Enemies[9], spawnPoint, i);
            }
            mobCount++;
        }
    }
    
    /// <summary>
    /// Levels 4 to 7 choose the spawn point per band as well as the prefab, so they need at least
    /// two tagged spawn points.
    /// </summary>
    void Level4Waves(GameObject[] spawnPoint)
    {
        int mobCount = 0;
        int i = 0;
        for (i = 0; i < waveAmount[cnt]; i++)
        {
            if (GameVars.waveNumber == 0)
            {
                // Wave 0 spawns 40 from the first point: 15 of Enemies[0], 20 of [2] and 5 of [4].
                if (mobCount < 15)
                    CreateMob(Enemies[0], spawnPoint[0], i);
                else if (mobCount >= 15 && mobCount < 35)
                    CreateMob(Enemies[2], spawnPoint[0], i);
                else if (mobCount >= 35)
                    CreateMob(Enemies[4], spawnPoint[0], i);
            }
            else if (GameVars.waveNumber == 1)
            {
                if (mobCount < 3)
                    CreateMob(Enemies[6], spawnPoint[0], i);
                else if (mobCount >= 3 && mobCount < 13)
                    CreateMob(Enemies[3], spawnPoint[0], i);
                else if (mobCount >= 13)
                    CreateMob(Enemies[1], spawnPoint[0], i);

            }
            else if (GameVars.waveNumber == 2)
            {
                // The wave 2 entry is 10, so ten Enemies[6] come from the second point.
                CreateMob(Enemies[6], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 3)
            {
                if (mobCount < 5)
                    CreateMob(Enemies[11], spawnPoint[1], i);
                else if (mobCount >= 5)
                    CreateMob(Enemies[0], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 4)
            {
                // The x offset uses i, not a count per spawn point, so the line keeps growing
                // after a switch. In this 45-mob wave, 10 Enemies[11] come from point 0, then 30
                // of [3] and 5 of [6] from point 1, the first of them placed ten diagonals behind
                // it.
                if (mobCount < 10)
                    CreateMob(Enemies[11], spawnPoint[0], i);
                else if (mobCount >= 10 && mobCount < 40)
                    CreateMob(Enemies[3], spawnPoint[1], i);
                else if (mobCount >= 40)
                    CreateMob(Enemies[6], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 5)
            {
                // Wave 5 spawns 45: 7 of Enemies[4] at point 0, then 3 of [5], 5 of [8] and 30 of
                // [1] at point 1.
                if (mobCount < 7)
                    CreateMob(Enemies[4], spawnPoint[0], i);
                else if (mobCount >= 7 && mobCount < 10)
                    CreateMob(Enemies[5], spawnPoint[1], i);
                else if (mobCount >= 10 && mobCount < 15)
                    CreateMob(Enemies[8], spawnPoint[1], i);
                else if (mobCount >= 15)
                    CreateMob(Enemies[1], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 6)
            {
                CreateMob(Enemies[9], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 7)
            {
                if (mobCount < 15)
                    CreateMob(Enemies[11], spawnPoint[0], i);
                else if (mobCount >= 15 && mobCount < 20)
                    CreateMob(Enemies[6], spawnPoint[0], i);
                else if (mobCount >= 20)
                    CreateMob(Enemies[2], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 8)
            {
                // Wave 8 spawns 40: 10 of Enemies[7] and 20 of [0] at point 0, then 10 of [5] at
                // point 1.
                if (mobCount < 10)
                    CreateMob(Enemies[7], spawnPoint[0], i);
                else if (mobCount >= 10 && mobCount < 30)
                    CreateMob(Enemies[0], spawnPoint[0], i);
                else if (mobCount >= 30)
                    CreateMob(Enemies[5], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 9)
            {
                // Wave 9 spawns 16: 10 of Enemies[11] and 5 of [5] at point 0, then a single [9]
                // at point 1.
                if (mobCount < 10)
                    CreateMob(Enemies[11], spawnPoint[0], i);
                else if (mobCount >= 10 && mobCount < 15)
                    CreateMob(Enemies[5], spawnPoint[0], i);
                else if (mobCount >= 15)
                    CreateMob(Enemies[9], spawnPoint[1], i);
            }
            mobCount++;
        }
    }
    
    /// <summary>
    /// Level 5 follows the Level 4 pattern, with its own table and a prefab range reaching
    /// Enemies[12].
    /// </summary>
    void Level5Waves(GameObject[] spawnPoint)
    {
        int mobCount = 0;
        int i = 0;
        for (i = 0; i < waveAmount[cnt]; i++)
        {
            if (GameVars.waveNumber == 0)
            {
                // Wave 0 spawns 15: 5 of Enemies[11] at point 0, then 10 of [2] at point 1.
                if (mobCount < 5)
                    CreateMob(Enemies[11], spawnPoint[0], i);
                else if (mobCount >= 5)
                    CreateMob(Enemies[2], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 1)
            {
                if (mobCount < 5)
                    CreateMob(Enemies[4], spawnPoint[0], i);
                else if (mobCount >= 5 && mobCount < 8)
                    CreateMob(Enemies[7], spawnPoint[0], i);
                else if (mobCount >= 8)
                    CreateMob(Enemies[6], spawnPoint[1], i);

            }
            else if (GameVars.waveNumber == 2)
            {
                // Wave 2 spawns 23: 3 of Enemies[12] at point 1, 10 of [0] at point 0, then 10 of
                // [2] at point 1.
                if (mobCount < 3)
                    CreateMob(Enemies[12], spawnPoint[1], i);
                else if (mobCount >= 3 && mobCount < 13)
                    CreateMob(Enemies[0], spawnPoint[0], i);
                else if (mobCount >= 13)
                    CreateMob(Enemies[2], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 3)
            {
                if (mobCount < 20)
                    CreateMob(Enemies[1], spawnPoint[0], i);
                else if (mobCount >= 20 && mobCount < 22)
                    CreateMob(Enemies[12], spawnPoint[0], i);
                else if (mobCount >= 22)
                    CreateMob(Enemies[6], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 4)
            {
                if (mobCount < 5)
                    CreateMob(Enemies[8], spawnPoint[0], i);
                else if (mobCount >= 5 && mobCount < 20)
                    CreateMob(Enemies[3], spawnPoint[1], i);
                else if (mobCount >= 20)
                    CreateMob(Enemies[0], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 5)
            {
                if (mobCount < 5)
                    CreateMob(Enemies[6], spawnPoint[1], i);
                else if (mobCount >= 5 && mobCount < 10)
                    CreateMob(Enemies[12], spawnPoint[1], i);
                else if (mobCount >= 10 && mobCount < 15)
                    CreateMob(Enemies[11], spawnPoint[1], i);
                else if (mobCount >= 15)
                    CreateMob(Enemies[5], spawnPoint[0], i);
            }
            else if (GameVars.waveNumber == 6)
            {
                // The wave 6 entry is 1, so this is a single Enemies[9].
                CreateMob(Enemies[9], spawnPoint[0], i);
            }
            else if (GameVars.waveNumber == 7)
            {
                // Wave 7 spawns 49, alternating points by band: 10 of Enemies[0], 20 of [2], 10 of
                // [4], 5 of [5] and 4 of [6].
                if (mobCount < 10)
                    CreateMob(Enemies[0], spawnPoint[0], i);
                else if (mobCount >= 10 && mobCount < 30)
                    CreateMob(Enemies[2], spawnPoint[1], i);
                else if (mobCount >= 30 && mobCount < 40)
                    CreateMob(Enemies[4], spawnPoint[0], i);
                else if (mobCount >= 40 && mobCount < 45)
                    CreateMob(Enemies[5], spawnPoint[1], i);
                else if (mobCount >= 45)
                    CreateMob(Enemies[6], spawnPoint[0], i);
            }
            else if (GameVars.waveNumber == 8)
            {
                if (mobCount < 20)
                    CreateMob(Enemies[11], spawnPoint[0], i);
                else if (mobCount >= 20 && mobCount <30)
                    CreateMob(Enemies[5], spawnPoint[0], i);
                else if (mobCount >= 30)
                    CreateMob(Enemies[2], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 9)
            {
                // Wave 9 spawns 81: 1 of Enemies[10] and 30 of [0] at point 0, then 40 of [2] and
                // 10 of [8] at point 1.
                if (mobCount < 1)
                    CreateMob(Enemies[10], spawnPoint[0], i);
                else if (mobCount >= 1 && mobCount < 31)
                    CreateMob(Enemies[0], spawnPoint[0], i);
                else if (mobCount >= 31 && mobCount < 71)
                    CreateMob(Enemies[2], spawnPoint[1], i);
                else if (mobCount >= 71)
                    CreateMob(Enemies[8], spawnPoint[1], i);
            }
            mobCount++;
        }
    }
    
    /// <summary>
    /// Level 6 follows the same pattern but reaches Enemies[13], and in two waves it picks the
    /// spawn point from the mob's position.
    /// </summary>
    void Level6Waves(GameObject[] spawnPoint)
    {
        int mobCount = 0;
        int i = 0;
        for (i = 0; i < waveAmount[cnt]; i++)
        {
            if (GameVars.waveNumber == 0)
            {
                // Wave 0 spawns 40: 15 of Enemies[0] at point 0, 20 of [2] at point 1, then 5
                // sped-up [4] at point 0.
                if (mobCount < 15)
                    CreateMob(Enemies[0], spawnPoint[0], i);
                else if (mobCount >= 15 && mobCount < 35)
                    CreateMob(Enemies[2], spawnPoint[1], i);
                else if(mobCount >= 35)
                    CreateMob(Enemies[4], spawnPoint[0], i, true);
            }
            else if (GameVars.waveNumber == 1)
            {
                if (mobCount < 20)
                    CreateMob(Enemies[1], spawnPoint[0], i);
                else if (mobCount >= 20 && mobCount < 25)
                    CreateMob(Enemies[5], spawnPoint[1], i);
                else if (mobCount >= 25)
                    CreateMob(Enemies[6], spawnPoint[0], i);
            }
            else if (GameVars.waveNumber == 2)
            {
                // The spawn point index is the mob's position. The wave 2 entry is 2, so one
                // Enemies[13] comes from each point, the second one diagonal behind its point; the
                // entry must not exceed the number of spawn points.
                CreateMob(Enemies[13], spawnPoint[mobCount], i);
            }
            else if (GameVars.waveNumber == 3)
            {
                if (mobCount < 10)
                    CreateMob(Enemies[4], spawnPoint[0], i);
                else if (mobCount >= 10 && mobCount < 15)
                    CreateMob(Enemies[5], spawnPoint[1], i);
                else if (mobCount >= 15 && mobCount < 25)
                    CreateMob(Enemies[7], spawnPoint[0], i);
                else if (mobCount >= 25)
                    CreateMob(Enemies[11], spawnPoint[0], i);
            }
            else if (GameVars.waveNumber == 4)
            {
                if (mobCount < 10)
                    CreateMob(Enemies[5], spawnPoint[0], i);
                else if (mobCount >= 10 && mobCount < 15)
                    CreateMob(Enemies[6], spawnPoint[1], i);
                else if (mobCount >= 15)
                    CreateMob(Enemies[3], spawnPoint[0], i);
            }
            else if (GameVars.waveNumber == 5)
            {
                if (mobCount < 10)
                    CreateMob(Enemies[6], spawnPoint[0], i);
                else if (mobCount >= 10 && mobCount < 15)
                    CreateMob(Enemies[13], spawnPoint[1], i);
                else if (mobCount >= 15 && mobCount < 45)
                    CreateMob(Enemies[0], spawnPoint[1], i);
                else if (mobCount >= 45)
                    CreateMob(Enemies[2], spawnPoint[0], i);
            }
            else if (GameVars.waveNumber == 6)
            {
                // Wave 6 spawns 21: one Enemies[10] at point 0, then 10 of [5] and 10 of [6] at
                // point 1.
                if (mobCount < 1)
                    CreateMob(Enemies[10], spawnPoint[0], i);
                else if (mobCount >= 1 && mobCount < 11)
                    CreateMob(Enemies[5], spawnPoint[1], i);
                else if (mobCount >= 11)
                    CreateMob(Enemies[6], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 7)
            {
                if (mobCount < 30)
                    CreateMob(Enemies[1], spawnPoint[0], i);
                else if (mobCount >= 30 && mobCount < 50)
                    CreateMob(Enemies[4], spawnPoint[1], i);
                else if (mobCount >= 50 && mobCount < 60)
                    CreateMob(Enemies[5], spawnPoint[0], i);
                else if (mobCount >= 60)
                    CreateMob(Enemies[8], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 8)
            {
                // As in wave 2, the entry is 2, so one Enemies[9] comes from each of the first two
                // points.
                CreateMob(Enemies[9], spawnPoint[mobCount], i);
            }
            else if (GameVars.waveNumber == 9)
            {
                // Wave 9 spawns 72: 1 of Enemies[10], 1 of [9], 10 of [13], 30 of [0] and 30 of
                // [1].
                if (mobCount < 1)
                    CreateMob(Enemies[10], spawnPoint[0], i);
                else if (mobCount >= 1 && mobCount < 2)
                    CreateMob(Enemies[9], spawnPoint[1], i);
                else if (mobCount >= 2 && mobCount < 12)
                    CreateMob(Enemies[13], spawnPoint[1], i);
                else if (mobCount >= 12 && mobCount < 42)
                    CreateMob(Enemies[0], spawnPoint[0], i);
                else if (mobCount >= 42)
                    CreateMob(Enemies[1], spawnPoint[1], i);
            }
            mobCount++;
        }
    }
    
    /// <summary>
    /// Level 7 uses the same pattern, with several sped-up waves and small final waves.
    /// </summary>
    void Level7Waves(GameObject[] spawnPoint)
    {
        int mobCount = 0;
        int i = 0;
        for (i = 0; i < waveAmount[cnt]; i++)
        {
            if (GameVars.waveNumber == 0)
            {
                // Wave 0 spawns 35: 20 sped-up Enemies[0] at point 0, then 15 of [4] at point 1.
                if (mobCount < 20)
                    CreateMob(Enemies[0], spawnPoint[0], i, true);
                else if (mobCount >= 20)
                    CreateMob(Enemies[4], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 1)
            {
                CreateMob(Enemies[2], spawnPoint[0], i);
            }
            else if (GameVars.waveNumber == 2)
            {
                // Wave 2 spawns 15 at point 0: 10 sped-up Enemies[12], then 5 of [13].
                if (mobCount < 10)
                    CreateMob(Enemies[12], spawnPoint[0], i, true);
                else if (mobCount >= 10)
                    CreateMob(Enemies[13], spawnPoint[0], i);
            }
            else if (GameVars.waveNumber == 3)
            {
                if (mobCount < 10)
                    CreateMob(Enemies[6], spawnPoint[0], i);
                else if (mobCount >= 10 && mobCount < 20)
                    CreateMob(Enemies[12], spawnPoint[1], i);
                else if (mobCount >= 20)
                    CreateMob(Enemies[11], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 4)
            {
                CreateMob(Enemies[9], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 5)
            {
                CreateMob(Enemies[5], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 6)
            {
                // Wave 6 spawns 60: 40 sped-up Enemies[3] at point 0, then 20 of [7] at point 1.
                if (mobCount < 40)
                    CreateMob(Enemies[3], spawnPoint[0], i, true);
                else if(mobCount >= 40)
                    CreateMob(Enemies[7], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 7)
            {
                // The wave 7 entry is 1, so this is a single sped-up Enemies[9].
                CreateMob(Enemies[9], spawnPoint[1], i, true);
            }
            else if (GameVars.waveNumber == 8)
            {
                CreateMob(Enemies[10], spawnPoint[1], i);
            }
            else if (GameVars.waveNumber == 9)
            {
                // Wave 9 spawns 4: two Enemies[9] at point 0, then two [10] at point 1.
                if (mobCount < 2)
                    CreateMob(Enemies[9], spawnPoint[0], i);
                else if (mobCount >= 2)
                    CreateMob(Enemies[10], spawnPoint[1], i);
            }
            mobCount++;
        }
    }

    /// <summary>
    /// HardLevel ignores waveAmount and waveNumber. Each mob gets a random prefab below randomUnits
    /// and a random spawn point from the whole array.
    /// </summary>
    void HardLevel(GameObject[] spawnPoint)
    {
        // The Range(10, 50) bound is drawn again on every loop test, and the loop stops at the
        // first test where i reaches the fresh draw. The count therefore lies between 10 and 49,
        // but it is not evenly spread.
        for (int i = 0; i < Random.Range(10, 50); i++)
        {
            // Integer Random.Range excludes its upper bound, so the prefab index runs from 0 to
            // randomUnits - 1 and the spawn index can hit every element.
            CreateMob(Enemies[Random.Range(0, randomUnits)], spawnPoint[Random.Range(0, spawnPoint.Length)], i);
        }
    }

    #endregion

    #region InstantiateCreepTypes
    /// <summary>
    /// Places mobs in a line: x steps back from the spawn point by the prefab sprite's diagonal for
    /// each position i, and y is a random row. A 60×80 sprite gives a diagonal of 100, so with
    /// spawn x 500 the mob at i = 3 lands at x 200.
    /// </summary>
    void CreateMob(GameObject mob, GameObject spawnPoint, int i)
    {
        // AddChild instantiates the prefab under Root, so the localPosition set below is relative
        // to the UI root.
        GameObject instantiatedEnemy = NGUITools.AddChild(Root, mob);
        // The size is read from the prefab, not the instance, so every copy of one prefab gets the
        // same spacing.
        sprite = mob.GetComponent<UISprite>();
        float length = Mathf.Sqrt(Mathf.Pow(sprite.width, 2) + Mathf.Pow(sprite.height, 2)); // length of diagonal of mob
        // Integer Random.Range excludes 4, so yArrPos is 0 to 3 and the row is -350, -250, -150 or
        // -50.
        int yArrPos = UnityEngine.Random.Range(0, 4);
        int[] yPosArray = { -350, -250, -150, -50, 0 };

        // Only x and y come from here; the Vector2 converts to a Vector3 with z set to 0.
        instantiatedEnemy.transform.localPosition = new Vector2(spawnPoint.transform.localPosition.x - i * length, yPosArray[yArrPos]);

        // Hands the enemy the spawn point it was placed against; the prefab must carry an EnemyAI
        // for this to succeed.
        instantiatedEnemy.GetComponent<EnemyAI>().spawnPoint = spawnPoint;
    }

    /// <summary>
    /// Places a mob exactly like the three-argument overload, with an optional speed boost. The
    /// boosted waves pass true; with false it behaves like the other overload.
    /// </summary>
    protected virtual void CreateMob(GameObject mob, GameObject spawnPoint, int i, bool speedChange)
    {
        GameObject instantiatedEnemy = NGUITools.AddChild(Root, mob);
        sprite = mob.GetComponent<UISprite>();
        float length = Mathf.Sqrt(Mathf.Pow(sprite.width, 2) + Mathf.Pow(sprite.height, 2)); // length of diagonal of mob
        int yArrPos = UnityEngine.Random.Range(0, 4);
        int[] yPosArray = { -350, -250, -150, -50, 0 };

        instantiatedEnemy.transform.localPosition = new Vector2(spawnPoint.transform.localPosition.x - i * length, yPosArray[yArrPos]);

        instantiatedEnemy.GetComponent<EnemyAI>().spawnPoint = spawnPoint;
        // Adding 1.5 times the speed to itself makes the mob 2.5 times as fast, so a CurrentSpeed
        // of 2 becomes 5. The boost changes only this instance, after it has been placed.
        if (speedChange)
            instantiatedEnemy.GetComponent<EnemyAI>().CurrentSpeed += instantiatedEnemy.GetComponent<EnemyAI>().CurrentSpeed * 1.5f;
    }

    #endregion
}
