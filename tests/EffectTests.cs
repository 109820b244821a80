/*
 * Tests three visual effects by advancing frames one at a time with Session.FrameTime. LerpAlpha
 * makes a text blink. The robo gui shrinks and grows back when clicked. InsertLineBreak wraps text
 * at a cut-off and hyphenates only a word that has no break.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EffectTests : Play
    {
        [Fact]
        public void BlinkingTextShowsAtFullAlphaAndHidesOneFrameInEleven()
        {
            GameObject text = new GameObject("blink");
            text.AddComponent<TextMesh>().color = Color.green;
            text.AddComponent<LerpAlpha>().loop = true;
            float[] alphas = new float[11];
            for (int i = 0; i < alphas.Length; i++)
            {
                Engine.Frame(Session.FrameTime);
                alphas[i] = text.GetComponent<TextMesh>().color.a;
            }
            // Only full alpha and 0 are seen across the eleven frames, and the hidden frame is the
            // last.
            Assert.Equal(10, alphas.Count(a => a == 1));
            Assert.Equal(0, alphas[10]);
        }

        [Fact]
        public void AClickOnTheRoboGuisWayBackGrowsItAgainFromItsSmallSize()
        {
            Enter("treatmentRoomNew copy", CoreValues.ValueManager.GET_LEVELSWITHTEOHACKSROBOSPEED);
            Transform robo = Session.Find("robo gui").transform;
            Engine.Click();
            Engine.Frame(Session.FrameTime);
            float grown = 0;
            // Frames are advanced while the scale keeps growing, up to 50 frames. The loop stops
            // on the first frame that shrinks, and grown holds the largest scale seen.
            for (int i = 0; i < 50 && robo.localScale.x >= grown; i++)
            {
                grown = robo.localScale.x;
                Engine.Frame(Session.FrameTime);
            }
            // The scale is on its way back: above 0.11 and at least 0.01 below the peak.
            Assert.InRange(robo.localScale.x, 0.11f, grown - 0.01f);
            Engine.Click();
            Engine.Frame(Session.FrameTime);
            // A click on the way back resets the scale to its small size of 0.1, from which it
            // grows again.
            Assert.Equal(0.1f, robo.localScale.x, 3);
        }

        [Fact]
        public void BreakWordHyphenatesOnlyALineThatHasNoBreak()
        {
            InsertLineBreak lines = new GameObject("text").AddComponent<InsertLineBreak>();
            lines.cutOff = 9;
            lines.breakWord = true;
            // With cut-off 9, the 16 characters with no space break after 9 of them with a hyphen.
            // A space inside the cut-off gives a plain break there, with no hyphen.
            Assert.Equal("012345678-\n9abcdef", lines.InsertLineBreaks("0123456789abcdef"));
            Assert.Equal("the quick\nbrown", lines.InsertLineBreaks("the quick brown"));
            // "the quickly" is 11 characters, past the cut-off of 9, so the line breaks after
            // "the" and again after "quickly".
            Assert.Equal("the\nquickly\nbrown", lines.InsertLineBreaks("the quickly brown"));
        }
    }
}
