/*
 * Checks that Space on the title loads the test scene and that Escape ends the loop in either
 * scene.
 */
using UnityEngine;
using Xunit;

public class SceneTests : Play
{
    [Fact]
    public void SpaceOnTitleLoadsTheTestScene()
    {
        Load("title");
        Assert.Null(Find<AudienceManager>());
        Press(KeyCode.Space);
        // The load applies at the end of the press frame, so this frame starts the new scene.
        Engine.Frame(Step);
        Assert.Null(Find<Title>());
        Assert.Equal(80, Find<AudienceManager>().columns.Count);
        Assert.Contains("Scene: test", screen.ToString());
    }

    [Theory]
    [InlineData("title")]
    [InlineData("test")]
    public void EscapeEndsTheLoop(string scene)
    {
        Load(scene);
        Assert.True(Engine.Frame(Step));
        Assert.False(Press(KeyCode.Escape));
    }
}
