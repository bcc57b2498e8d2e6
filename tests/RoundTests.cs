/*
 * Plays the test scene with fixed frame times and checks the crowd ring, scoring and noise, the
 * final swing and ball flight, and the reset into a new round. Each check compares the game's
 * public fields with formulas. Lines captured in screen confirm sounds, animator triggers and
 * shown text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RoundTests : Play
{
    [Fact]
    public void CrowdWaveRingTintsAndHeights()
    {
        Load("test");
        AudienceManager manager = Find<AudienceManager>();
        GameObject[] prefabMembers = manager.columnPrefab.GetComponent<AudienceColumn>().dummyObjects;
        Press(KeyCode.Space);
        Assert.Equal(80, manager.columns.Count);
        Assert.Single(manager.columns, c => c.isTarget);
        for (int i = 0; i < 80; i++)
        {
            AudienceColumn column = manager.columns[i];
            float a = column.amplitude;
            // The expected amplitude is the mean of two sines shifted by the manager's two
            // positions, with column i at phase 2π·i/80; column 20 sits at π/2, so with both
            // positions at 0 its amplitude is 1.
            float phase = Mathf.PI * 2 / 80 * i;
            Assert.Equal(0.5f * (Mathf.Sin(phase + manager.position) + Mathf.Sin(phase + manager.position2)), a, 4);
            // Columns step 4.5 degrees in yaw, so the 80 columns close a full 360-degree ring.
            Assert.Equal(4.5f * i, column.transform.localEulerAngles.y, 3);
            Assert.Equal(91.3f, column.parentObject.transform.localPosition.z);
            // Non-target columns fade from white toward red as amplitude rises: a = 0.4 gives (1,
            // 0.6, 0.6), while the target column is plain green.
            Color tint = column.isTarget ? Color.green : new Color(1, 1 - a, 1 - a);
            for (int m = 0; m < prefabMembers.Length; m++)
            {
                GameObject member = column.dummyObjects[m];
                Assert.Equal(tint, member.GetComponent<AudienceMember>().displayRenderer.material.color);
                // Height is the prefab member's height plus 1.25 times the amplitude, plus 0.5 on
                // the target: the third member starts at y = 4, so a = 0.4 gives 4.5, or 5.0 on
                // the target.
                float height = prefabMembers[m].transform.localPosition.y + 1.25f * a + (column.isTarget ? 0.5f : 0);
                Assert.Equal(height, member.transform.localPosition.y, 4);
            }
        }

        // Noise grows with idle time up to 10 s: members rise by 0 to twice the normalized noise.
        foreach (float idle in new[] { 4f, 20f })
        {
            // A single frame of the given length stands for that much idle time without a press.
            Engine.Frame(idle);
            // Idle time is capped at 10 s and scaled by 0.1: 4 s gives 0.4 and 20 s gives 1.
            float noise = Mathf.Min(idle, 10) * 0.1f;
            Assert.Equal(noise, Target.normalizedNoiseAmount, 4);
            // Subtracting the base height, the amplitude term and the target's lift leaves only
            // the noise-driven rise; the 0.0001 margins absorb float error.
            float rise = Target.dummyObjects[0].transform.localPosition.y - prefabMembers[0].transform.localPosition.y - 1.25f * Target.amplitude - 0.5f;
            Assert.InRange(rise, -0.0001f, noise * 2 + 0.0001f);
        }
    }

    [Fact]
    public void PressAddsTargetAmplitudeAndNoiseWithItsSound()
    {
        Load("test");
        AudienceManager manager = Find<AudienceManager>();
        float total = 0;
        float totalNoise = 0;
        foreach (bool good in new[] { true, false })
        {
            // Runs 0.05-second frames until the target's amplitude is above 0.25 for the good
            // press, or at most 0.25 for the bad one, giving up after 10000 frames.
            for (int i = 0; i < 10000 && Target.amplitude > 0.25f != good; i++)
            {
                Engine.Frame(0.05f);
            }
            // The totals are taken before the press, since the score and noise are expected to add
            // the target's amplitude and noise at the moment of pressing.
            total += Target.amplitude;
            totalNoise += Target.normalizedNoiseAmount;
            float speed = manager.speed;
            Press(KeyCode.Space);
            Assert.Equal(good ? "Sound: good" : "Sound: bad", LastLine);
            Assert.Equal(total, score.sharedInstance.getScore(), 5);
            Assert.Equal(totalNoise, noise.sharedInstance.getNoise(), 5);
            // A press is expected to reset the idle time and change the crowd's wave speed.
            Assert.Equal(0, manager.timeSinceLastInput);
            Assert.NotEqual(speed, manager.speed);
        }
        Assert.True(totalNoise > 0);
    }

    [Fact]
    public void LastPressSwingsThenShowsTheDistance()
    {
        Load("test");
        float total = 0;
        // Five presses match the maxScores of 5 set by the test scene, so the fifth press ends the
        // round.
        for (int i = 0; i < 5; i++)
        {
            Engine.Frame(Step);
            total += Target.amplitude;
            Press(KeyCode.Space);
        }
        BallSequenceManager sequence = BallSequenceManager.sharedInstance;
        string log = screen.ToString();
        Assert.False(AudienceManager.shouldGetInput);
        Assert.True(sequence.cameraObject.activeSelf);
        Assert.Contains("Batter: swing", log);
        Assert.Contains("Score: " + score.sharedInstance.getScore(), log);
        Assert.Contains("Noise: " + noise.sharedInstance.getNoise(), log);
        Assert.Contains("Hor Angle: " + ballpath.sharedInstance.horAngle, log);
        // The vertical angle is ten times the total, capped at 45: a total of 3 gives 30, and a
        // total of 5 gives 45.
        Assert.Contains("Vert Angle: " + Mathf.Min(total * 10, 45), log);
        // Force is (total + 5) × 500, so a total of 2 gives 3500.
        Assert.Contains("Force: " + (total + 5) * 500, log);

        // Space while the batter swings does nothing.
        Press(KeyCode.Space);
        Assert.Equal(total, score.sharedInstance.getScore());
        // Instantiate names copies with a (Clone) suffix, so finding none means no ball exists
        // yet.
        Assert.Null(Engine.objects.Find(o => o.name == "Ball(Clone)"));

        Engine.Frame(Step);
        GameObject ball = Engine.objects.Find(o => o.name == "Ball(Clone)");
        Transform spawn = BallSpawn.sharedInstance.transform;
        Vector3 velocity = ball.GetComponent<Rigidbody>().velocity;
        Assert.True(ball.activeSelf);
        Assert.Equal(spawn.position, ball.transform.position);
        Assert.Equal(-45, spawn.localEulerAngles.x);
        // The spawn is pitched up 45 degrees, so a speed of 80 along its forward gives equal y and
        // z of 80·sin(π/4), about 56.57.
        Assert.Equal(80 * Mathf.Sin(Mathf.PI / 4), velocity.y, 3);
        Assert.Equal(velocity.y, velocity.z, 3);
        Assert.Equal("Sound: hit", LastLine);

        // This runs seven 0.25-second frames, since Wait steps while t is below 1.75; the text
        // stays hidden until the eighth frame.
        Wait(1.75f);
        Assert.False(sequence.scoreTextMesh.gameObject.activeSelf);
        Engine.Frame(Step);
        Assert.True(sequence.scoreTextMesh.gameObject.activeSelf);
        // Distance is the total clamped to 0.1–5, times 200, truncated: a total of 2.5 gives 500
        // ft, and 0.05 is raised to 0.1 and gives 20 ft.
        Assert.Equal((int)(Mathf.Clamp(total, 0.1f, 5) * 200f) + " ft", sequence.scoreTextMesh.text);
    }

    // "late" is the test scene with the crowd updating after the batter.
    [Theory]
    [InlineData("test")]
    [InlineData("late")]
    public void SpaceAfterTheResultResetsForAFoulRound(string scene)
    {
        // The late scene appends a second, active Audience after the batter's objects and
        // deactivates the first, so the running crowd's behaviours come later in the update order.
        SceneManager.scenes["late"] = () =>
        {
            Scenes.Test();
            GameObject crowd = Engine.objects.Find(o => o.name == "Audience");
            crowd.SetActive(false);
            new GameObject("Audience").AddComponent<AudienceManager>().columnPrefab = crowd.GetComponent<AudienceManager>().columnPrefab;
        };
        Load(scene);
        BallSequenceManager sequence = BallSequenceManager.sharedInstance;
        for (int round = 0; round < 2; round++)
        {
            for (int i = 0; i < 5; i++)
            {
                // Round 0 uses zero-length frames and round 1 uses ten-second ones; round 1 is
                // expected to end in a foul.
                Engine.Frame(round * 10);
                Press(KeyCode.Space);
            }
            // Twelve 0.25-second frames, which is past the eight the result text needed in the
            // swing test.
            Wait(3);
            Assert.EndsWith(round == 0 ? " ft" : "Foul Ball!", sequence.scoreTextMesh.text);

            Press(KeyCode.Space);
            Assert.Equal("Batter: reset", LastLine);
            Assert.False(sequence.scoreTextMesh.gameObject.activeSelf);
            Assert.False(sequence.cameraObject.activeSelf);
            Assert.True(AudienceManager.shouldGetInput);
            // The score and noise are checked one frame after the reset press.
            Engine.Frame(Step);
            Assert.Equal(0, score.sharedInstance.getScore());
            Assert.Equal(0, noise.sharedInstance.getNoise());
        }
    }
}
