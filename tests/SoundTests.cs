/*
 * Checks that the mute button silences button sounds, shows the Mute sprite and keeps both after a
 * restart.
 */
using Xunit;

public class SoundTests : Host
{
    [Fact]
    public void MuteButtonSilencesTheGameAndANewStartKeepsIt()
    {
        Do("click btnMute _mute");
        Assert.Equal(1, F.IsMute);
        Assert.Equal("Mute", Find("btnMute/Sprite").GetComponent<UISprite>().spriteName);
        Assert.True(F._sound.mute);
        Output.GetStringBuilder().Clear();
        // Muted, the button sound writes no [sound] line; unmuting after a restart brings it back.
        F._buttonSound();
        Assert.DoesNotContain("[sound]", Output.ToString());

        Restart();
        Assert.Equal("Mute", Find("btnMute/Sprite").GetComponent<UISprite>().spriteName);
        Do("click btnMute _mute");
        Assert.Equal(0, F.IsMute);
        F._buttonSound();
        Assert.Contains("[sound] button", Output.ToString());
    }
}
