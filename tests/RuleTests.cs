/*
 * Checks two rules directly. Each trap spawned in play matches the band that the MUSIC ratio test
 * / best falls in, with its item raised by that band's height. A track's best count is saved under
 * the key one above its number.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void EachTrapComesFromItsBandOfTheRunningPeakWithItsItemAtItsHeight()
    {
        float[] bands = { 0, 1 / 9.5f, 1 / 8f, 1 / 5f, 1 / 4f, 1 / 3f, 1 / 2f, 1 };
        float[] heights = { -2, 0, 1, 2, 3, 4, 5 };
        Start("PLQY", Song(20));
        MUSIC music = null;
        var seen = new HashSet<GameObject>();
        var bandsSeen = new HashSet<int>();
        for (int frame = 0; frame < 300; frame++)
        {
            SceneManager.Frame(1f / 60);
            music ??= Get<MUSIC>("MUSIC");
            foreach (Transform trap in Find("TRAP_FOLDER").transform.Where(t => seen.Add(t.gameObject)))
            {
                // The band is the digit at index 6 of the trap's name, counted from 1: a ratio of
                // 0.3 lies between 1/4 and 1/3, which is band 4, named with digit 5, and its item
                // sits 3 above.
                int band = trap.gameObject.name[6] - '1';
                float level = music.test / music.best;
                Assert.InRange(level, bands[band], bands[band + 1]);
                Assert.Equal(heights[band], trap.First().position.y - trap.position.y);
                bandsSeen.Add(band);
            }
        }
        Assert.True(bandsSeen.Count >= 4);
    }

    [Fact]
    public void TheBestScoreOfTrackNIsKeptUnderKeyNPlusOne()
    {
        for (int track = 0; track <= 4; track++)
        {
            Start("PLQY");
            PlayerPrefs.SetFloat("select_music_number", track);
            Type("run 0.1");
            Get<GM>("GM").get_item = 5;
            Type("press GM music_end", "run 0.1");
            // For track 2 only 3_best becomes 5; the other four keys stay 0, since each pass
            // starts from cleared prefs.
            for (int key = 1; key <= 5; key++) Assert.Equal(key == track + 1 ? 5 : 0, PlayerPrefs.GetFloat(key + "_best"));
        }
    }
}
